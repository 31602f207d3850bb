/*
 * Holds the collider and click event that an entity uses by default.
 */
using UnityEngine;

namespace AppIntegrated.EntityBridge
{
    using UnityEngine;
    using UnityEngine.Events;

    public class DefaultColliderComp : MonoBehaviour
    {
        public Collider defaultCollider;

        public UnityEvent defaultClickAction;
    }
}
