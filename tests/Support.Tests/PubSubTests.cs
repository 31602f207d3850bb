/*
 * Tests in-process publish and subscribe, where topics reach only the subscribers that declare
 * their type. Registrations made through a DisposableEventHub end when it is disposed.
 * QueuedModelingViewController holds models until the view has loaded, then delivers them one at a
 * time, waiting on each handler's task. A handler's failed task makes Publish fail.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Components;
using Components.EventHubSystem;
using Nornerio.Bamboo.PubSub;
using Xunit;

namespace Support.Tests
{
    public class PubSubTests
    {
        class LoginTopic { public string Name; }
        class LogoutTopic { }

        /// <summary>
        /// Records each topic and returns Gate's task, so a test can keep a delivery open until it
        /// completes Gate. With no Gate, handling finishes at once.
        /// </summary>
        class Recorder : ISubscriber
        {
            public readonly List<object> Seen = new List<object>();
            public TaskCompletionSource<bool> Gate;

            public Task HandleTopic(object topic)
            {
                Seen.Add(topic);
                return Gate?.Task ?? Task.CompletedTask;
            }

            public IEnumerable<Type> GetSupportTopics() => new[] { typeof(LoginTopic) };
        }

        [Fact]
        public async Task TopicReachesOnlyItsSubscribersUntilTheHubIsDisposed()
        {
            var topics = new PubSub();
            // Disposing this wrapper drops its registrations, so "bob" is never recorded.
            var hub = new DisposableEventHub(new EventHub(topics));
            var logins = new List<string>();
            var logouts = 0;
            hub.Register<LoginTopic>(t => { logins.Add(t.Name); return Task.CompletedTask; });
            hub.Register<LogoutTopic>(t => { logouts++; return Task.CompletedTask; });

            await topics.Publish(new LoginTopic { Name = "ann" });
            hub.Dispose();
            await topics.Publish(new LoginTopic { Name = "bob" });

            Assert.Equal(new[] { "ann" }, logins);
            Assert.Equal(0, logouts);
        }

        [Fact]
        public async Task ControllerQueueHoldsModelsUntilTheViewLoadsAndDeliversOneAfterAnother()
        {
            var viewModels = new PubSub();
            var view = new Recorder { Gate = new TaskCompletionSource<bool>() };
            viewModels.Subscribe(view);
            var controller = new QueuedModelingViewController(viewModels);
            var first = new LoginTopic();
            var second = new LoginTopic();
            // second is queued first and first is then put at the head, so the order is first,
            // second. Nothing is delivered before ViewLoadFinish.
            var tail = controller.Push(second);
            var head = controller.PushToHead(first);
            Assert.Empty(view.Seen);

            // Delivery of the head model begins. The second model waits, because the view's
            // handler task, Gate, is still open.
            controller.ViewLoadFinish();
            Assert.Equal(new object[] { first }, view.Seen);
            Assert.False(head.IsCompleted);

            // Once Gate completes, the first delivery ends and the second runs; the Gate task is
            // already complete, so it finishes too.
            view.Gate.SetResult(true);
            await Task.WhenAll(head, tail);
            Assert.Equal(new object[] { first, second }, view.Seen);
        }

        [Fact]
        public async Task UnsubscribedViewGetsNothingAndAFailingHandlerFaultsThePublish()
        {
            var pubSub = new PubSub();
            var view = new Recorder();
            var other = new Recorder();
            pubSub.Subscribe(view);
            pubSub.Subscribe(other);
            // Only view is removed, so other still gets the topic.
            pubSub.UnSubscribe(view);
            await pubSub.Publish(new LoginTopic());
            Assert.Empty(view.Seen);
            Assert.Single(other.Seen);

            other.Gate = new TaskCompletionSource<bool>();
            // A handler task that faults makes Publish's task fault with the same exception type.
            other.Gate.SetException(new InvalidOperationException("view failed"));
            await Assert.ThrowsAsync<InvalidOperationException>(() => pubSub.Publish(new LoginTopic()));
        }
    }
}
