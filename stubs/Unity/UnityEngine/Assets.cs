// Stand-in for Unity's renderers, assets, audio source and animator: plain holders that record what was asked and draw nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>A blank placeholder: no art here.</summary>
    public class Sprite : Object { }

    public class AudioClip : Object
    {
        public float length = 1;
    }

    public enum TextureFormat { RGB24 = 3, RGBA32 = 4 }

    public class Texture2D : Object
    {
        public int width, height;
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) { this.width = width; this.height = height; }
        public void ReadPixels(Rect source, int destX, int destY) { }
        public void Apply() { }
        /// <summary>A blank placeholder image: a valid PNG of one white pixel.</summary>
        public byte[] EncodeToPNG()
        {
            return Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAIAAACQd1PeAAAADElEQVR4nGP4//8/AAX+Av4N70a4AAAAAElFTkSuQmCC");
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public int sortingOrder;
        public string sortingLayerName = "Default";
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class MeshRenderer : Renderer { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        [NonSerialized] float endsAt = -1;
        /// <summary>True from Play until the clip's length has passed (or forever when looping).</summary>
        public bool isPlaying { get { return endsAt >= 0 && (loop || Time.unscaledTime < endsAt); } }
        public void Play() { endsAt = Time.unscaledTime + (clip == null ? 0 : clip.length); }
        public void Stop() { endsAt = -1; }
        public void Pause() { endsAt = -1; }
    }

    public class Animator : Behaviour
    {
        /// <summary>The last state played.</summary>
        public string state;
        public float speed = 1;
        public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public void Play(string stateName) { state = stateName; }
        public void StopPlayback() { }
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
    }

    [Serializable]
    public class Keyframe
    {
        public float time, value;
    }

    [Serializable]
    public class AnimationCurve
    {
        public Keyframe[] keys = new Keyframe[0];
        /// <summary>Straight lines between the keys.</summary>
        public float Evaluate(float time)
        {
            if (keys.Length == 0) return 0;
            if (time <= keys[0].time) return keys[0].value;
            for (int i = 1; i < keys.Length; i++)
                if (time <= keys[i].time)
                    return Mathf.Lerp(keys[i - 1].value, keys[i].value, (time - keys[i - 1].time) / (keys[i].time - keys[i - 1].time));
            return keys[keys.Length - 1].value;
        }
    }
}
