// Stand-in for the Unity engine's 2D colliders, Animator, audio, Camera, LineRenderer, Sprite and
// Material, and the Playables / Timeline / Networking namespaces the game names: a plain replacement
// with no renderer, no sound output and no physics beyond the trigger check.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        internal virtual Vector2 Size { get { return Vector2.zero; } }
        // World-space box: the collider's corners through the transform.
        internal Rect Bounds()
        {
            Vector2 h = Size / 2;
            float xMin = float.MaxValue, yMin = float.MaxValue, xMax = float.MinValue, yMax = float.MinValue;
            for (int i = 0; i < 4; i++)
            {
                Vector3 p = transform.TransformPoint(new Vector3(i % 2 == 0 ? -h.x : h.x, i < 2 ? -h.y : h.y, 0));
                xMin = Math.Min(xMin, p.x); xMax = Math.Max(xMax, p.x); yMin = Math.Min(yMin, p.y); yMax = Math.Max(yMax, p.y);
            }
            return new Rect(xMin, yMin, xMax - xMin, yMax - yMin);
        }
    }

    public class BoxCollider2D : Collider2D
    {
        [SerializeField] Vector2 m_Size = Vector2.one;
        internal override Vector2 Size { get { return m_Size; } }
        // Like the editor fitting a new collider to its graphic: a sized rect gives the collider its size.
        internal void FitToRect()
        {
            Vector2 s = ((RectTransform)transform).sizeDelta;
            if (s.x > 0 && s.y > 0) m_Size = s;
        }
    }

    public class Animator : Behaviour
    {
        [SerializeField] string m_State = "";
        public string CurrentState { get { return m_State; } }
        public void Play(string stateName) { m_State = stateName; }
    }

    public class AudioClip : Object { }

    // No sound output: the source records what it was asked to play.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public AudioClip LastPlayed { get; private set; }
        public int PlayCount { get; private set; }
        public void Play() { if (!isActiveAndEnabled) return; LastPlayed = clip; PlayCount++; }
        public void PlayOneShot(AudioClip c) { if (!isActiveAndEnabled) return; LastPlayed = c; PlayCount++; }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = -1;
        // Orthographic; by default one world unit is one screen pixel around the camera's position.
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float size = orthographicSize > 0 ? orthographicSize : Screen.height / 2f, k = size / (Screen.height / 2f);
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) * k, c.y + (p.y - Screen.height / 2f) * k, p.z);
        }
    }

    public class LineRenderer : Behaviour
    {
        Vector3[] m_Positions = new Vector3[0];
        public int positionCount { get { return m_Positions.Length; } set { Array.Resize(ref m_Positions, value); } }
        public void SetPosition(int index, Vector3 position) { m_Positions[index] = position; }
        public Vector3 GetPosition(int index) { return m_Positions[index]; }
    }

    public class Sprite : Object { }
    public class Material : Object { }
}

namespace UnityEngine.Playables
{
    public class PlayableDirector : Behaviour
    {
        public int PlayCount { get; private set; }
        public void Play() { PlayCount++; }
    }
}

namespace UnityEngine.Timeline
{
    [Serializable]
    public class TimeControlPlayable { }
}

namespace UnityEngine.Networking
{
    public class UnityWebRequest { }
}
