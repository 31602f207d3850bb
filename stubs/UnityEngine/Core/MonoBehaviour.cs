// Stands in for UnityEngine.MonoBehaviour (Unity engine): a script whose messages the frame loop sends
// (Engine.cs), with its coroutines and Invoke timers.
using System;
using System.Collections;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity's MonoBehaviour, this stub cannot start or stop a coroutine by method name, and
    /// it has no InvokeRepeating and no IsInvoking.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, enableSent, started;
        internal bool Live { get { return !destroyed && isEnabled && go.activeInHierarchy; } }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (!go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            return Coroutine.Start(this, routine);
        }

        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.Stop(); }
        public void StopCoroutine(IEnumerator routine) { Coroutine.StopWhere(this, c => c.routine == routine); }
        public void StopAllCoroutines() { Coroutine.StopWhere(this, c => true); }

        public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time, -1f); }
        public void CancelInvoke() { Engine.invokes.RemoveAll(i => i.owner == this); }
        public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(i => i.owner == this && i.method == methodName); }

        public static void print(object message) { Debug.Log(message); }
    }
}
