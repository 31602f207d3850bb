/*
 * Extension helpers that tie disposables to a ModelingViewController's lifetime through Track.
 */
using System;
using System.Collections.Generic;
using UniRx;

namespace Components
{
    public static class ModelingViewControllerExtensions
    {
        public static T AddTo<T>(this T disposable, ModelingViewController controller) where T : IDisposable
        {
            return controller.Track(disposable);
        }

        public static void AddTo(this IEnumerable<IDisposable> disposables, ModelingViewController controller)
        {
            // The whole sequence is tracked as one composite and disposed together.
            controller.Track(new CompositeDisposable(disposables));
        }
        
    }
}
