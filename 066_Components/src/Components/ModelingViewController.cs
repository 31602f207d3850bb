/*
 * Base view controller: it publishes view models through an IPub and owns a CompositeDisposable so
 * that anything passed to Track is disposed with the controller.
 */
using System;
using System.Threading.Tasks;
using Nornerio.Bamboo.PubSub;
using UniRx;

namespace Components
{
    public class ModelingViewController : IModelingViewController
    {
        protected IPub pub;
        readonly CompositeDisposable disposables;

        public ModelingViewController(IPub pub)
        {
            this.pub = pub;
            disposables = new CompositeDisposable();
        }
        
        public Task Dispatch(object viewModel)
        {
            // Returns the publisher's Task, letting callers await delivery.
            return pub.Publish(viewModel);
        }
        
        public virtual void Init()
        {
        }
        
        public virtual void Dispose()
        {
            disposables.Dispose();
        }

        public T Track<T>(T disposable) where T : IDisposable
        {
            // Returns the same instance, so Track can wrap an expression inline.
            return disposable.AddTo(disposables);
        }
    }
}
