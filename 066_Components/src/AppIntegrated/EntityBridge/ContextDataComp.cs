/*
 * Holds an entity's context data plus runtime-only links to its default collider and root.
 */
using UnityEngine;

namespace AppIntegrated.EntityBridge
{
    public class ContextDataComp : MonoBehaviour
    {
        public object ContextData;

        [System.NonSerialized]
        public DefaultColliderComp DefaultColliderComp;

        [System.NonSerialized]
        public GameObject EntityRoot;
    }
}
