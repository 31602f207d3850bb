/*
 * Event hub contracts: any object can be published, handlers are typed and asynchronous, and scene
 * listeners receive a scene hub through RegisterEventHub.
 */
using System;
using System.Threading.Tasks;

namespace Components.EventHubSystem
{
    public interface IEventHub
    {
        IDisposable Subscribe<T>(Func<T, Task> eventHandler);
        Task Publish(object viewEvent);
    }

    public interface IEventHubForScene
    {
        void Register<T>(Func<T, Task> topicHandler);
        Task Publish(object viewEvent);
    }

    public interface IEventListenerInScene
    {
        void RegisterEventHub(IEventHubForScene hub);
    }
}
