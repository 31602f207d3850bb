// Stands in for the events of UnityEngine.SceneManagement.SceneManager (Unity engine): sceneLoaded, sceneUnloaded.
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public static partial class SceneManager
    {
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static event UnityAction<Scene> sceneUnloaded;

        static partial void Loaded(Scene scene, LoadSceneMode mode) { sceneLoaded?.Invoke(scene, mode); }
        static partial void Unloaded(Scene scene) { sceneUnloaded?.Invoke(scene); }
    }
}
