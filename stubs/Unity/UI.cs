// Stand-in for Unity's UI, events and event-system types (UnityEngine.UI, UnityEngine.Events,
// UnityEngine.EventSystems): a plain replacement with no renderer; what is "on screen" is the active
// objects with their texts and sprites.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        internal abstract UnityEventBase CloneFor(Dictionary<Object, Object> map);
        // A listener bound to an object inside the copied hierarchy is bound to its copy.
        internal static D Rebind<D>(D d, Dictionary<Object, Object> map) where D : Delegate
        {
            if (d.Target is Object o && map.TryGetValue(o, out Object copy))
                return (D)Delegate.CreateDelegate(typeof(D), copy, d.Method);
            return d;
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        readonly List<UnityAction> m_Calls = new List<UnityAction>();
        public void AddListener(UnityAction call) { m_Calls.Add(call); }
        public void RemoveAllListeners() { m_Calls.Clear(); }
        public void Invoke() { foreach (UnityAction a in m_Calls.ToArray()) a(); }
        /// <summary>
        /// Carries every listener added with AddListener over to the clone, rebinding any that
        /// target objects inside the copied hierarchy. In Unity, listeners added at runtime are not
        /// serialized, so an instantiated copy's event starts without them.
        /// </summary>
        internal override UnityEventBase CloneFor(Dictionary<Object, Object> map)
        {
            var e = (UnityEvent)Activator.CreateInstance(GetType(), true);
            foreach (UnityAction a in m_Calls) e.m_Calls.Add(Rebind(a, map));
            return e;
        }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        readonly List<UnityAction<T0>> m_Calls = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) { m_Calls.Add(call); }
        public void RemoveListener(UnityAction<T0> call) { m_Calls.Remove(call); }
        public void Invoke(T0 arg0) { foreach (UnityAction<T0> a in m_Calls.ToArray()) a(arg0); }
        internal override UnityEventBase CloneFor(Dictionary<Object, Object> map)
        {
            var e = (UnityEvent<T0>)Activator.CreateInstance(GetType(), true);
            foreach (UnityAction<T0> a in m_Calls) e.m_Calls.Add(Rebind(a, map));
            return e;
        }
    }
}

namespace UnityEngine.EventSystems
{
    public struct RaycastResult
    {
        public GameObject gameObject;
    }

    public class PointerEventData
    {
        public RaycastResult pointerCurrentRaycast;
        public RaycastResult pointerPressRaycast;
        public Vector2 position;
        public Vector2 delta;
    }

