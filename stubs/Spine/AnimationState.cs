// Stand-in for the Spine runtime's animation state (Spine.AnimationState, TrackEntry, Skeleton):
// no skeleton data here, so every animation lasts one frame; Complete fires at the end of each
// play, once for a track that doesn't loop and every frame for one that does.
using System.Collections.Generic;
using UnityEngine;

namespace Spine
{
    public class AnimationState
    {
        public delegate void TrackEntryDelegate(TrackEntry trackEntry);

        public event TrackEntryDelegate Complete;

        readonly SortedDictionary<int, TrackEntry> _tracks = new SortedDictionary<int, TrackEntry>();

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            var entry = new TrackEntry(loop, Time.frameCount);
            _tracks[trackIndex] = entry;
            return entry;
        }

        public void ClearTracks()
        {
            _tracks.Clear();
        }

        public TrackEntry GetCurrent(int trackIndex)
        {
            TrackEntry entry;
            return _tracks.TryGetValue(trackIndex, out entry) ? entry : null;
        }

        /// <summary>Called each frame by the skeleton component that owns the state.</summary>
        internal void Update()
        {
            foreach (var entry in new List<TrackEntry>(_tracks.Values))
            {
                if (entry.lastPlayFrame >= Time.frameCount || (entry.completed && !entry.Loop))
                {
                    continue;
                }
                entry.lastPlayFrame = Time.frameCount;
                entry.completed = true;
                if (Complete != null)
                {
                    Complete(entry);
                }
            }
        }
    }

    public class TrackEntry
    {
        internal int lastPlayFrame;
        internal bool completed;

        internal TrackEntry(bool loop, int startFrame)
        {
            Loop = loop;
            lastPlayFrame = startFrame;
        }

        public bool Loop { get; set; }
    }

    public class Skeleton
    {
        /// <summary>Puts the bones back in their setup pose; nothing is posed here.</summary>
        public void SetToSetupPose()
        {
        }
    }

    /// <summary>A Spine animation event; the game only names the type.</summary>
    public class Event
    {
    }
}
