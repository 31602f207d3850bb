/*
 * Serializable animation event that calls a chosen method on a component of the actor object at a
 * point in an animation. The method is stored as a SerializedMethodInfo and resolved lazily
 * through mi. Fire finds a component of the method's declaring type on actor and invokes it with
 * the old list, the new list and the layout. A missing actor, method or component is logged rather
 * than thrown. GetActualTime turns normalizedTime into seconds.
 */
using System;
using Components.Card;
using UnityEngine;

namespace  Components.Card
{
    [Serializable]
    public class CardsAnimEvent
    {
        public float normalizedTime;
        public bool ignoreDelay;
        public GameObject actor;
        public SerializedMethodInfo e;

        private System.Reflection.MethodInfo _mi;

        /// <summary>
        /// The getter drops the cache whenever e is null and otherwise resolves e once. The setter
        /// rebuilds e from the assigned method, or clears it, so the two fields stay in sync.
        /// </summary>
        public System.Reflection.MethodInfo mi
        {
            get
            {
                if (e == null)
                {
                    _mi = null;
                }
                else
                {
                    if (_mi == null)
                    {
                        _mi = e.MethodInfo;
                    }
                }

                return _mi;
            }
            set
            {
                _mi = value;
                if (_mi == null)
                {
                    e = null;
                }
                else
                {
                    e = new SerializedMethodInfo(_mi);
                }
            }
        }
        

        public void Fire(CardListObject cards, CardListObject newCards, ICardsLayout layout)
        {
            if (actor == null)
            {
                PrettyLog.Warn("Failed to fire event: actor is null");
                return;
            }

            if (mi == null)
            {
                PrettyLog.Warn("Failed to fire event on {0}: action is not assigned", actor.name);
                return;
            }

            Component comp = actor.GetComponent(mi.DeclaringType);
            if (comp == null)
            {
                PrettyLog.Error("Failed to fire event on {0}: Component {1} is not found", actor.name,
                    mi.DeclaringType);
                return;
            }

            try
            {
                // The target method must accept exactly these three arguments. Only exceptions
                // thrown inside it arrive wrapped in TargetInvocationException and are logged with
                // their inner exception; argument mismatches raise other exceptions that are not
                // caught here.
                mi.Invoke(comp, new object[] { cards, newCards, layout });
            }
            catch (System.Reflection.TargetInvocationException ex)
            {
                var e = ex.InnerException;
                
                PrettyLog.ErrorEasy("<color=red>Fire event exception</color> >>", e);
            }
        }

        /// <summary>
        /// Example with duration 2 and startDelay 0.5 at normalizedTime 0.5: without ignoreDelay
        /// the result is 2 × 0.5 = 1.0. With ignoreDelay it is 0.5 + (2 − 0.5) × 0.5 = 1.25.
        /// </summary>
        public float GetActualTime(float durationIncludeStartDelay, float startDelay)
        {
            if (!ignoreDelay)
            {
                return durationIncludeStartDelay * normalizedTime;
            }
            else
            {
                float t1 = (durationIncludeStartDelay - startDelay) * normalizedTime;
                return startDelay + t1;
            }
        }
    }

}
