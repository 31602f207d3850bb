// Stands in for the events of UnityEngine.SceneManagement.SceneManager (Unity engine): sceneLoaded, sceneUnloaded,
// activeSceneChanged.
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public static partial class SceneManager
    {
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static event UnityAction<Scene> sceneUnloaded;
        public static event UnityAction<Scene, Scene> activeSceneChanged;

        static partial void Loaded(Scene scene, LoadSceneMode mode) { sceneLoaded?.Invoke(scene, mode); }
        static partial void Unloaded(Scene scene) { sceneUnloaded?.Invoke(scene); }
        static partial void ActiveChanged(Scene previous, Scene next) { activeSceneChanged?.Invoke(previous, next); }
    }
}
