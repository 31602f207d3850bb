/*
 * View controller that creates its own queue on the shared publisher. The queue starts disabled,
 * is enabled only by ViewLoadFinish and is disabled again on Dispose; Push queues at the tail,
 * PushToHead at the front, and the no-blocking path dispatches directly, bypassing the queue.
 */
using System.Threading.Tasks;
using Nornerio.Bamboo.PubSub;

namespace Components
{
    public class QueuedModelingViewController : ModelingViewController
    {
        protected IPubQueue pubQueue;

        public QueuedModelingViewController(IPub pub) : base(pub)
        {
            pubQueue = pub.AddPubQueue();
            // Starts disabled until ViewLoadFinish is called.
            pubQueue.SetEnable(false);
        }

        public override void Dispose()
        {
            base.Dispose();
            pubQueue.SetEnable(false);
        }
        
        public virtual void ViewLoadFinish()
        {
            pubQueue.SetEnable(true);
        }

        protected virtual Task PushViewModel(object model)
        {
            return pubQueue.AddToTail(model);
        }
        
        protected virtual Task PushToViewNoBlocking(object model)
        {
            return Dispatch(model);
        }
        
        protected virtual Task PushToView(object model)
        {
            return PushViewModel(model);
        }

        protected virtual void PushViewModel(ViewModel model)
        {
            // Blocking models go through the queue; others are dispatched immediately. The
            // returned task is not awaited in either case.
            if (model.isBlockMode)
            {
                PushViewModel(model.modelData);
                return;
            }

            Dispatch(model.modelData);
        }
        
        public Task Push(object model)
        {
            return PushToView(model);
        }

        public Task PushToHead(object model)
        {
            return pubQueue.AddToHead(model);
        }
    }
}
