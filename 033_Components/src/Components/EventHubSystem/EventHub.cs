/*
 * Lets callers subscribe handlers to a PubSub and later end all of those subscriptions with one
 * Dispose. Subscribe wraps each handler in a Subscriber, registers it with the PubSub and records
 * it; Publish logs the event and forwards it. RegisterUnitySceneEvent builds a DisposableEventHub
 * over this hub, keeps it, and hands it to every scene listener it finds. Dispose disposes those
 * scene hubs first, then unsubscribes every recorded Subscriber.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Nornerio.Bamboo.Debug;
using Nornerio.Bamboo.PubSub;
using UnityEngine;
using UnityEngine.SceneManagement;
using ILogger = Nornerio.Bamboo.Debug.ILogger;

namespace Components.EventHubSystem
{
    /// <summary>
    /// Event hub over a PubSub. Dispose ends every subscription made through it, including the
    /// scene listeners registered by RegisterUnitySceneEvent.
    /// </summary>
    public class EventHub : IEventHub, IDisposable
    {
        private readonly PubSub _pubSub;
        private readonly ILogger _logger;
        /// <summary>
        /// Every read and write of this list takes a lock on the list itself, so Subscribe and
        /// Dispose may run on different threads.
        /// </summary>
        private readonly List<IDisposable> _disposables = new List<IDisposable>();
        /// <summary>
        /// Grows by one on each RegisterUnitySceneEvent call; only Dispose empties it.
        /// </summary>
        private readonly List<DisposableEventHub> _sceneHubs = new List<DisposableEventHub>();

        public EventHub(PubSub pubSub, ILogger logger = null)
        {
            _pubSub = pubSub;
            _logger = logger;
        }

        public IDisposable Subscribe<T>(Func<T, Task> eventHandler)
        {
            var subscriber = new Subscriber<T>(_pubSub, eventHandler);
            _pubSub.Subscribe(subscriber);
            lock (_disposables)
                _disposables.Add(subscriber);
            return subscriber;
        }

        public Task Publish(object viewEvent)
        {
            // With no logger given, publishing logs nothing.
            _logger?.Log($"EventHub, publish {viewEvent}");
            return _pubSub.Publish(viewEvent);
        }

        /// <summary>
        /// Hands one scene hub to every IEventListenerInScene in the loaded scenes, inactive ones
        /// included; their subscriptions end when this hub is disposed.
        /// </summary>
        public void RegisterUnitySceneEvent()
        {
            var hub = new DisposableEventHub(this);
            _sceneHubs.Add(hub);
            for (var i = 0; i < SceneManager.sceneCount; i++)
            {
                var scene = SceneManager.GetSceneAt(i);
                // GetRootGameObjects throws on a scene that is not loaded, so such scenes are
                // passed over.
                if (!scene.isLoaded) continue;
                foreach (var listener in scene.GetRootGameObjects()
                             .SelectMany(root => root.GetComponentsInChildren<IEventListenerInScene>(true)))
                {
                    _logger?.Log($"EventHub, register {listener}");
                    listener.RegisterEventHub(hub);
                }
            }
        }

        public void Dispose()
        {
            _sceneHubs.ForEach(hub => hub.Dispose());
            _sceneHubs.Clear();
            List<IDisposable> disposables;
            lock (_disposables)
            {
                // Copying under the lock and disposing after it keeps the UnSubscribe calls out of
                // the locked region; a Subscribe that lands after the copy stays recorded for a
                // later Dispose.
                disposables = _disposables.ToList();
                _disposables.Clear();
            }
            disposables.ForEach(d => d.Dispose());
        }

        private class Subscriber<T> : ISubscriber<T>, IDisposable
        {
            private readonly PubSub _pubSub;
            private readonly Func<T, Task> _handler;

            public Subscriber(PubSub pubSub, Func<T, Task> handler)
            {
                _pubSub = pubSub;
                _handler = handler;
            }

            public Task HandleTopic(T topic)
            {
                return _handler(topic);
            }

            /// <summary>
            /// The cast throws when the PubSub passes a topic that is not a T.
            /// </summary>
            public Task HandleTopic(object topic)
            {
                return _handler((T) topic);
            }

            public IEnumerable<Type> GetSupportTopics()
            {
                // Reports T as the only topic type of this subscriber.
                yield return typeof(T);
            }

            public void Dispose()
            {
                _pubSub.UnSubscribe(this);
            }
        }
    }
}
