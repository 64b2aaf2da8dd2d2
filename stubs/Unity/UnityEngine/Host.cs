// Stand-in for the host (Unity's player): the example and the tests register scenes, load them, run frames and tap.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>Seconds of one frame before time scale.</summary>
        public static float frameTime = 0.05f;
        /// <summary>Exceptions the game raised in a message or coroutine (Unity logs them and goes on).</summary>
        public static readonly List<Exception> errors = new List<Exception>();

        /// <summary>A new world: no objects, no prefs, time 0, no scenes registered.</summary>
        public static void Reset()
        {
            World.Clear(true);
            World.objects.Clear();
            Coroutine.Reset();
            Physics2D.Reset();
            SceneManager.Reset();
            SceneManager.scenes.Clear();
            PlayerPrefs.DeleteAll();
            Application.openedUrls.Clear();
            Application.quitRequested = false;
            errors.Clear();
            GlimGames.Phone.Reset();
            BazaarPlugin.BazaarIAB.initialized = false;
            BazaarPlugin.BazaarIAB.purchases.Clear();
            NativeShare.last = null;
            Audio.AudioMixerSnapshot.current = null;
            Time.time = Time.unscaledTime = Time.deltaTime = 0;
            Time.frameCount = 0;
            Time.timeScale = 1;
            frameTime = 0.05f;
            Input.down = Input.up = false;
            Random.InitState(1);
        }

        public static void RegisterScene(int buildIndex, string name, Action build) { SceneManager.scenes[buildIndex] = (name, build); }

        /// <summary>Loads a scene now, as Unity does when the player starts at it.</summary>
        public static void LoadScene(int buildIndex) { SceneManager.Load(buildIndex); }

        public static void Frame() { World.Frame(); }

        public static void Run(float seconds)
        {
            for (float t = 0; t < seconds; t += frameTime) World.Frame();
        }

        /// <summary>Runs frames until the condition holds; false if it still doesn't after the given seconds.</summary>
        public static bool RunUntil(Func<bool> condition, float seconds = 30)
        {
            for (float t = 0; !condition(); t += frameTime)
            {
                if (t >= seconds) return false;
                World.Frame();
            }
            return true;
        }

        /// <summary>A tap at a world point (screen and world are one to one): pressed for one frame, released the next.</summary>
        public static void Tap(Vector2 point)
        {
            Input.mousePosition = point;
            Input.down = true;
            World.Frame();
            Input.up = true;
            World.Frame();
        }
    }
}
