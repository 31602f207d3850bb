/*
 * Holds one lazily created shared dispatcher that maps names to EventQueue objects. Registering a
 * receiver creates its queue on demand, while pushing and dispatching reach only existing queues
 * and return false for unknown names. Update calls Update on each queue in turn.
 */
using System.Collections.Generic;

namespace GameBase
{
   public class EventDispatcher
   {
      private static EventDispatcher s_instance;
      public static EventDispatcher Instance {
         get {
            if (s_instance == null) {
               s_instance = new EventDispatcher();
            }
            return s_instance;
         }
      }

      private Dictionary<string, EventQueue> m_queues = new Dictionary<string, EventQueue> ();

      /// <summary>
      /// Idempotent: a repeated key returns the queue that was created first.
      /// </summary>
      public EventQueue RegisterQueue(string key) {
         EventQueue queue;
         if (!m_queues.TryGetValue (key, out queue)) {
            queue = new EventQueue();
            queue.Name = key;
            m_queues.Add (key, queue);
         }
         return queue;
      }

      /// <summary>
      /// Unlike RegisterQueue, an unknown key yields null and creates nothing.
      /// </summary>
      public EventQueue GetEventQueue(string key) {
         if (m_queues.ContainsKey(key)) {
            return m_queues[key];
         }
         return null;
      }

      public void RegisterReceiver(string queueKey, object receiver) {
         RegisterQueue (queueKey).Register (receiver);
      }

      /// <summary>
      /// An unknown key is ignored, and no queue is created for it.
      /// </summary>
      public void UnregisterReceiver(string queueKey, object receiver) {
         EventQueue queue;
         if (m_queues.TryGetValue (queueKey, out queue)) {
            queue.Unregister (receiver);
         }
      }

      public bool PushMsg(string queueKey, object msg) {
         EventQueue queue;
         // The short-circuit && skips queue.PushMsg entirely when the key is unknown.
         return m_queues.TryGetValue (queueKey, out queue) && queue.PushMsg(msg);
      }

      public bool DispatchMsg(string queueKey, object msg) {
         EventQueue queue;
         return m_queues.TryGetValue (queueKey, out queue) && queue.Dispatch(msg);
      }

      public void Update() {
         foreach (var item in m_queues.Values) {
            item.Update();
         }
      }
   }
}
