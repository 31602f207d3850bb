/*
 * Caches the Animator hash for each of the Show, Hide and Idle names, so callers avoid hashing the
 * same strings again.
 */
using UnityEngine;

namespace Components.AnimationTool
{
    public static class AnimatorHash
    {
        public static readonly int Show = Animator.StringToHash("Show");
        public static readonly int Hide = Animator.StringToHash("Hide");
        public static readonly int Idle = Animator.StringToHash("Idle");
    }
}
