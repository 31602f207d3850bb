/*
 * Extension methods that subscribe a delegate to topic type T on an ISub and return an IDisposable
 * whose Dispose unsubscribes it. Each overload wraps the handler in a private Subscriber<T>, which
 * registers itself in its constructor. Synchronous and parameterless handlers are adapted to
 * return a completed task, so every handler is called through a single Func<T, Task>.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Nornerio.Bamboo.PubSub;

// ReSharper disable once CheckNamespace
public static class ExtSubscriber {
    class Subscriber<T> : ISubscriber<T>, IDisposable {
        /// <summary>
        /// Keeps the caller's delegate only for ToString, which names its declaring type and
        /// method.
        /// </summary>
        private readonly Delegate _raw;
        private readonly Func<T, Task> _action;
        private ISub _sub;

        public Subscriber(ISub sub, Func<T, Task> action) {
            _raw = action;
            _action = action;
            _sub = sub;
            _sub.Subscribe(this);
        }

        public Subscriber(ISub sub, Action<T> action) {
            _raw = action;
            _action = topic => {
                action(topic);
                return Task.CompletedTask;
            };
            _sub = sub;
            _sub.Subscribe(this);
        }

        public Subscriber(ISub sub, Action action) {
            _raw = action;
            _action = topic => {
                action();
                return Task.CompletedTask;
            };
            _sub = sub;
            _sub.Subscribe(this);
        }
        

        public Task HandleTopic(T topic) {
            return _action(topic);
        }
        
        public Task HandleTopic(object topic)
        {
            // Casts the topic to T, so a topic of another type throws InvalidCastException.
            return _action((T)topic);
        }
        
        public IEnumerable<Type> GetSupportTopics() {
            // Only T is reported as a supported topic type.
            yield return typeof(T);
        }

        public void Dispose() {
            _sub.UnSubscribe(this);
        }

        public override string ToString() {
            return $"FnSub[{_raw?.Method.DeclaringType?.FullName}.{_raw?.Method.Name} {typeof(T)}]";
        }
    }


    /// <summary>
    /// The handler takes no argument, so T has to be given explicitly to choose the topic.
    /// </summary>
    public static IDisposable Subscribe<T>(this ISub sub, Action topicHandler) {
        return new Subscriber<T>(sub, topicHandler);
    }
    
    public static IDisposable Subscribe<T>(this ISub sub, Action<T> topicHandler) {
        return new Subscriber<T>(sub, topicHandler);
    }

    public static IDisposable Subscribe<T>(this ISub sub, Func<T, Task> topicHandler) {
        return new Subscriber<T>(sub, topicHandler);
    }
}