    public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }

    public class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive() { return isActiveAndEnabled; }
        protected virtual void Awake() { }
        protected virtual void OnEnable() { }
        protected virtual void Start() { }
        protected virtual void OnDisable() { }
        protected virtual void OnDestroy() { }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;
    using UnityEngine.EventSystems;

    public class Graphic : UIBehaviour
    {
        [SerializeField] Color m_Color = Color.white;
        [SerializeField] Material m_Material;
        public virtual Color color { get { return m_Color; } set { m_Color = value; } }
        public virtual Material material { get { return m_Material; } set { m_Material = value; } }
        /// <summary>
        /// Does nothing here, and Image does not override it, so calling it on an Image leaves the
        /// rect unchanged; in Unity, Image resizes its rect to its sprite's size.
        /// </summary>
        public virtual void SetNativeSize() { }
        public virtual void SetVerticesDirty() { }
    }

    public class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        [SerializeField] string m_Text = "";
        public virtual string text
        {
            get { return m_Text; }
            set { value = value ?? ""; if (m_Text == value) return; m_Text = value; SetVerticesDirty(); }
        }

        // The plain layout: each character CharWidth wide, each line LineHeight below the one before.
        const float CharWidth = 10, LineHeight = 20;
        // The mesh last built: a quad a character (a line break too, with no width), then the object's
        // enabled mesh effects on it.
        public VertexHelper mesh { get; private set; }
        protected override void OnEnable() { SetVerticesDirty(); }
        // Unity rebuilds a dirty graphic before the frame is drawn; with no renderer this rebuilds at once.
        public override void SetVerticesDirty()
        {
            if (!isActiveAndEnabled) return;
            var vh = new VertexHelper();
            int line = 0, column = 0;
            foreach (char c in m_Text)
            {
                float x = column * CharWidth, y = -line * LineHeight, w = c == '\n' ? 0 : CharWidth;
                vh.AddUIVertexQuad(new[] { Vert(x, y - LineHeight), Vert(x, y), Vert(x + w, y), Vert(x + w, y - LineHeight) });
                if (c == '\n') { line++; column = 0; } else column++;
            }
            foreach (BaseMeshEffect effect in gameObject.GetComponents<BaseMeshEffect>()) if (effect.IsActive()) effect.ModifyMesh(vh);
            mesh = vh;
        }
        UIVertex Vert(float x, float y) { return new UIVertex { position = new Vector3(x, y, 0) }; }
    }

    public class Image : MaskableGraphic
    {
        [SerializeField] Sprite m_Sprite;
        [SerializeField] float m_FillAmount = 1;
        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
        public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); } }
    }

    public class Selectable : UIBehaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }
        [SerializeField] ButtonClickedEvent m_OnClick = new ButtonClickedEvent();
        public ButtonClickedEvent onClick { get { return m_OnClick; } set { m_OnClick = value; } }
        // What a tap does: only an active, enabled, interactable button reacts.
        public bool Click()
        {
            if (!IsActive() || !interactable) return false;
            m_OnClick.Invoke();
            return true;
        }
    }

    public class Slider : Selectable
    {
        [SerializeField] float m_Value;
        /// <summary>
        /// Always clamps to 0 to 1 and raises no event. A Unity slider clamps to its own minimum
        /// and maximum, which default to 0 and 1, and invokes onValueChanged when the value
        /// changes.
        /// </summary>
        public float value { get { return m_Value; } set { m_Value = Mathf.Clamp01(value); } }
    }

    public class Scrollbar : Selectable
    {
        [Serializable] public class ScrollEvent : UnityEvent<float> { }
        public ScrollEvent onValueChanged = new ScrollEvent();
    }

    public class Dropdown : Selectable
    {
        [Serializable] public class DropdownEvent : UnityEvent<int> { }
        [Serializable] public class OptionData { public string text; public OptionData() { } public OptionData(string text) { this.text = text; } }
        [SerializeField] int m_Value;
        public List<OptionData> options = new List<OptionData>();
        public DropdownEvent onValueChanged = new DropdownEvent();
        /// <summary>
        /// Stores any integer, even one past the end of options, and raises onValueChanged for it.
        /// Unity clamps the value to the range of the options and ignores the assignment when there
        /// are no options.
        /// </summary>
        public int value { get { return m_Value; } set { if (m_Value == value) return; m_Value = value; onValueChanged.Invoke(value); } }
    }

    public class ScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        public RectTransform content;
        public Vector2 velocity;
        /// <summary>
        /// A plain field that dragging never updates, so OnDrag passes on whatever value was last
        /// assigned; in Unity this value is computed from where the content sits within the
        /// viewport.
        /// </summary>
        public Vector2 normalizedPosition;
        [Serializable] public class ScrollRectEvent : UnityEvent<Vector2> { }
        public ScrollRectEvent onValueChanged = new ScrollRectEvent();
        public virtual void OnBeginDrag(PointerEventData eventData) { }
        public virtual void OnDrag(PointerEventData eventData)
        {
            if (content == null) return;
            Vector2 d = eventData.delta;
            content.localPosition += (Vector3)d;
            velocity = d / Time.deltaTime;
            onValueChanged.Invoke(normalizedPosition);
        }
        public virtual void OnEndDrag(PointerEventData eventData) { velocity = Vector2.zero; }
    }

    public struct UIVertex
    {
        public Vector3 position;
    }

    // The vertices of a text: four per character (quads); the stream has six per character (two triangles).
    public class VertexHelper
    {
        readonly List<UIVertex> m_Verts = new List<UIVertex>();
        readonly List<int> m_Indices = new List<int>();
        public int currentVertCount { get { return m_Verts.Count; } }
        public int currentIndexCount { get { return m_Indices.Count; } }
        public void AddTriangle(int a, int b, int c) { m_Indices.Add(a); m_Indices.Add(b); m_Indices.Add(c); }
        public void AddUIVertexQuad(UIVertex[] quad)
        {
            int start = m_Verts.Count;
            foreach (UIVertex v in quad) m_Verts.Add(v);
            AddTriangle(start, start + 1, start + 2);
            AddTriangle(start + 2, start + 3, start);
        }
        public void PopulateUIVertex(ref UIVertex vertex, int i) { vertex = m_Verts[i]; }
        public void SetUIVertex(UIVertex vertex, int i) { m_Verts[i] = vertex; }
        public void GetUIVertexStream(List<UIVertex> stream)
        {
            stream.Clear();
            foreach (int i in m_Indices) stream.Add(m_Verts[i]);
        }
    }

    public abstract class BaseMeshEffect : UIBehaviour
    {
        // As in Unity, turning an effect on or off makes its graphic rebuild the mesh.
        protected override void OnEnable() { GetComponent<Graphic>()?.SetVerticesDirty(); }
        protected override void OnDisable() { GetComponent<Graphic>()?.SetVerticesDirty(); }
        public abstract void ModifyMesh(VertexHelper vh);
    }
}
