// Stands in for UnityEngine.Events (UnityAction delegates, UnityEventBase, UnityEvent and UnityEvent<T...>):
// persistent (inspector-set) calls, those a serialized scene or prefab gives, are called first (a method of their
// target's, public or not, of no argument or of one bool the call holds), then the runtime listeners in the order they were added.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
    public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);
    public delegate void UnityAction<T0, T1, T2, T3>(T0 arg0, T1 arg1, T2 arg2, T3 arg3);

    public enum UnityEventCallState { Off = 0, EditorAndRuntime = 1, RuntimeOnly = 2 }

    [Serializable]
    public abstract class UnityEventBase
    {
        [Serializable]
        class PersistentCall
        {
            public Object target;
            public string methodName;
            public bool? boolArgument;
            public UnityEventCallState callState = UnityEventCallState.RuntimeOnly;
        }

        readonly List<PersistentCall> m_PersistentCalls = new List<PersistentCall>();
        // Listeners added at run time are not copied by Instantiate, as in the engine.
        [NonSerialized] readonly List<Delegate> m_Calls = new List<Delegate>();

        protected void AddCall(Delegate call) { if (call != null) m_Calls.Add(call); }
        /// <summary>
        /// List.Remove drops only the first matching delegate. Unity's RemoveListener removes every
        /// listener with the same target and method.
        /// </summary>
        protected void RemoveCall(Delegate call) { m_Calls.Remove(call); }
        protected Delegate[] Calls()
        {
            // Only persistent calls with no argument or one bool argument are found here. Unity
            // also binds int, float, string and Object arguments, and dynamic calls that receive
            // the event's own arguments.
            foreach (var call in m_PersistentCalls.ToArray())
                if (call.callState != UnityEventCallState.Off && call.target)
                    call.target.GetType().GetMethod(call.methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, call.boolArgument == null ? Type.EmptyTypes : new[] { typeof(bool) }, null)
                        ?.Invoke(call.target, call.boolArgument == null ? null : new object[] { call.boolArgument.Value });
            return m_Calls.ToArray();
        }

        public void RemoveAllListeners() => m_Calls.Clear();
        public int GetPersistentEventCount() => m_PersistentCalls.Count;
        public Object GetPersistentTarget(int index) => m_PersistentCalls[index].target;
        public string GetPersistentMethodName(int index) => m_PersistentCalls[index].methodName;
        public void SetPersistentListenerState(int index, UnityEventCallState state) => m_PersistentCalls[index].callState = state;
        public override string ToString() => base.ToString() + " " + GetType().FullName;
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => AddCall(call);
        public void RemoveListener(UnityAction call) => RemoveCall(call);
        public void Invoke() { foreach (UnityAction c in Calls()) c(); }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => AddCall(call);
        public void RemoveListener(UnityAction<T0> call) => RemoveCall(call);
        public void Invoke(T0 arg0) { foreach (UnityAction<T0> c in Calls()) c(arg0); }
    }

    [Serializable]
    public class UnityEvent<T0, T1> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1> call) => AddCall(call);
        public void RemoveListener(UnityAction<T0, T1> call) => RemoveCall(call);
        public void Invoke(T0 arg0, T1 arg1) { foreach (UnityAction<T0, T1> c in Calls()) c(arg0, arg1); }
    }

    [Serializable]
    public class UnityEvent<T0, T1, T2> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1, T2> call) => AddCall(call);
        public void RemoveListener(UnityAction<T0, T1, T2> call) => RemoveCall(call);
        public void Invoke(T0 arg0, T1 arg1, T2 arg2) { foreach (UnityAction<T0, T1, T2> c in Calls()) c(arg0, arg1, arg2); }
    }

    [Serializable]
    public class UnityEvent<T0, T1, T2, T3> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1, T2, T3> call) => AddCall(call);
        public void RemoveListener(UnityAction<T0, T1, T2, T3> call) => RemoveCall(call);
        public void Invoke(T0 arg0, T1 arg1, T2 arg2, T3 arg3) { foreach (UnityAction<T0, T1, T2, T3> c in Calls()) c(arg0, arg1, arg2, arg3); }
    }
}
