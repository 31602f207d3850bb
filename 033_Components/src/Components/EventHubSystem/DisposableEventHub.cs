/*
 * Scene-scoped wrapper over an IEventHub that keeps each subscription made through Register and
 * releases all of them on Dispose. After Dispose the inner hub is dropped. Publish then returns
 * null instead of a Task, and a later Register throws on the null hub.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Components.EventHubSystem
{
    public class DisposableEventHub : IEventHubForScene, IDisposable
    {
        private IEventHub _eventHub;
        private readonly List<IDisposable> _disposables = new List<IDisposable>();

        public DisposableEventHub(IEventHub eventHub)
        {
            _eventHub = eventHub;
        }

        public void Register<T>(Func<T, Task> topicHandler)
        {
            _disposables.Add(_eventHub.Subscribe(topicHandler));
        }

        public Task Publish(object viewEvent)
        {
            return _eventHub?.Publish(viewEvent);
        }

        public void Dispose()
        {
            _disposables.ForEach(d => d.Dispose());
            _disposables.Clear();
            _eventHub = null;
        }
    }
}
