/*
 * Holds the state and callbacks for the container of main tasks: whether it shows, the task list,
 * an optional selection, close-up and use-effect flags, and click handlers. The selection and
 * callbacks are readonly after construction, while the flags and task array stay writable.
 */
using System;
using Nornerio.CoreData.Hyperlink;

namespace Components.TopicApp.PropTaskApp
{
    [Serializable]
    public class PropTaskContainerViewModel
    {
        public bool IsShow;
        public bool IsNeedCloseupToContainer;
        public readonly PropTask SelectedPropTask;
        public bool ShowUseEffect;
        public  PropTask[] MainTasks;
        public readonly Action<PropTask> OnClickMainTask;
        public readonly Action OnClickContainer;

        public PropTaskContainerViewModel(bool isShow, PropTask[] mainTasks, Action<PropTask> onClickMainTask,
            Action onClickContainer, bool isNeedCloseupToContainer = false, PropTask selectedPropTask = null,
            bool showUseEffect = false)
        {
            IsShow = isShow;
            MainTasks = mainTasks;
            SelectedPropTask = selectedPropTask;
            OnClickMainTask = onClickMainTask;
            OnClickContainer = onClickContainer;
            IsNeedCloseupToContainer = isNeedCloseupToContainer;
            ShowUseEffect = showUseEffect;
        }

        /// <summary>
        /// Prints only the task count; a null array prints an empty count.
        /// </summary>
        public override string ToString() => $"[PropTaskContainerViewModel,{MainTasks?.Length}]";
    }
}
