// Stand-in for UnityEngine.SceneManagement.SceneManager: a load takes effect at the end of the
// frame; Single clears every object not kept by DontDestroyOnLoad. Then sceneLoaded is raised,
// and the host builds the scene's objects.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        private static Scene active;
        private static readonly Queue<(string, LoadSceneMode)> pending = new Queue<(string, LoadSceneMode)>();

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene()
        {
            return active;
        }

        public static void LoadScene(string sceneName)
        {
            LoadScene(sceneName, LoadSceneMode.Single);
        }

        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            pending.Enqueue((sceneName, mode));
        }

        /// <summary>Carries out the loads asked for during the frame.</summary>
        internal static void FinishLoad()
        {
            while (pending.Count > 0)
            {
                (string name, LoadSceneMode mode) = pending.Dequeue();
                Scene scene = new Scene(name);
                if (mode == LoadSceneMode.Single)
                {
                    foreach (GameObject go in Engine.Objects.Where(o => o.transform.parent == null && !o.KeepOnLoad).ToArray())
                    {
                        Engine.DestroyNow(go);
                    }
                    active = scene;
                }
                sceneLoaded?.Invoke(scene, mode);
            }
        }

        internal static void Reset()
        {
            pending.Clear();
            active = new Scene(string.Empty);
            sceneLoaded = null;
        }
    }
}
