// Stands in for the Spine runtime's Spine.AnimationState and Spine.TrackEntry (no skeleton data, no renderer).
using System;
using System.Collections.Generic;

namespace Spine
{
    public class Animation
    {
        public string Name;
    }

    public class TrackEntry
    {
        public Animation Animation;
        public bool Loop;
        public float TrackTime;
    }

    /// <summary>
    /// Keeps the current animation of each track. With nothing drawn, a non-looping animation is
    /// taken to last Duration seconds; Update (forwarded by the owning component) then fires Complete once.
    /// </summary>
    public class AnimationState
    {
        public delegate void TrackEntryDelegate(TrackEntry trackEntry);
        public event TrackEntryDelegate Complete;

        public static float Duration = 1f;
        private readonly Dictionary<int, TrackEntry> tracks = new Dictionary<int, TrackEntry>();

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            if (animationName == null) throw new ArgumentNullException("animationName");
            TrackEntry entry = new TrackEntry { Animation = new Animation { Name = animationName }, Loop = loop };
            tracks[trackIndex] = entry;
            return entry;
        }

        public TrackEntry GetCurrent(int trackIndex)
        {
            TrackEntry entry;
            return tracks.TryGetValue(trackIndex, out entry) ? entry : null;
        }

        public void ClearTrack(int trackIndex)
        {
            tracks.Remove(trackIndex);
        }

        public void Update(float delta)
        {
            foreach (TrackEntry entry in new List<TrackEntry>(tracks.Values))
            {
                bool wasRunning = entry.TrackTime < Duration;
                entry.TrackTime += delta;
                if (!entry.Loop && wasRunning && entry.TrackTime >= Duration && Complete != null) Complete(entry);
            }
        }
    }
}
