// Stand-in for Spine's SkeletonAnimation component: records the animation set on each track; nothing is drawn.
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonAnimation : MonoBehaviour
    {
        public Spine.AnimationState state = new Spine.AnimationState();
        public Skeleton skeleton = new Skeleton();
        public bool loop = true;
        public float timeScale = 1;

        /// <summary>Setting it plays that animation on track 0.</summary>
        public string AnimationName
        {
            get { return state.tracks.TryGetValue(0, out var e) ? e.Animation : null; }
            set { state.SetAnimation(0, value, loop); }
        }
    }
}
