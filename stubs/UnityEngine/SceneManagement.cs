// Stand-in for UnityEngine.SceneManagement: scenes hold nothing here; a load reaches 0.9, waits for activation, then raises sceneLoaded.
using System;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        sealed class Loader : MonoBehaviour { }

        public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }
        /// <summary>
        /// Loads no content here: the Scene carries only its name, whereas Unity builds the scene's
        /// objects.
        /// </summary>
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            var op = new SceneLoad { allowSceneActivation = true };
            var host = new GameObject("SceneLoad " + sceneName).AddComponent<Loader>();
            host.StartCoroutine(Run(op, host, new Scene { name = sceneName }, mode));
            return op;
        }

        static System.Collections.IEnumerator Run(SceneLoad op, Loader host, Scene scene, LoadSceneMode mode)
        {
            yield return null;
            op.progress = 0.9f;
            while (!op.allowSceneActivation) yield return null;
            yield return null;
            Object.Destroy(host.gameObject);
            op.Done();
            sceneLoaded?.Invoke(scene, mode);
        }

        /// <summary>
        /// Completes at once and unloads nothing, whereas Unity's unload finishes over later
        /// frames.
        /// </summary>
        public static AsyncOperation UnloadSceneAsync(string sceneName)
        {
            var op = new SceneLoad();
            op.Done();
            return op;
        }

        sealed class SceneLoad : AsyncOperation
        {
            public void Done() { Complete(); }
        }
    }
}
