// Stand-in for Spine's runtime state: records the animation set on each track; nothing is drawn.
using System.Collections.Generic;

namespace Spine
{
    public class TrackEntry
    {
        public string Animation;
        public bool Loop;
        public float TimeScale = 1;
    }

    public class AnimationState
    {
        /// <summary>The entry playing on each track.</summary>
        public readonly Dictionary<int, TrackEntry> tracks = new Dictionary<int, TrackEntry>();
        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            return tracks[trackIndex] = new TrackEntry { Animation = animationName, Loop = loop };
        }
        public void ClearTrack(int trackIndex) { tracks.Remove(trackIndex); }
    }

    public class Skeleton
    {
        public void SetToSetupPose() { }
    }
}
