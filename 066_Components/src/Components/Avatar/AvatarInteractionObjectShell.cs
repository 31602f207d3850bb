/*
 * A component holding a single public Transform, SourceRoot, for the inspector or other code to
 * set and read.
 */
using UnityEngine;

namespace Components.Avatar
{
    public class AvatarInteractionObjectShell : MonoBehaviour
    {
        public Transform SourceRoot;
    }
}
