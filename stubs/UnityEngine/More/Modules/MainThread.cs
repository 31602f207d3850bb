// Part of the engine stand-in: hands work finished on other threads (web requests, read-backs) to the frame loop, where
// the engine delivers such results. A hidden object kept across scene loads runs the queued calls in its Update.
using System;
using System.Collections.Concurrent;

namespace UnityEngine
{
    internal sealed class MainThread : MonoBehaviour
    {
        static readonly ConcurrentQueue<Action> queue = new ConcurrentQueue<Action>();
        static MainThread pump;

        internal static void Post(Action action)
        {
            queue.Enqueue(action);
        }

        // Called from the main thread before work is started, so that the pump exists when results come in.
        internal static void Ensure()
        {
            if (pump) return;
            var go = new GameObject("[MainThread]") { hideFlags = HideFlags.HideAndDontSave };
            DontDestroyOnLoad(go);
            pump = go.AddComponent<MainThread>();
        }

        void Update()
        {
            while (queue.TryDequeue(out Action action))
            {
                try { action(); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }
    }
}
