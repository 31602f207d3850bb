/*
 * Serializes publishing through one IPub: a lock-guarded linked list holds waiting topics and a
 * single Run loop awaits each Publish before taking the next. Each caller's task completes when
 * its topic's Publish does, or faults with its exception.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Nornerio.Bamboo.PubSub
{
    /// <summary>
    /// Publishes its topics one at a time: the next is published only after every subscriber has
    /// handled the one before.
    /// </summary>
    public class PubQueue : IPubQueue
    {
        private readonly IPub _pub;
        private readonly LinkedList<KeyValuePair<object, TaskCompletionSource<bool>>> _topics = new LinkedList<KeyValuePair<object, TaskCompletionSource<bool>>>();
        private bool _enabled = true;
        /// <summary>
        /// Changed only under the lock together with the empty and disabled check, so a topic added
        /// just as the loop exits starts a new loop.
        /// </summary>
        private bool _running;

        public PubQueue(IPub pub)
        {
            _pub = pub;
        }

        public Task AddToTail(object topic)
        {
            return Add(topic, false);
        }

        public Task AddToHead(object topic)
        {
            // A head entry goes before everything still waiting but after the topic in flight:
            // with A publishing, AddToTail(B) then AddToHead(C) gives A, C, B.
            return Add(topic, true);
        }

        public void SetEnable(bool enable)
        {
            lock (_topics)
                _enabled = enable;
            // Disabling stops the loop before its next topic, leaving waiting tasks pending;
            // enabling restarts it through Run.
            Run();
        }

        private Task Add(object topic, bool head)
        {
            var entry = new KeyValuePair<object, TaskCompletionSource<bool>>(topic, new TaskCompletionSource<bool>());
            lock (_topics)
            {
                if (head) _topics.AddFirst(entry);
                else _topics.AddLast(entry);
            }
            Run();
            return entry.Value.Task;
        }

        private async void Run()
        {
            lock (_topics)
            {
                if (_running) return;
                _running = true;
            }
            while (true)
            {
                KeyValuePair<object, TaskCompletionSource<bool>> entry;
                lock (_topics)
                {
                    if (!_enabled || _topics.Count == 0)
                    {
                        _running = false;
                        return;
                    }
                    entry = _topics.First.Value;
                    _topics.RemoveFirst();
                }
                try
                {
                    await _pub.Publish(entry.Key);
                    entry.Value.TrySetResult(true);
                }
                catch (Exception e)
                {
                    entry.Value.TrySetException(e);
                }
            }
        }
    }
}
