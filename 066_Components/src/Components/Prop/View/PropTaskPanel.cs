/*
 * Shows a task's progress, descriptions, interaction buttons and a countdown to expiry.
 * `UpdateModel` stores the model, then either hides the sections and stops the countdown or
 * rebuilds progress, buttons and time in that order. Description and button views are destroyed
 * and re-instantiated on every update. The countdown is a looping DOTween sequence keyed on this
 * component, so killing by `this` stops it.
 */
using System;
using Common.UI;
using Components.ServerEvent;
using Components.ServerEvent.Scripts.TaskViews;
using Components.UI;
using DG.Tweening;
using Nornerio.CoreData.Hyperlink;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
using Nornerio.CoreData.Prop;

namespace Components.Prop.View
{
    public class PropTaskPanel : ModelingViewInTime<PropTaskPanel.Model>
    {
        [Serializable]
         public class Model
         {
             public TaskProgressModel taskProgressModel;
             public bool hide;

             /// <summary>
             /// 尝试创建二维码
             /// 1. 返回true，不展示对应交互物按钮（谈谈新版）
             /// 2. 返回false，正常展示按钮
             /// </summary>
             public Func<IHyperlink, string, bool> TryCreateQRCode;
         }
        [SerializeField]
        private Text progressTip;
        [SerializeField]
        private ProgressBar progressBar;
        [SerializeField]
        private RichDescriptionView richDescriptionView;
        [SerializeField]
        private Transform richDescriptionRoot;
        [SerializeField]
        private ButtonAndTipView buttonAndTipView;
        [SerializeField]
        private Transform buttonAndTipRoot;
        [SerializeField]
        private FlagView descriptionText;
        [SerializeField]
        private FlagView timeText;

        private Model _model;
        
        protected override void UpdateModel(Model model, ref float timeTaken)
        {
            // Stored before building, because `SetInteractions` reads `TryCreateQRCode` from
            // `_model`.
            _model = model;
            ShowTaskInfo(model.taskProgressModel, model.hide);
        }
        
        void ShowTaskInfo(TaskProgressModel taskProgressModel, bool hide)
        {
            if (hide || taskProgressModel is null)
            {
                progressBar.gameObject.SetActive(false);
                descriptionText.gameObject.SetActive(false);
                richDescriptionRoot.gameObject.SetActive(false);
                buttonAndTipRoot.gameObject.SetActive(false);
                // This stops the countdown that `SetTimeInfo` registers under the id `this`.
                DOTween.Kill(this);
            }
            else
            {
                // 1. 设置进度以及任务描述。
                SetProgressAndDescription(taskProgressModel);
                
                // 2. 设置交互按钮
                SetInteractions(taskProgressModel);

                // 3. 设置任务有效期
                SetTimeInfo(taskProgressModel);
            }
        }
        
        /// <summary>
        /// 设置任务描述以及进度。
        /// </summary>
        /// <param name="taskProgressModel"></param>
        private void SetProgressAndDescription(TaskProgressModel taskProgressModel)
        {
            progressTip.text = $"{taskProgressModel.Progress}/{taskProgressModel.Max}";

            if (taskProgressModel.hideProgressBar)
            {
                progressBar.gameObject.SetActive(false);
            }
            else
            {
                progressBar.gameObject.SetActive(true);
                // The percentage is truncated, so 2/3 gives 66.
                progressBar.Progress = (int)(((float)taskProgressModel.Progress / (float)taskProgressModel.Max) * 100);
            }

            descriptionText.Show(taskProgressModel.Description);

            // Old children are removed so repeated updates don't stack descriptions.
            this.richDescriptionRoot.DestroyAllChildren();
            bool richDescriptionActiveInHierarchy = false;

            if (taskProgressModel.descriptions != null)
            {
                foreach (var description in taskProgressModel.descriptions)
                {
                    var richDescription = Instantiate(richDescriptionView, richDescriptionRoot);
                    richDescriptionActiveInHierarchy = true;
                    richDescription.UpdateView(description);
                    // Each instance's 3D mask is registered only when the task provides a scroll
                    // container.
                    taskProgressModel.scrollRectContainer?.AddScrollRect3DMask(richDescription.ScrollRect3DMask);
                }
            }

            // The root is active only if at least one description was created.
            richDescriptionRoot.gameObject.SetActive(richDescriptionActiveInHierarchy);
        }
        
        /// <summary>
        /// 设置交互按钮
        /// </summary>
        /// <param name="taskProgressModel"></param>
        void SetInteractions(TaskProgressModel taskProgressModel)
        {
            this.buttonAndTipRoot.DestroyAllChildren();
            bool buttonAndTipActiveInHierarchy = false;

            if (taskProgressModel.interaction?.Buttons != null)
            {
                foreach (var button in taskProgressModel.interaction.Buttons)
                {
                    // 判断是否为二维码类型
                    if (_model.TryCreateQRCode.Invoke(button.OnClick, button.Description))
                    {
                        continue;
                    }
                
                    var buttonAndTip = Instantiate(buttonAndTipView, buttonAndTipRoot);
                    buttonAndTipActiveInHierarchy = true;
                    taskProgressModel.scrollRectContainer?.AddScrollRect3DMask(buttonAndTip.ScrollRect3DMask);
                    buttonAndTip.UpdateView(TaskProgressView.BuildButtonAndTipViewModel(button, taskProgressModel.Title));
                }
            }

            // The root is active only if at least one button view was created.
            buttonAndTipRoot.gameObject.SetActive(buttonAndTipActiveInHierarchy);
        }

        private void SetTimeInfo(TaskProgressModel taskProgressModel)
        {
            // Remaining whole seconds are computed once from server time; for example, 90500 ms
            // gives 90.
            long remainTime = (taskProgressModel.ExpiredTimeStampMs - App.database.NowMsInPropSvr) / 1000;
            // Killing first ensures a single countdown per panel.
            DOTween.Kill(this);
            DOTween.Sequence()
                .SetId(this)
                .AppendCallback(() =>
                {
                    // The callback runs immediately, then waits 1 second, looping forever (-1). It
                    // decrements the captured count rather than re-reading server time.
                    if (remainTime > 0)
                    {
                        timeText.Show("有效期：" + TimeSpanConvert2Str(TimeSpan.FromSeconds(remainTime)));
                    }
                    else
                    {
                        timeText.Show("有效期：已过期");
                        DOTween.Kill(timeText);
                    }
                    remainTime--;
                })
                .AppendInterval(1f)
                .SetLoops(-1);
        }

        /// <summary>
        /// Reused across calls to avoid allocating a builder each second.
        /// </summary>
        private System.Text.StringBuilder _sb = new System.Text.StringBuilder();
        
        /// <summary>
        /// A time with days gives "X天HH时MM分"; hours without days gives "HH时MM分SS秒"; otherwise
        /// "MM分SS秒". For example, 3725 s gives "01时02分05秒" and 65 s gives "01分05秒".
        /// </summary>
        string TimeSpanConvert2Str(TimeSpan timeSpan)
        {
            //以过去时间表示 X天XX时XX分
            _sb.Clear();
            if (timeSpan.Days > 0)
            {
                _sb.Append($"{timeSpan.Days}天");
            }

            if (timeSpan.Days > 0 || timeSpan.Hours > 0)
            {
                _sb.Append($"{timeSpan.Hours:D2}时");
            }

            _sb.Append($"{timeSpan.Minutes:D2}分");

            if (timeSpan.Days == 0)
            {
                _sb.Append($"{timeSpan.Seconds:D2}秒");
            }

            return _sb.ToString();
        }
    }
}
