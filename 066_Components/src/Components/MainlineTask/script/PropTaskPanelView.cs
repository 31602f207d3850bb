/*
 * Fills a prop-task panel from a model. Each instance shows only when the task's view type matches
 * its supportType, so a Basic panel and a TaskWithTarget panel can take the same model and only
 * the matching one appears. UpdateView first kills tweens tagged with this view, which is the
 * repeating countdown. It hides or shows the panel and plays the show sound only on a
 * hidden-to-visible change. It wires each button only when its callback exists, then fills the
 * title, description, seed price, progress, rewards and countdown tip. RefreshInteractTipText
 * returns the time left; when that is positive, SetInteractTip keeps refreshing the tip every
 * second until the next UpdateView kills it.
 */
using System.Linq;
using Common.UI;
using Components.Audio;
using Components.Prop;
using Components.Prop.View;
using Components.ServerEvent;
using Components.TopicApp.PropTaskApp;
using Components.UI;
using DG.Tweening;
using Nornerio.CoreData.Prop;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Components.MainlineTask.script
{
    public class PropTaskPanelView : ModelingView<PropTaskPanelViewModel>
    {
        public enum ViewType { Basic, TaskWithTarget}

        [SerializeField] private ViewType supportType;
        
        [SerializeField] private AudioClip audioShow;
        [SerializeField] private AudioClip audioClick;

        [SerializeField] private FlagView vTitle;
        [SerializeField] private FlagView vDescription;
        [SerializeField] private FlagView vLast;
        [SerializeField] private FlagView vNext;
        [SerializeField] private FlagView vClose;
        [SerializeField] private FlagView vBuy;
        [SerializeField] private FlagView vUse;
        [SerializeField] private FlagView vContinue;
        [SerializeField] private ProgressBar taskProgressBar;
        [SerializeField] private Text taskProgressTip;
        [SerializeField] private FlagView vInteractTip;
        [SerializeField] private SeedPriceDetailView vSeedPrice;
        
        [SerializeField] private TaskRewardsView taskRewardsView;

        /// <summary>
        /// TaskWithTarget needs Task status and at least two game destinations; a null task makes
        /// the first test false, so it yields Basic.
        /// </summary>
        private ViewType GetViewType(PropTask propTask)
        {
            if (propTask?.GetStatus() == PropTask.Status.Task &&
                propTask.GetGameDestinations().Count() >= 2)
            {
                return ViewType.TaskWithTarget;
            }
            
            return ViewType.Basic;
        }
        
        public override System.Threading.Tasks.Task UpdateView(PropTaskPanelViewModel model)
        {
            // Removes the one-second countdown loop created by SetInteractTip, found by its
            // SetId(this), without running completion callbacks.
            DOTween.Kill(this, false);
            
            if (!model.IsShow || GetViewType(model.PropTask) != supportType)
            {
                gameObject.SetActive(false);
                
                return System.Threading.Tasks.Task.CompletedTask;
            }

            // Checked before activation, so updating an already visible panel stays silent.
            if (!gameObject.activeSelf)
            {
                App.audioPlayer.PlayOneShot(audioShow, AudioSourceType.Sound);
            }
            
            gameObject.SetActive(true);
            // Each button is visible only when the model has a callback; the handler captures this
            // model, so clicks pass its PropTask to its callback.
            vClose.Show(model.OnClose != null).SetSingleListener(() =>
            {
                PlayClickEffect();
                model.OnClose(model.PropTask);
            });
            vLast.Show(model.OnLast != null).SetSingleListener(() =>
            {
                PlayClickEffect();
                model.OnLast(model.PropTask);
            });
            vNext.Show(model.OnNext != null).SetSingleListener(() =>
            {
                PlayClickEffect();
                model.OnNext(model.PropTask);
            });
            vBuy.Show(model.OnBuy != null).SetSingleListener(() =>
            {
                PlayClickEffect();
                model.OnBuy(model.PropTask);
            });
            vUse.Show(model.OnUse != null).SetSingleListener(() =>
            {
                PlayClickEffect();
                model.OnUse(model.PropTask);
            });
            vContinue.Show(model.OnContinue != null).SetSingleListener(() =>
            {
                PlayClickEffect();
                model.OnContinue(model.PropTask);
            });
                
                
            var task = model.PropTask;
            vTitle.Show(task.GetTitle());
            vDescription.Show(task.GetDescription());
            // Seed pricing is shown only for Seed status; the other statuses pass null.
            vSeedPrice.ShowPriceDetail(task.GetStatus() == PropTask.Status.Seed ? task.Seed : null);
            SetProgressBar(task);
            SetRewardsView(model);
            SetInteractTip(task);
            
            return System.Threading.Tasks.Task.CompletedTask;
        } 
        
        private void PlayClickEffect()
        {
            App.audioPlayer.PlayOneShot(audioClick, AudioSourceType.Sound);
        }

        private void SetRewardsView(PropTaskPanelViewModel model)
        {
            // Each reward seed is shown with quantity 1; the current list shows at once, and each
            // later DelayRewardSeeds value replaces it.
            taskRewardsView.UpdateModel(model.CurrentRewardSeeds.Select(seed => new PropItem(seed, 1)).Cast<IPropViewItem>());
            model.DelayRewardSeeds?.Subscribe(seeds =>
            {
                taskRewardsView.UpdateModel(seeds.Select(seed => new PropItem(seed, 1)).Cast<IPropViewItem>());
            }, exception =>
            {
                // Errors from the delayed rewards stream are logged, not rethrown, so the panel
                // keeps its current rewards.
                DebugWrapper.LogException(exception);
            });
        }

        private void SetProgressBar(PropTask propTask)
        {
            var progress = propTask.TaskProgress;
            
            // The zero-target check guards the division below; a task with no target shows no bar.
            if (propTask.GetStatus() == PropTask.Status.Task &&
                progress.taskTarget != 0)
            {
                taskProgressBar.gameObject.SetActive(true);
                taskProgressTip.text = $"{progress.taskFinished}/{progress.taskTarget}";
                // Multiplying before dividing yields a percentage; for example, 3 done of 8 gives
                // 300 / 8.
                taskProgressBar.Progress = 100 * progress.taskFinished / progress.taskTarget;
            }
            else
            {
                taskProgressBar.gameObject.SetActive(false);
            }
        }

        private void SetInteractTip(PropTask task)
        {
            if (RefreshInteractTipText(task) > 0)
            {
                // The loop runs forever with a one-second interval and stops only when the next
                // UpdateView kills tweens with this id; after the deadline it keeps rewriting the
                // expired text.
                DOTween.Sequence().SetId(this).AppendInterval(1)
                    .AppendCallback(() =>
                    {
                        RefreshInteractTipText(task);
                    }).SetLoops(-1);
            }
        }

        /// <summary>
        /// Returns the time left for Task status and -1 for Seed and Prop, which also leave the tip
        /// null.
        /// </summary>
        private long RefreshInteractTipText(PropTask task)
        {
            var remainDuration = -1L;
            string tip = null;
            
            switch (task.GetStatus())
            {
                case PropTask.Status.Seed:
                    break;
                case PropTask.Status.Prop:
                    break;
                case PropTask.Status.Task:
                    // Difference between the task's expiry timestamp and the current prop-server
                    // time from the database.
                    remainDuration = task.TaskProgress.taskExpiredTimeStamp - App.database.NowMsInPropSvr;

                    if (remainDuration > 0)
                    {
                        tip = $"距离结束：{remainDuration.ToTimeString(2)}";
                    }
                    else if (task.TaskProgress.taskTarget == 0)
                    {
                        tip = string.Empty;
                    }
                    else
                    {
                        tip = "已过期";
                    }
                    break;
                // Any status outside these three throws, so a new status must be added here.
                default: throw new System.ArgumentOutOfRangeException();
            }
            
            vInteractTip.Show(tip);
            
            return remainDuration;
        }
    }
}
