/*
 * Static wrappers that forward additive scene loading, and unloading by id, to
 * SceneLoader.Instance and return its AsyncOperation; isAsync defaults to false.
 */
namespace Components.SceneHelper
{
    public class SceneAdditiveLoader
    {
        private const string TAG = "#SceneLoader# ";

        public static UnityEngine.AsyncOperation Load(SceneType s, bool isAsync = false)
        {
            return SceneLoader.Instance.LoadAdditive(s, isAsync);
        }

        public static UnityEngine.AsyncOperation Unload(int id, bool isAsync = false)
        {
            return SceneLoader.Instance.Unload(id, isAsync);
        }
    }
}
