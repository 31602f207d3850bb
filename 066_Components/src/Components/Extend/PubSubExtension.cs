/*
 * Bridges PubSub to other async models: ToObservable turns subscriptions of type T into an
 * IObservable, and PublishOnUnityMainThread starts a publish from the Unity scheduler and mirrors
 * its outcome into the returned Task.
 */
using System;
using System.Threading.Tasks;
using Nornerio.Bamboo.PubSub;
using Nornerio.Bamboo.UniReport;
using UniRx;

namespace Components.Extend
{
    public static class PubSubExtension
    {
        public static IObservable<T> ToObservable<T>(this PubSub pubSub)
        {
            return Observable.CreateWithState<T, PubSub>(pubSub, (ps, obs) =>
            {
                // What Subscribe returns is the observable's disposable, so disposing the Rx
                // subscription disposes it; no completion or error is ever signalled.
                return pubSub.Subscribe<T>(obs.OnNext);
            });
        }

        public static Task PublishOnUnityMainThread(this IPub pub, object topic)
        {
            var tcs = new TaskCompletionSource<byte>();
            ViewComponents.Async.UnitySynchronizationContext.RunOnUnityScheduler(() =>
            {
                pub.Publish(topic).ContinueWith(t =>
                {   //回调方法目前是在 子线程 await ContinueWith中进行的
                    // The publish task's outcome maps onto the returned one: canceled stays
                    // canceled, success completes it with a placeholder byte, and a fault passes
                    // on its AggregateException.
                    if (t.Status == TaskStatus.Canceled)
                    {
                        tcs.SetCanceled();    
                    }
                    else if (t.Status == TaskStatus.RanToCompletion)
                    {
                        tcs.SetResult(1);
                    }
                    else
                    {
                        tcs.TrySetException(t.Exception);
                    }
                });
            });
            return tcs.Task;


        }
    }
}
