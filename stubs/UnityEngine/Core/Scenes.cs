// Stand-in for the Unity engine (plain, nothing is drawn): scenes. A load happens at the next frame: Single mode
// destroys every root object not kept by DontDestroyOnLoad, then the host's scene table builds the scene's roots.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.StandIn;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        internal string scene;
        public string name => scene;
        public int buildIndex => Engine.BuildScenes.IndexOf(scene);
        public GameObject[] GetRootGameObjects() { var n = scene; return Engine.Roots.Where(g => !g.isTemplate && !g.dontDestroy && g.sceneName == n).ToArray(); }
    }

    public static class SceneManager
    {
        public static int sceneCountInBuildSettings => Engine.BuildScenes.Count;
        public static Scene GetActiveScene() => new Scene { scene = Engine.activeScene };

        static string NameOf(int index) => index >= 0 && index < Engine.BuildScenes.Count ? Engine.BuildScenes[index] : throw new ArgumentException("Scene index " + index + " is not in the build settings");
        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) => LoadSceneAsync(sceneName, mode);
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single) => LoadSceneAsync(NameOf(sceneBuildIndex), mode);
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single) => LoadSceneAsync(NameOf(sceneBuildIndex), mode);
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            AsyncOperation op = null;
            op = new AsyncOperation(() => { if (!op.allowSceneActivation) return 0.9f; Load(sceneName, mode); return 1f; });
            return op;
        }
        public static AsyncOperation UnloadSceneAsync(string sceneName)
        {
            // The roots go at once through DestroyNow, before the returned operation is polled,
            // where Unity unloads them over later frames.
            foreach (var g in new Scene { scene = sceneName }.GetRootGameObjects()) Engine.DestroyNow(g);
            return new AsyncOperation(() => 1f);
        }

        internal static void Load(string sceneName, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
            {
                foreach (var g in Engine.Roots.ToArray()) if (!g.isTemplate && !g.dontDestroy) Engine.DestroyNow(g);
                Engine.activeScene = sceneName;
                Time.levelLoadTime = Time.time;
            }
            Engine.loadingScene = sceneName;
            try { Engine.SceneTable?.Invoke(sceneName)?.ToList(); }
            finally { Engine.loadingScene = null; }
        }
    }
}
