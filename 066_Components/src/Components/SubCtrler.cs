/*
 * Helper that forwards view models to a parent QueuedModelingViewController and lets subclasses
 * provide topic subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Nornerio.Bamboo.PubSub;
using UniRx;

namespace Components
{
    public class SubCtrler
    {
        /// <summary>
        /// Must be set before any push method runs; the parameterless constructor leaves it null.
        /// </summary>
        public QueuedModelingViewController parent;

        public SubCtrler(QueuedModelingViewController parent)
        {
            this.parent = parent;
        }

        // 给自引用提供的默认构造函数
        public SubCtrler() { }

        public IDisposable SubscribeTopics(PubSub topic)
        {
            var subscriptions = SubscribeTopic(topic);

            // The base SubscribeTopic returns null, which becomes an empty disposable so callers
            // can always dispose the result.
            if (subscriptions is null)
                return Disposable.Empty;

            return new CompositeDisposable(subscriptions);
        }

        /// <summary>
        /// 重载父工具方法
        /// </summary>
        /// <returns></returns>
        protected virtual IEnumerable<IDisposable> SubscribeTopic(PubSub topics)
        {
            return null;
        }

        protected Task PushViewModel(object model)
        {
            // Goes through the parent's queue, same as PushToView.
            return parent.Push(model);
        }

        protected Task PushToViewNoBlocking(object model)
        {
            // Bypasses the queue and publishes directly.
            return parent.Dispatch(model);
        }

        protected Task PushToViewNoBlockingIfNotNull(object model)
        {
            if (model != null)
                return PushToViewNoBlocking(model);
            // A null model publishes nothing and returns an already completed task.
            return Task.CompletedTask;
        }

        protected Task PushToView(object model)
        {
            return parent.Push(model);
        }
    }
}
