/*
 * Renders the network diagnosis panel from a Model: its visibility, three buttons and a list of
 * task rows. UpdateView does all its work synchronously and returns a completed task. Task rows
 * are kept in step with the model by reusing existing child views by position.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Components.UI;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static Components.NetworkDiagnosis.NetworkDiagnoseView.Model.Task;

namespace Components.NetworkDiagnosis
{
    public class NetworkDiagnoseView : ModelingView<NetworkDiagnoseView.Model>
    {
        [SerializeField] private FlagView btnReport;
        [SerializeField] private FlagView btnCancel;
        [SerializeField] private FlagView btnReRun;
        [SerializeField] private Transform contentRoot;
        [SerializeField] private DiagnoseTaskView taskPrefab;

        public class Model
        {
            public class Task
            {
                public enum Status
                {
                    Running,
                    Succeed,
                    Failed,
                    Finished
                }

                public string id;
                public Status status;
                public string content;
            }

            public bool Show;
            public List<Task> Tasks;
            public Action OnClickReport;
            public Action OnClickClose;
            public Action OnClickReRun;
        }

        public override Task UpdateView(Model model)
        {
            gameObject.SetActive(model.Show);
            // When the panel is hidden nothing else is refreshed, so the buttons and rows keep
            // their previous state until it is shown again.
            if (!model.Show) return Task.CompletedTask;

            SetBtnInteraction(btnCancel, model.OnClickClose);
            SetBtnInteraction(btnReport, model.OnClickReport);
            SetBtnInteraction(btnReRun, model.OnClickReRun);
            SyncTaskViews(model.Tasks, contentRoot, taskPrefab);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Children are matched to tasks by index: the first min(children, tasks) are shown again
        /// with new data, missing ones are instantiated from the prefab, and surplus ones are
        /// deactivated rather than destroyed. For example, 5 children and 3 tasks refresh 3 and
        /// hide 2, while 2 children and 4 tasks refresh 2 and create 2. Every child of parent must
        /// carry a DiagnoseTaskView.
        /// </summary>
        private void SyncTaskViews(List<Model.Task> tasks, Transform parent, DiagnoseTaskView prefab)
        {
            var childCount = parent.childCount;
            var len = tasks.Count;
            var minCount = Mathf.Min(childCount, len);
            for (var i = 0; i < minCount; i++)
            {
                var task = tasks[i];
                var tv = parent.GetChild(i).GetComponent<DiagnoseTaskView>();
                tv.Show(task);
            }

            for (var i = minCount; i < len; i++)
            {
                var view = Instantiate(prefab, parent);
                view.Show(tasks[i]);
            }

            for (var i = minCount; i < childCount; i++)
            {
                parent.GetChild(i).gameObject.SetActive(false);
            }
        }

        private void SetBtnInteraction(FlagView btn, Action onClick)
        {
            // A null action hides the button instead of leaving it clickable.
            if (onClick == null)
            {
                btn.Show(false, -1);
            }
            else
            {
                btn.Show(true, -1).SetSingleListener(onClick.ToUnityAction());
            }
        }
    }
}
