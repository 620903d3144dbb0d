// Stand-in for Unity's SceneManager: scenes are empty; loading one destroys the roots not kept by DontDestroyOnLoad.
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal Scene(string name) { this.name = name; }

        public string name { get; }

        public GameObject[] GetRootGameObjects()
        {
            var roots = new List<GameObject>();
            if (name == SceneManager.GetActiveScene().name)
                foreach (GameObject go in EngineLoop.objects)
                    if (go.transform.parent == null && !go.isAsset && !go.kept) roots.Add(go);
            return roots.ToArray();
        }
    }

    public static class SceneManager
    {
        private static string sActive = "";
        private static readonly List<(AsyncOperation op, string scene)> sPending = new List<(AsyncOperation, string)>();

        public static Scene GetActiveScene() => new Scene(sActive);

        // As in Unity, the scene loads in the next frame.
        public static void LoadScene(string sceneName)
        {
            LoadSceneAsync(sceneName);
        }

        // Completes in the next frame, then isDone is true.
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var op = new AsyncOperation();
            sPending.Add((op, sceneName));
            return op;
        }

        internal static void CompleteAsyncLoads()
        {
            var pending = sPending.ToArray();
            sPending.Clear();
            foreach (var (op, scene) in pending)
            {
                // No scene content is loaded: the old roots are destroyed and only the name
                // changes, whereas Unity creates the new scene's objects.
                foreach (GameObject go in GetActiveScene().GetRootGameObjects()) go.DestroyNow();
                sActive = scene;
                System.Console.WriteLine("[Scene] " + scene);
                op.done = true;
            }
        }

        internal static void Clear()
        {
            sActive = "";
            sPending.Clear();
        }
    }
}
