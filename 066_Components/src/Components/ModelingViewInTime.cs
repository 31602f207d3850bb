/*
 * Abstract view handling two model types, where each update may report how long it takes.
 * UpdateView dispatches on the model's runtime type, lets the matching UpdateModel adjust a
 * duration seeded from _defaultTimeTaken, then waits that many seconds.
 */
using System;
using System.Threading.Tasks;
using UnityEngine;
using ViewComponents.Async;

namespace Components
{
    public abstract class ModelingViewInTime<T1, T2> : ModelingView
    {
        [SerializeField]
        protected float _defaultTimeTaken;

        protected abstract void UpdateModel(T1 model, ref float timeTaken);
        protected abstract void UpdateModel(T2 model, ref float timeTaken);
        
        public override async Task UpdateView(object model)
        {
            var timeTaken = _defaultTimeTaken;
            // A model matching both T1 and T2 takes the T1 branch; a null model matches neither
            // and throws.
            switch (model)
            {
                case T1 t1:
                    UpdateModel(t1, ref timeTaken);
                    break;
                case T2 t2:
                    UpdateModel(t2, ref timeTaken);
                    break;
                default:
                    throw new ArgumentException();
            }

            // Durations of 0.001 seconds or less skip the wait entirely.
            if (timeTaken > 0.001f)
                await new WaitForSeconds(timeTaken);
        }

        public override System.Collections.Generic.IEnumerable<Type> GetSupportModelTypes()
        {
            return new Type[] {typeof(T1), typeof(T2)};
        }

        /// <summary>
        /// Runs the update without waiting and returns the duration for the caller to handle.
        /// </summary>
        public float UpdateModel(T1 model)
        {
            var timeTaken = _defaultTimeTaken;
            UpdateModel(model, ref timeTaken);
            return timeTaken;
        }
        
        public float UpdateModel(T2 model)
        {
            var timeTaken = _defaultTimeTaken;
            UpdateModel(model, ref timeTaken);
            return timeTaken;
        }
    }
}
