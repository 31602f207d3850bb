using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Nornerio.Bamboo.PubSub
{
    /// <summary>
    /// Message bus: a published topic goes to every subscriber that supports its own type (not a
    /// base type of it) or object, in the order they subscribed. Subscribing twice keeps one entry.
    /// </summary>
    public class PubSub : IPub, ISub
    {
        private readonly List<KeyValuePair<ISubscriber, Type[]>> _subscribers = new List<KeyValuePair<ISubscriber, Type[]>>();
        private readonly Dictionary<string, IPubQueue> _namedQueues = new Dictionary<string, IPubQueue>();

        public void Subscribe(ISubscriber subscriber)
        {
            var topics = (subscriber.GetSupportTopics() ?? Enumerable.Empty<Type>()).ToArray();
            lock (_subscribers)
            {
                if (_subscribers.All(s => !ReferenceEquals(s.Key, subscriber)))
                    _subscribers.Add(new KeyValuePair<ISubscriber, Type[]>(subscriber, topics));
            }
        }

        public void UnSubscribe(ISubscriber subscriber)
        {
            lock (_subscribers)
                _subscribers.RemoveAll(s => ReferenceEquals(s.Key, subscriber));
        }

        /// <summary>
        /// A copy, so callers may unsubscribe while going through it.
        /// </summary>
        public IEnumerable<ISubscriber> GetAllHandler()
        {
            lock (_subscribers)
                return _subscribers.Select(s => s.Key).ToList();
        }

        /// <summary>
        /// Every matching subscriber is started before any is awaited. A handler that throws
        /// does not stop the others; its exception faults the returned task.
        /// </summary>
        public Task Publish(object topic)
        {
            if (topic == null)
                return Task.CompletedTask;
            List<ISubscriber> receivers;
            lock (_subscribers)
                receivers = _subscribers.Where(s => s.Value.Any(t => t == topic.GetType() || t == typeof(object))).Select(s => s.Key).ToList();
            var tasks = new List<Task>(receivers.Count);
            foreach (var receiver in receivers)
            {
                try
                {
                    tasks.Add(receiver.HandleTopic(topic) ?? Task.CompletedTask);
                }
                catch (Exception e)
                {
                    tasks.Add(Task.FromException(e));
                }
            }
            return tasks.Count == 0 ? Task.CompletedTask : Task.WhenAll(tasks);
        }

        public IPubQueue AddPubQueue()
        {
            return new PubQueue(this);
        }

        /// <summary>
        /// The queue of that name, made on first use.
        /// </summary>
        public IPubQueue AttachPubQueue(string name)
        {
            lock (_namedQueues)
            {
                if (!_namedQueues.TryGetValue(name, out var queue))
                    _namedQueues.Add(name, queue = AddPubQueue());
                return queue;
            }
        }

        /// <summary>
        /// Stops and forgets the queue of that name, dropping what it still holds; the next
        /// AttachPubQueue of that name makes a new one.
        /// </summary>
        internal void DetachPubQueue(string name)
        {
            IPubQueue queue;
            lock (_namedQueues)
            {
                if (!_namedQueues.TryGetValue(name, out queue)) return;
                _namedQueues.Remove(name);
            }
            queue.SetEnable(false);
        }
    }
}
