/*
 * Adapts a callback-style view update to a Task: UpdateView finishes only when the subclass
 * invokes onComplete.
 */
using System;
using System.Threading.Tasks;
using ViewComponents.Async;

namespace Components
{
    public abstract class ModelingViewObservable<T> : ModelingView<T>
    {
        public abstract void UpdateModel(T model, Action onComplete);

        public override async Task UpdateView(T model)
        {
            var waitingObj = new SimpleActionAwaiter();
            UpdateModel(model, () =>
            {
                try
                {
                    // If completing without an error throws, the awaiter is completed with that
                    // exception instead.
                    waitingObj.Complete(null);
                }
                catch (Exception exp)
                {
                    waitingObj.Complete(exp);
                }

            });
            await waitingObj;
        }

        /// <summary>
        /// async void: callers cannot await this, and it returns before the update completes.
        /// </summary>
        public async void UpdateModel(T model)
        {
            await UpdateView(model);
        }
    }
}
