// Stand-in for UnityEngine.SceneManagement: scenes hold nothing here; a load reaches 0.9, waits for activation, then raises sceneLoaded.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; internal set; }
        public bool isLoaded { get; internal set; }
        public bool IsValid() { return name != null; }
        public int buildIndex { get { return 0; } }
    }

    public static class SceneManager
    {
        static readonly List<Scene> sLoaded = new List<Scene>();
        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        public static event Action<Scene> sceneUnloaded;
        public static int sceneCount { get { return sLoaded.Count; } }
        public static Scene GetActiveScene() { return sLoaded.Count > 0 ? sLoaded[0] : new Scene { name = "AppStart", isLoaded = true }; }
        public static Scene GetSceneByName(string name) { return sLoaded.Find(s => s.name == name); }

        sealed class Loader : MonoBehaviour { }

        public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            var op = new SceneLoad(sceneName, mode);
            var host = new GameObject("SceneLoad " + sceneName).AddComponent<Loader>();
            host.StartCoroutine(Run(op, host));
            return op;
        }
        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) { Loaded(sceneName, mode); }

        static System.Collections.IEnumerator Run(SceneLoad op, Loader host)
        {
            yield return null;
            op.progress = 0.9f;
            while (!op.allowSceneActivation) yield return null;
            yield return null;
            Object.Destroy(host.gameObject);
            op.Done();
            Loaded(op.Name, op.Mode);
        }

        static void Loaded(string name, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single) sLoaded.Clear();
            var scene = new Scene { name = name, isLoaded = true };
            sLoaded.Add(scene);
            sceneLoaded?.Invoke(scene, mode);
        }

        public static AsyncOperation UnloadSceneAsync(string sceneName)
        {
            var op = new AsyncOperation();
            var i = sLoaded.FindIndex(s => s.name == sceneName);
            if (i >= 0) { var s = sLoaded[i]; sLoaded.RemoveAt(i); sceneUnloaded?.Invoke(s); }
            op.Complete();
            return op;
        }

        sealed class SceneLoad : AsyncOperation
        {
            public readonly string Name;
            public readonly LoadSceneMode Mode;
            public SceneLoad(string name, LoadSceneMode mode) { Name = name; Mode = mode; allowSceneActivation = true; }
            public void Done() { Complete(); }
        }
    }
}
