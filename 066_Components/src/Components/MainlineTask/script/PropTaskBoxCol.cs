/*
 * One column of the task box. Init sizes a slot array and stores the prefab, and must be called
 * before RefreshTaskView. RefreshTaskView creates each row's task view on first use under this
 * column's transform, reuses it afterwards, and updates the row's seed flag, title and task-status
 * marker.
 */
using System;
using Components.ExceptionUtils;
using Components.TopicApp.PropTaskApp;
using Components.UI;
using UnityEngine;

namespace Components.MainlineTask.script
{
    public class PropTaskBoxCol : MonoBehaviour
    {
        [SerializeField] private FlagView[] vSaleFlags;
        [SerializeField] private FlagView[] vNames;
        [SerializeField] private GameObject[] vTaskStatus;

        PropTaskView[] _taskViews;
        PropTaskView _taskPrefab;
        public Transform BoxColRoot => transform;

        /// <summary>
        /// maxCount fixes how many rows the column can hold; the serialized flag, name and status
        /// arrays are indexed by the same row index, so each needs at least that many entries.
        /// </summary>
        public void Init(int maxCount, PropTaskView taskPrefab) {
            _taskViews = new PropTaskView[maxCount];
            _taskPrefab = taskPrefab;
        }

        public PropTaskView RefreshTaskView(int rowIdx, global::Components.TopicApp.PropTaskApp.PropTask task, Action<PropTaskView> onClick) {
            PropTaskView taskView = _taskViews[rowIdx];
            if (taskView == null) {
                taskView = Instantiate(_taskPrefab, BoxColRoot);
                _taskViews[rowIdx] = taskView;
            }
            ExceptionHelper.SafeInvoke(() => {
                taskView.Refresh(task, onClick);
            });
            // A null task row hides the seed flag, passes a null title and deactivates the status
            // marker, which leaves the row blank.
            vSaleFlags[rowIdx].Show(task != null && task.GetStatus() == PropTask.Status.Seed);
            vNames[rowIdx].Show(task?.GetTitle());
            vTaskStatus[rowIdx].SetActive(task?.GetStatus() == PropTask.Status.Task);

            return taskView;
        }
    }
}
