/*
 * Lazily creates a hidden GameObject that survives scene loads and hosts the coroutines started
 * for awaited yield instructions.
 */
using UnityEngine;

namespace ViewComponents.Async
{
    public class AsyncCoroutineRunner : MonoBehaviour
    {
        private static AsyncCoroutineRunner _instance = null;

        public static AsyncCoroutineRunner Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new GameObject(nameof(AsyncCoroutineRunner)).AddComponent<AsyncCoroutineRunner>();
                return _instance;
            }
        }

        void Awake()
        {
            // HideAndDontSave keeps the object out of the hierarchy and out of saved scenes.
            gameObject.hideFlags = HideFlags.HideAndDontSave;
            DontDestroyOnLoad(gameObject);
        }
    }
}
