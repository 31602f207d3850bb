/*
 * Task list popup driven by a model. A hidden model only plays the out animation. A shown model
 * runs OnShow, binds the close button, sizes the window by task count, fills a list of progress
 * views cloned from a template and plays the in animation. The "more tasks" button appears only
 * after IsShowMoreTask completes. The scroll container's 3D masks are refreshed after the list is
 * filled, when the in animation's tween completes, and on enable.
 */
using DG.Tweening;
using System;
using System.Threading.Tasks;
using Components.UI;
using Components.UIAnimation;
using UnityEngine;
using UnityEngine.UI;

namespace Components.ServerEvent
{
    public class TaskListWindow : ModelingViewInTime<TaskListWindow.Model>
    {
        [Serializable]
        public class Model
        {
            public bool isShow;
            public Func<Task<bool>> IsShowMoreTask = null; //是否显示查看更多
            public System.Collections.Generic.List<TaskProgressModel> taskModels;
            public Action OnShow;
            public Action OnClose;
            public Action OnClickMoreTask;
        }

        [SerializeField] FlagView _closeBtn; //关闭按钮
        [SerializeField] TaskProgressView _TaskrogressViewPrefab;
        [SerializeField] ScrollRect _scrollRect;
        [SerializeField] ScrollRectContainer _scrollRectContainer;
        [SerializeField] float[] _windowHeights;
        [SerializeField] private Transform detailPanelAnchor;
        [SerializeField] private UIAnimationInOutPlaylist uiAnim;
        [SerializeField] FlagView _moreTaskBtn;//查看更多的按钮

        ListView<TaskProgressView> listView = new ListView<TaskProgressView>();

        void Awake()
        {
            // The prefab is a disabled template under the list's parent; CreateProgressTaskView
            // places clones beside it and activates them.
            _TaskrogressViewPrefab.gameObject.SetActive(false);
        }

        protected override void UpdateModel(Model model, ref float timeTaken)
        {
            if (!model.isShow)
            {
                uiAnim.PlayOut();
                return;
            }
            // A shown model must set OnShow, OnClose and IsShowMoreTask, because all three are
            // called directly.
            model.OnShow();

            _closeBtn.SetSingleListener(() =>
            {
                model.OnClose();
            });

            SetWindowHeight(model.taskModels.Count);
            SetMoreTaskBtn(model);

            listView.Update(
                (TaskProgressView view, int i) =>
                {
                    var taskModel = model.taskModels[i];
                    view.name = taskModel.Title;
                    taskModel.scrollRectContainer = _scrollRectContainer;
                    taskModel.detailAnchor = detailPanelAnchor;
                    view.UpdateView(taskModel);
                },
                model.taskModels.Count,
                CreateProgressTaskView);
            _scrollRectContainer.Update3DMasks();
            uiAnim.PlayIn().tween.OnComplete(() => { _scrollRectContainer.Update3DMasks(); });
        }

        private async void SetMoreTaskBtn(Model model)
        {
            // Hidden first, so the previous model's button does not stay visible while the new
            // check is pending.
            _moreTaskBtn.Show(false);
            var isShow = await model.IsShowMoreTask();
            _moreTaskBtn.Show(isShow).SetSingleListener(() =>
            {
                model.OnClickMoreTask?.Invoke();
            });
        }

        private void OnEnable()
        {
            _scrollRectContainer.Update3DMasks();
        }

        void SetWindowHeight(int itemCount)
        {
            // Clamps the count into 1..length. With three heights, 0 or 1 items take the first
            // height, 2 the second and 7 the last. The array must hold at least one height.
            var sizeIndex = Math.Max(1, Math.Min(itemCount, _windowHeights.Length));
            var rect = this.transform as RectTransform;
            rect.sizeDelta = new Vector2(rect.sizeDelta.x, _windowHeights[sizeIndex - 1]);
        }

        void Close() => gameObject.SetActive(false);

        TaskProgressView CreateProgressTaskView()
        {
            var view = Instantiate<TaskProgressView>(_TaskrogressViewPrefab, _TaskrogressViewPrefab.transform.parent,
                false);
            view.gameObject.SetActive(true);
            return view;
        }
    }
}
