/*
 * Switches to a loading scene; a Loader kept across that switch starts the target scene's
 * asynchronous load from its Start, then destroys itself.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public static class LoadingScene
{
    // Shows the loading scene, then loads the target scene asynchronously.
    public static void GotoScene(string sceneName, string loadingSceneName)
    {
        SceneManager.LoadScene(loadingSceneName);
        Loader loader = new GameObject("LoadingScene").AddComponent<Loader>();
        loader.mSceneName = sceneName;
        // Keeps the Loader from being unloaded with the outgoing scene before its Start runs.
        Object.DontDestroyOnLoad(loader);
    }

    class Loader : MonoBehaviour
    {
        public string mSceneName;

        void Start()
        {
            SceneManager.LoadSceneAsync(mSceneName);
            Destroy(gameObject);
        }
    }
}
