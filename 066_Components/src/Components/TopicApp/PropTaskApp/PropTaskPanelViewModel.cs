/*
 * Holds what a detail panel for one PropTask needs: the task, its current reward seeds, a stream
 * of rewards that arrive later, and callbacks. The constructor wires only the action callback that
 * matches the task's stage: buy for a seed, use for a prop, continue for a task. The other two
 * stay null.
 */
using System;
using Nornerio.CoreData.Prop;
using UniRx;

namespace Components.TopicApp.PropTaskApp
{
    [Serializable]
    public class PropTaskPanelViewModel
    {
        /// <summary>
        /// The panel is visible exactly when a task is set; a null task gives a hidden panel with
        /// no stage callback.
        /// </summary>
        public bool IsShow => PropTask != null;
        public PropTask PropTask;
        public PropertySeed[] CurrentRewardSeeds;
        public IObservable<PropertySeed[]> DelayRewardSeeds;
        public Action<PropTask> OnBuy;
        public Action<PropTask> OnUse;
        public Action<PropTask> OnContinue;
        public Action<PropTask> OnClose;
        public Action<PropTask> OnLast;
        public Action<PropTask> OnNext;

        public PropTaskPanelViewModel(PropTask propTask, PropertySeed[] currentRewardSeeds = null,
            IObservable<PropertySeed[]> delayRewardSeeds = null, Action<PropTask> onClose = null,
            Action<PropTask> onLast = null, Action<PropTask> onNext = null, Action<PropTask> onBuy = null,
            Action<PropTask> onUse = null, Action<PropTask> onContinue = null)
        {
            PropTask = propTask;
            CurrentRewardSeeds = currentRewardSeeds;
            DelayRewardSeeds = delayRewardSeeds;
            OnClose = onClose;
            OnLast = onLast;
            OnNext = onNext;

            if (propTask != null)
            {
                switch (propTask.GetStatus())
                {
                    case PropTask.Status.Seed:
                        OnBuy = onBuy;
                        break;
                    case PropTask.Status.Prop:
                        OnUse = onUse;
                        break;
                    case PropTask.Status.Task:
                        OnContinue = onContinue;
                        break;
                    // GetStatus returns only the three handled stages, and itself throws when the
                    // task holds nothing.
                    default: throw new ArgumentOutOfRangeException();
                }
            }
        }
    }
}
