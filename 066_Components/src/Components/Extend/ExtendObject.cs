/*
 * Wraps Object.Instantiate so that a null parent either throws ArgumentNullException or, with
 * throwException false, returns null without creating anything. Generic overloads delegate to the
 * non-generic ones and cast the clone back to T.
 */
using UnityEngine;
using Object = UnityEngine.Object;

namespace Components.Extend
{
    public static class ExtendObject
    {
        public static Object CheckedInstantiate(Object original, Transform parent, bool instantiateInWorldSpace, bool throwException = true)
        {
            // Unity's overloaded comparison also treats a destroyed Transform as null, so it is
            // rejected the same way.
            if (parent != null)
            {
                return Object.Instantiate(original, parent, instantiateInWorldSpace);
            }
            if (throwException)
            {
                throw new System.ArgumentNullException(nameof(parent));
            }
            return null;
        }
        
        
        public static T CheckedInstantiate<T>(this T original, Transform parent, bool worldPositionStays = false, bool throwException = true)
            where T : Object
        {
            // worldPositionStays is passed as instantiateInWorldSpace; its default of false keeps
            // the original's local transform values relative to the new parent.
            return (T)CheckedInstantiate((Object)original, parent, worldPositionStays, throwException);
        }
        
        public static Object CheckedInstantiate(Object original, Vector3 position, Quaternion rotation, Transform parent, bool throwException = true)
        {
            if (parent != null)
            {
                return Object.Instantiate(original, position, rotation, parent);
            }
            if (throwException)
            {
                throw new System.ArgumentNullException(nameof(parent));
            }
            return null;
        }

        public static T CheckedInstantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent,
            bool throwException = true)
            where T : Object
        {
            return (T)CheckedInstantiate((Object)original, position, rotation, parent, throwException);
        }
        
    }
}
