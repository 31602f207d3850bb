/*
 * Wraps each delegate type in the other; the wrapped delegate is invoked only when the wrapper
 * runs.
 */
using UnityEngine.Events;

namespace System
{
    public static class ActionExt
    {
        public static UnityAction ToUnityAction(this Action action) {
            return () => { action.Invoke(); };
        }

        public static Action ToAction(this UnityAction action) {
            return () => { action.Invoke(); };
        }
    }
}
