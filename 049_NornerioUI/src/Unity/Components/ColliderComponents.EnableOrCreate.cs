using UnityEngine;

namespace Nornerio.UI.Unity.Components
{
    public static partial class ColliderComponents
    {
        /// <summary>
        /// Leaves one collider of type T enabled on the object: the first existing one, or a new
        /// one when there is none. Every other collider on the object is disabled.
        /// </summary>
        private static T EnableOrCreateFirst<T>(GameObject go) where T : Collider
        {
            go.GetComponents(Results);
            T found = null;
            foreach (var col in Results)
            {
                if (found == null && col is T t)
                    found = t;
                else
                    col.enabled = false;
            }
            if (found == null)
                found = go.AddComponent<T>();
            found.enabled = true;
            return found;
        }
    }
}
