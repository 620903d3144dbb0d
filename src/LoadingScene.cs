using UnityEngine;
using UnityEngine.SceneManagement;

public static class LoadingScene
{
    // Shows the loading scene, then loads the target scene asynchronously.
    public static void GotoScene(string sceneName, string loadingSceneName)
    {
        SceneManager.LoadScene(loadingSceneName);
        new GameObject("LoadingScene").AddComponent<Loader>().mSceneName = sceneName;
    }

    class Loader : MonoBehaviour
    {
        public string mSceneName;

        void Start()
        {
            SceneManager.LoadSceneAsync(mSceneName);
        }
    }
}
