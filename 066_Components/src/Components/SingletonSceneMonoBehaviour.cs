/*
 * Tracks one scene instance per component type T: the first Awake claims the static slot, and
 * OnDestroy frees it only when the destroyed object holds it. FindInstance searches the scene when
 * the slot is empty, whereas CurrentInstance never searches.
 */
using UnityEngine;

namespace Components
{
    public class SingletonSceneMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
    {
        protected static T instance = null;
        public static T FindInstance
        {
            get
            {
                if (instance == null)
                {
                    instance = (T)FindObjectOfType(typeof(T));
                }
                return instance;
            }
        }

        public static T CurrentInstance { get { return instance; } }

        public static bool HasInstance { get { return instance != null; } }

        protected virtual void Awake()
        {
            if (instance == null)
            {
                instance = this as T;
            }
        }

        protected virtual void OnDestroy()
        {
            if (instance == this as T)
            {
                instance = null;
            }
        }
    }
}
