/*
 * Routes local event topics published on App.Topics: Init subscribes this instance for the five
 * types listed by GetSupportTopics, and Dispose removes it. HandleTopic defers each topic until
 * after the next fixed update on the main thread and returns at once, so publishers never wait for
 * the handling. Outgoing records go to the Clojure runtime and prop notifications refresh the
 * package UI. SSE events go to the task and server event controllers, and errors are republished
 * as exception topics.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Components.GlobalScene;
using Components.Topic;
using Components.PropSystem;
using ViewComponents.Async;
using Nornerio.Bamboo.PubSub;
using Nornerio.CoreData.Events.Extends;
using UniRx;
using UnityEngine;

namespace Components.LocalEventSystem
{
    public class LocalEventTopicSubscriber : ISubscriber, IDisposable
    {
        public void Init()
        {
            App.Topics.Subscribe(this);
        }

        public void Dispose()
        {
            App.Topics.UnSubscribe(this);
        }

        /// <summary>
        /// Static, so every subscriber instance and every Events listener share one stream of SSE
        /// events.
        /// </summary>
        static readonly ISubject<GenerateSseEvent> EventSubject = new Subject<GenerateSseEvent>();

        public static IObservable<GenerateSseEvent> Events => EventSubject;

        /// <summary>
        /// Resolved on each access rather than cached, so handling uses whichever global scene
        /// controller is registered at that moment.
        /// </summary>
        static GlobalSceneController globalScene => App.controllerHub.GetSceneController(SceneType.GlobalDefault) as GlobalSceneController;

        static TaskListCtrler TaskListCtrler => globalScene.taskListCtrler;

        static FastPropPackageCtrler packageCtrler => globalScene.packageCtrler;

        PropService propService => App.database.PropServices.Get(PropServiceId.Local);
        
        public Task HandleTopic(object obj)
        {
            WaitForFixedUpdate().ToObservable().ObserveOnMainThread().Subscribe(async _ =>
            {
                switch (obj)
                {
                    case GeneratePropEvent e:
                        PropServiceDataSyncer.PushProp(propService,e.Username, e.SeedId)
                            .ToObservable()
                            .ObserveOnMainThread()
                            .Subscribe(property =>
                            {
                                packageCtrler.RefreshFastPropPackage(property.propId);
                            });
                        break;
                    case GenerateSseEvent e:
                        EventSubject.OnNext(e);
                        // Listeners on Events see the event before either controller handles it.
                        // Task progress data goes to the task list, and any other content goes to
                        // the server event controller.
                        if (e.Content is ServerTaskEventData taskData)
                        {
                            TaskListCtrler.HandleTaskEventAndShow(taskData);
                        }
                        else
                        {
                        globalScene.ServerEventController.HandleServerEventData(e.Content);
                        }
                        break;
                    case LocalEventErrorEvent e:
                        // An exception object that is not a .NET Exception is forwarded as null by
                        // the as cast.
                        await App.Topics.Publish(new Topic.ActionTopic.ExceptionTopic(
                            Topic.ActionTopic.ExceptionTopic.Source.LocalEvent,
                            e.Exception as Exception, e.Record));
                        break;
                    case LocalEventPublishTopicEvent e:
                        await ExtendEvent.PublishRecord(e.Topic, e.Record);
                        break;
                    case Topic.LoginSuccessTopic t:
                        // Starts the sse-push runtime app for the user who just logged in.
                        LocalEventContext.StartSseEventApp(t.NewUsername);
                        break;
                }
            });
            return Task.CompletedTask;
        }
        private static async Task WaitForFixedUpdate()
        {
            await new WaitForFixedUpdate();
        }
        public IEnumerable<Type> GetSupportTopics()
        {
            return new List<Type>
            {
                typeof(GeneratePropEvent),
                typeof(GenerateSseEvent),
                typeof(LocalEventErrorEvent),
                typeof(LocalEventPublishTopicEvent),
                typeof(Components.Topic.LoginSuccessTopic),
            };
        }
    }
}
