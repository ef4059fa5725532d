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
        public bool isLoaded => SceneManager.loaded.Contains(scene);
        public bool IsValid() => scene != null && isLoaded;
        public int rootCount => GetRootGameObjects().Length;
        public GameObject[] GetRootGameObjects() { var n = scene; return Engine.Roots.Where(g => !g.isTemplate && !g.dontDestroy && g.sceneName == n).ToArray(); }
        public static bool operator ==(Scene a, Scene b) => a.scene == b.scene;
        public static bool operator !=(Scene a, Scene b) => a.scene != b.scene;
        public override bool Equals(object o) => o is Scene s && s == this;
        public override int GetHashCode() => scene?.GetHashCode() ?? 0;
    }

    public static class SceneManager
    {
        internal static readonly List<string> loaded = new();
        public static event Action<Scene, LoadSceneMode> sceneLoaded;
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
            foreach (var g in new Scene { scene = sceneName }.GetRootGameObjects()) Engine.DestroyNow(g);
            loaded.Remove(sceneName);
            return new AsyncOperation(() => 1f);
        }
        public static AsyncOperation UnloadSceneAsync(int sceneBuildIndex) => UnloadSceneAsync(NameOf(sceneBuildIndex));

        /// <summary>Loads a scene now (the host may call this for the first scene).</summary>
        public static void Load(string sceneName, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
            {
                foreach (var g in Engine.Roots.ToArray()) if (!g.isTemplate && !g.dontDestroy) Engine.DestroyNow(g);
                loaded.Clear();
                Engine.activeScene = sceneName;
                Time.levelLoadTime = Time.time;
            }
            loaded.Add(sceneName);
            Engine.loadingScene = sceneName;
            try { Engine.SceneTable?.Invoke(sceneName)?.ToList(); }
            finally { Engine.loadingScene = null; }
            sceneLoaded?.Invoke(new Scene { scene = sceneName }, mode);
        }
    }
}
