// Stand-in for Unity's SceneManager: a load takes effect at the end of the frame and runs the builder the host registered.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
        public string name;
    }

    public static class SceneManager
    {
        internal static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
        static Scene active = new Scene { buildIndex = -1, name = "" };
        static int? pending;
        static AsyncOperation pendingAsync;

        public static Scene GetActiveScene() { return active; }
        public static void LoadScene(int sceneBuildIndex) { pending = sceneBuildIndex; }
        public static void LoadScene(string sceneName) { pending = IndexOf(sceneName); }
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            pendingAsync = new AsyncOperation();
            pending = IndexOf(sceneName);
            return pendingAsync;
        }

        static int IndexOf(string sceneName)
        {
            foreach (var s in scenes) if (s.Value.name == sceneName) return s.Key;
            // This throws, where Unity only logs this error and loads nothing.
            throw new ArgumentException("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
        }

        internal static void EndFrame()
        {
            if (pending == null) return;
            if (pendingAsync != null)
            {
                // Progress jumps to 0.9 at the first frame end instead of rising over several
                // frames.
                pendingAsync.progress = 0.9f;
                if (!pendingAsync.allowSceneActivation) return;
            }
            int index = pending.Value;
            var op = pendingAsync;
            pending = null;
            pendingAsync = null;
            Load(index);
            if (op != null) op.progress = 1;
        }

        /// <summary>Destroys the current scene's objects (not DontDestroyOnLoad ones), builds the new one, then wakes it.</summary>
        internal static void Load(int index)
        {
            World.Clear(false);
            active = new Scene { buildIndex = index, name = scenes[index].name };
            World.building++;
            try { scenes[index].build(); }
            finally { World.building--; }
            foreach (var go in World.objects.ToArray()) World.AwakeObject(go);
        }

        internal static void Reset()
        {
            pending = null;
            pendingAsync = null;
            active = new Scene { buildIndex = -1, name = "" };
        }
    }
}
