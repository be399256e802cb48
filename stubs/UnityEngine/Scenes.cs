// Stand-in for the Unity engine (UnityEngine.SceneManagement): scenes that the host registers as build actions
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static string pending, active = "";

        // Host: LoadScene(name) runs build after destroying the root objects not marked DontDestroyOnLoad.
        public static void RegisterScene(string name, Action build) => scenes[name] = build;

        // Applied at the end of the current frame.
        public static void LoadScene(string sceneName)
        {
            if (!scenes.ContainsKey(sceneName)) throw new ArgumentException("Scene '" + sceneName + "' is not registered");
            pending = sceneName;
        }

        public static Scene GetActiveScene() => new Scene { name = active };

        internal static void ApplyPending()
        {
            if (pending == null) return;
            active = pending;
            pending = null;
            foreach (var g in Engine.objects.ToArray())
                if (!g.destroyed && g.transform.parentT == null && !g.dontDestroyOnLoad) Engine.DestroyNow(g);
            scenes[active]();
        }

        internal static void Reset() { pending = null; active = ""; }
    }
}
