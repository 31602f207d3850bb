/*
 * A test MonoBehaviour marked [AllowNone] that holds a single public Transform field.
 */
using Components.Attributes;
using UnityEngine;

namespace Components.NoneReferenceTracker.Test
{
    [AllowNone]
    public class AllowNoneClass : MonoBehaviour
    {
        public Transform none;
    }
}
