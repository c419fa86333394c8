// Stand-in for UnityEngine.SceneManagement: the active scene, its root objects, and scene loads that EngineLoop carries out.
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single
    }

    public struct Scene
    {
        internal Scene(string name)
        {
            this.name = name;
        }

        public string name { get; private set; }

        public GameObject[] GetRootGameObjects()
        {
            return EngineLoop.Roots(name);
        }
    }

    public static class SceneManager
    {
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene()
        {
            return new Scene(EngineLoop.activeScene);
        }

        public static void LoadScene(string sceneName)
        {
            EngineLoop.Load(sceneName).progress = 0.9f;
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            return EngineLoop.Load(sceneName);
        }

        internal static void RaiseLoaded(string sceneName)
        {
            if (sceneLoaded != null)
            {
                // Every load is reported as Single, the only mode defined here; Unity also has
                // Additive.
                sceneLoaded(new Scene(sceneName), LoadSceneMode.Single);
            }
        }

        internal static void ClearListeners()
        {
            sceneLoaded = null;
        }
    }
}
