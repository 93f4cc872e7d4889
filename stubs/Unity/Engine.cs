// Stand-in for the Unity engine's player loop: the host's control surface (scenes, prefabs, frame
// steps) and the life-cycle messages, timers, coroutines, destruction and 2D trigger checks that
// the game's scripts rely on. Not part of Unity's API; a plain replacement, no renderer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public static class Engine
    {
        public static float FrameTime = 0.02f;
        public static readonly List<string> LogLines = new List<string>();
        public static bool Quit;

        static readonly List<GameObject> s_Roots = new List<GameObject>();
        static readonly Dictionary<string, Action> s_Scenes = new Dictionary<string, Action>();
        static readonly Dictionary<string, Object> s_Assets = new Dictionary<string, Object>();
        static readonly List<Component> s_PendingStart = new List<Component>();
        static readonly List<(Object obj, float at)> s_Destroy = new List<(Object, float)>();
        static readonly List<Invocation> s_Invokes = new List<Invocation>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly HashSet<(Collider2D, Collider2D)> s_Touching = new HashSet<(Collider2D, Collider2D)>();
        static readonly Dictionary<(Type, string), MethodInfo> s_Methods = new Dictionary<(Type, string), MethodInfo>();
        static string s_PendingScene;
        static bool s_Loading;
        // Called after a scene's builder ran and before its objects wake (the host fills what the builder left empty).
        public static Action<List<GameObject>> SceneBuilt;
        public static string ActiveScene { get; private set; } = "";

        class Invocation { public MonoBehaviour target; public string method; public float at, repeat; }

        // The main thread's context counts the game's async void operations under way (a connection being
        // made or read), as .NET tells a context of them. Frames run as fast as they can, but while one is
        // under way they keep pace with the wall clock, so what the other side sends comes in the game time
        // it would take.
        sealed class MainThreadContext : SynchronizationContext
        {
            int m_Operations;
            public bool Busy { get { return Volatile.Read(ref m_Operations) > 0; } }
            public override void OperationStarted() { Interlocked.Increment(ref m_Operations); }
            public override void OperationCompleted() { Interlocked.Decrement(ref m_Operations); }
        }
        static MainThreadContext s_Context;

        // ---- host surface ----
        public static void RegisterScene(string name, Action build) { s_Scenes[name] = build; }
        public static void RegisterAsset(string name, Object asset)
        {
            if (asset is GameObject go) MakeAsset(go);
            s_Assets[name] = asset;
        }
        // A prefab: kept out of the scene, never runs, survives scene loads.
        public static GameObject MakeAsset(GameObject go)
        {
            RemoveRoot(go);
            go.m_IsAsset = true;
            return go;
        }
        public static T FindAsset<T>(string name) where T : Object
        {
            return s_Assets.TryGetValue(name, out Object o) ? o as T : null;
        }

        // Quits the running game (its objects get OnDisable / OnDestroy) and forgets timers, scenes and prefabs.
        public static void Reset()
        {
            foreach (GameObject root in s_Roots.ToArray()) DestroyNow(root);
            s_Roots.Clear(); s_Scenes.Clear(); s_Assets.Clear(); s_PendingStart.Clear(); s_Destroy.Clear();
            s_Invokes.Clear(); s_Coroutines.Clear(); s_Touching.Clear(); LogLines.Clear();
            s_PendingScene = null; ActiveScene = ""; Quit = false; s_Loading = false;
            Time.time = 0;
            Input.Clear();
            s_Context = new MainThreadContext();
            SynchronizationContext.SetSynchronizationContext(s_Context);
        }

        public static void LoadScene(string name)
        {
            if (!s_Scenes.ContainsKey(name)) { Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings"); return; }
            s_PendingScene = name;
        }
        // Builds a scene at once (the host's first scene).
        public static void StartScene(string name)
        {
            LoadScene(name);
            SwitchScene();
        }

        public static void Run(float seconds)
        {
            int frames = Mathf.Max(1, Mathf.RoundToInt(seconds / FrameTime));
            for (int i = 0; i < frames; i++) Step();
        }

        public static void Step()
        {
            if (s_Context != null && s_Context.Busy) Thread.Sleep((int)(FrameTime * 1000));
            // Every frame lasts exactly FrameTime of game time whatever the wall clock did, unlike
            // Unity, where the frame time is measured.
            Time.deltaTime = FrameTime;
            Time.unscaledDeltaTime = FrameTime;
            Time.time += Time.deltaTime;
            RunStarts();
            // Overlap is tested once per frame from collider bounds, before Update; Unity reports
            // triggers from its physics step, which runs at a fixed rate and needs a Rigidbody2D
            // on one side of the pair.
            CheckTriggers();
            // FixedUpdate is never sent here, while Unity calls it zero or more times per frame on
            // a fixed timestep.
            foreach (Component c in Running()) if (c.m_Started) Call(c, "Update");
            RunInvokes();
            RunCoroutines();
            foreach (Component c in Running()) if (c.m_Started) Call(c, "LateUpdate");
            RunDestroys();
            Input.EndFrame();
            SwitchScene();
        }

        public static void SendToAll(string method, params object[] args)
        {
            foreach (Component c in Running()) Call(c, method, args);
        }

        public static IEnumerable<GameObject> Roots() { return s_Roots.ToArray(); }

        // ---- objects ----
        internal static void AddRoot(GameObject go) { if (!go.m_IsAsset && !s_Roots.Contains(go)) s_Roots.Add(go); }
        internal static void RemoveRoot(GameObject go) { s_Roots.Remove(go); }

        // Brings each component's Awake / OnEnable / OnDisable state in line with the hierarchy.
        internal static void Refresh(GameObject go)
        {
            if (go.m_Destroyed || s_Loading) return;
            bool active = go.activeInHierarchy;
            foreach (Component c in go.m_Components.ToArray())
            {
                if (c.m_Destroyed || go.m_Destroyed) continue;
                if (active && !c.m_Awoken)
                {
                    c.m_Awoken = true;
                    s_PendingStart.Add(c);
                    Call(c, "Awake");
                }
                bool run = go.activeInHierarchy && (!(c is Behaviour b) || b.enabled);
                if (run && !c.m_OnEnabled) { c.m_OnEnabled = true; Call(c, "OnEnable"); }
                else if (!run && c.m_OnEnabled) { c.m_OnEnabled = false; Call(c, "OnDisable"); }
            }
            if (!go.activeInHierarchy) s_Coroutines.RemoveAll(r => r.m_Owner.m_GameObject == go);
            foreach (Transform child in go.transform.m_Children.ToArray()) Refresh(child.gameObject);
        }

        static List<Component> Running()
        {
            var list = new List<Component>();
            foreach (GameObject root in s_Roots.ToArray()) CollectRunning(root, list);
            return list;
        }
        static void CollectRunning(GameObject go, List<Component> list)
        {
            if (go.m_Destroyed || !go.m_ActiveSelf) return;
            foreach (Component c in go.m_Components) if (c.m_OnEnabled && !c.m_Destroyed) list.Add(c);
            foreach (Transform child in go.transform.m_Children.ToArray()) CollectRunning(child.gameObject, list);
        }

        static void RunStarts()
        {
            while (true)
            {
                Component c = s_PendingStart.Find(p => p.m_Destroyed || p.m_OnEnabled);
                if (c == null) return;
                s_PendingStart.Remove(c);
                if (c.m_Destroyed || c.m_Started) continue;
                c.m_Started = true;
                Call(c, "Start");
            }
        }

        internal static void ScheduleDestroy(Object obj, float delay) { s_Destroy.Add((obj, Time.time + delay)); }

        static void RunDestroys()
        {
            foreach (var d in s_Destroy.ToArray())
            {
                if (d.at > Time.time + 1e-4f) continue;
                s_Destroy.Remove(d);
                if (d.obj) DestroyNow(d.obj);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.m_Children.ToArray()) DestroyNow(child.gameObject);
                foreach (Component c in go.m_Components.ToArray()) Retire(c);
                if (go.transform.m_Parent != null) go.transform.m_Parent.m_Children.Remove(go.transform);
                RemoveRoot(go);
                go.m_Destroyed = true;
            }
            else if (obj is Component c && !(c is Transform))
            {
                Retire(c);
                c.m_GameObject.m_Components.Remove(c);
            }
            else obj.m_Destroyed = true;
        }
        static void Retire(Component c)
        {
            if (c.m_Destroyed) return;
            if (c.m_OnEnabled) { c.m_OnEnabled = false; Call(c, "OnDisable"); }
            if (c.m_Awoken) Call(c, "OnDestroy");
            c.m_Destroyed = true;
            s_Invokes.RemoveAll(i => i.target == c);
            s_Coroutines.RemoveAll(r => r.m_Owner == c);
            s_PendingStart.Remove(c);
        }

        static void SwitchScene()
        {
            if (s_PendingScene == null) return;
            string name = s_PendingScene;
            s_PendingScene = null;
            // Every root is destroyed, whereas Unity keeps objects marked DontDestroyOnLoad;
            // registered prefabs are not roots and so survive.
            foreach (GameObject root in s_Roots.ToArray()) DestroyNow(root);
            s_Touching.Clear();
            ActiveScene = name;
            s_Loading = true;
            try
            {
                s_Scenes[name]();
                SceneBuilt?.Invoke(new List<GameObject>(s_Roots));
            }
            finally { s_Loading = false; }
            foreach (GameObject root in s_Roots.ToArray()) Refresh(root);
        }

        // ---- messages ----
        internal static object Call(Component c, string method, params object[] args)
        {
            MethodInfo m = Find(c.GetType(), method);
            if (m == null) return null;
            object[] pass = m.GetParameters().Length == 0 ? null : args;
            // An exception from a message leaves Step at once and skips the rest of the frame;
            // Unity logs such an exception and goes on with the other scripts.
            try { return m.Invoke(c, pass); }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }
        static MethodInfo Find(Type type, string method)
        {
            if (s_Methods.TryGetValue((type, method), out MethodInfo m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (mi.Name == method && mi.GetParameters().Length <= 1) { m = mi; break; }
            s_Methods[(type, method)] = m;
            return m;
        }

        // ---- Invoke ----
        internal static void AddInvoke(MonoBehaviour target, string method, float time, float repeat)
        {
            s_Invokes.Add(new Invocation { target = target, method = method, at = Time.time + time, repeat = repeat });
        }
        internal static void CancelInvoke(MonoBehaviour target, string method)
        {
            s_Invokes.RemoveAll(i => i.target == (object)target && i.method == method);
        }
        static void RunInvokes()
        {
            foreach (Invocation inv in s_Invokes.ToArray())
            {
                if (!s_Invokes.Contains(inv) || inv.at > Time.time + 1e-4f) continue;
                if (inv.repeat > 0) inv.at += Math.Max(inv.repeat, 1e-4f); else s_Invokes.Remove(inv);
                if (inv.target.m_Destroyed) { s_Invokes.Remove(inv); continue; }
                Call(inv.target, inv.method);
            }
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { m_Owner = owner, m_Routine = routine };
            // On an inactive object the coroutine is returned but never runs and nothing is
            // logged; Unity refuses to start it and logs an error.
            if (!owner.gameObject.activeInHierarchy) return co;
            s_Coroutines.Add(co);
            Advance(co);
            return co;
        }
        static void RunCoroutines()
        {
            foreach (Coroutine co in s_Coroutines.ToArray())
            {
                if (!s_Coroutines.Contains(co)) continue;
                if (co.m_ResumeAt > Time.time + 1e-4f) continue;
                Advance(co);
            }
        }
        // A yielded WaitForSeconds waits that long; anything else (null) waits one frame.
        static void Advance(Coroutine co)
        {
            co.m_ResumeAt = 0;
            if (!co.m_Routine.MoveNext()) { s_Coroutines.Remove(co); return; }
            // Yielding a Coroutine or an AsyncOperation waits only one frame here, whereas Unity
            // resumes the caller only when that operation has finished.
            if (co.m_Routine.Current is WaitForSeconds w) co.m_ResumeAt = Time.time + w.m_Seconds;
        }

        // ---- 2D triggers ----
        static void CheckTriggers()
        {
            var colliders = new List<Collider2D>();
            foreach (Component c in Running()) if (c is Collider2D col) colliders.Add(col);
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                    if (colliders[i].Bounds().Overlaps(colliders[j].Bounds())) now.Add((colliders[i], colliders[j]));
            foreach (var pair in now)
                if (!s_Touching.Contains(pair)) Notify(pair, "OnTriggerEnter2D");
            foreach (var pair in s_Touching)
                if (!now.Contains(pair) && pair.Item1 && pair.Item2 && pair.Item1.isActiveAndEnabled && pair.Item2.isActiveAndEnabled)
                    Notify(pair, "OnTriggerExit2D");
            s_Touching.Clear();
            s_Touching.UnionWith(now);
        }
        static void Notify((Collider2D a, Collider2D b) pair, string message)
        {
            foreach (Component c in pair.a.gameObject.m_Components.ToArray()) if (c.m_OnEnabled && pair.b) Call(c, message, pair.b);
            foreach (Component c in pair.b.gameObject.m_Components.ToArray()) if (c.m_OnEnabled && pair.a) Call(c, message, pair.a);
        }
    }
}
