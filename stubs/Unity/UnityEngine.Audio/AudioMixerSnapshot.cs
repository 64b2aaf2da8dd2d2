// Stand-in for Unity's AudioMixerSnapshot: no sound; TransitionTo records the snapshot that is current.
namespace UnityEngine.Audio
{
    public class AudioMixerSnapshot : Object
    {
        /// <summary>The snapshot last transitioned to.</summary>
        public static AudioMixerSnapshot current;
        public void TransitionTo(float timeToReach) { current = this; }
    }
}
