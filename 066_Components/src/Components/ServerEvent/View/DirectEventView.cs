/*
 * Plays a timed event banner with a sender, location, scrolling message and action buttons.
 * UpdateView records the model as the running one and shows it Times times. Each pass expands the
 * layout, fills it, waits for the message scroll or a set duration, then closes. The running model
 * field works as a cancel token: button and close clicks clear it, newer updates replace it, and
 * each later step checks it by reference before going on.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Components.Audio;
using Components.Portrait;
using Components.Prop.View;
using Components.UI;
using DG.Tweening;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using ViewComponents.Async;

namespace Components.ServerEvent.View
{
    public class DirectEventView : ModelingView<DirectEventViewModel>
    {
        [SerializeField] private FlagView vFrom;
        [SerializeField] private AvatarPortrait avatarPortrait;
        [SerializeField] private FlagView vLocation;
        [SerializeField] private FlagView vMessage;
        [SerializeField] private AutoMoveRectTransform movingMessage;
        [SerializeField] private FlagView prefabButton;
        [SerializeField] private FlagView vClose;
        [SerializeField] private float defaultSeconds;
        [SerializeField] private AudioClip audioShow;
        [SerializeField] private RectTransform layout;

        [SerializeField] private DropPropZone dropPropZone;
        
        private readonly ListView<FlagView> _buttons = new ListView<FlagView>();

        public async override Task UpdateView(DirectEventViewModel model)
        {
            if (!model.isShow)
            {
                // 不显示时走关闭
                Close(model);
                return;
            }
            
            // Only event type 0 and effect type 0 are shown by this view; any other value returns
            // without closing.
            if (model.EventType != 0)
            {
                return;
            }
            if (model.EffectType != 0)
            {
                return;
            }
            _runningModel = model;
            // Toast
            for (var i = 0 ; i < model.Times; i++)
            {
                // This is checked on each pass, so a click that closed the banner, or a newer
                // model, ends the remaining repeats.
                if (_runningModel == model)
                {
                     await ShowSingeTime(model);
                }
            }

            if (_runningModel == model)
            {
                _runningModel = null;
            }
        }

        /// <summary>
        /// The tween is kept so the next show can kill an unfinished expand; its OnKill snaps the
        /// scale back to full.
        /// </summary>
        private Tween layoutScale;
        
        private async Task UpdateLayoutWithModel(DirectEventViewModel model)
        {
            var vm = model;
            vFrom.Show(vm.From, true).SetSingleListener(() => { vm.OnClickFrom();});
            if (vm.userOfFrom != null)
            {
                // A missing user info falls back to an empty one so the portrait still shows.
                avatarPortrait.Show(vm.userOfFrom.UserInfo ?? new Nornerio.CoreData.User.UserPropInfo());
                dropPropZone.gameObject.SetActive(true);
                dropPropZone.SetUserName(vm.userOfFrom.Username);
            }
            else
            {
                avatarPortrait.Stop();
                dropPropZone.gameObject.SetActive(false);
            }

            vLocation.Show(vm.Location, true).SetSingleListener(() => { vm.OnClickLocation(); });
            vMessage.Show(vm.Message, false);
            
            // Makes one button per model button, or none when Buttons is null, and creates extra
            // buttons with CreateButton.
            _buttons.Update((v, i) =>
            {
                var button = vm.Buttons[i];
                v.Show(button.Title, false).SetSingleListener(() =>
                {
                    button.OnClick();
                    if (button.AutoCloseEventWhenClick)
                    {
                        // Clearing the running model before closing stops ShowSingeTime's timed
                        // close and the repeat loop from closing again and calling OnFinish a
                        // second time.
                        if (_runningModel == vm)
                        {
                            _runningModel = null;
                        }
                        Close(vm);
                    }
                });
            }, vm.Buttons?.Length ?? 0, CreateButton);
            
            vClose.Show(vm.Closeable, -1).SetSingleListener(() =>
            {
                vm.OnClickClose?.Invoke();
                if (_runningModel == vm)
                {
                    _runningModel = null;
                }
                Close(vm);
            });
            // 调整尺寸
            var sizeFilter = layout.GetComponent<ContentSizeFitter>();
            if (sizeFilter)
            {
                sizeFilter.SetLayoutHorizontal();
            }

            // Layout values settle only after a frame, so the rebuild waits for the end of it.
            await new WaitForEndOfFrame();
            UnityEngine.UI.LayoutRebuilder.ForceRebuildLayoutImmediate(layout);
        }

        private async Task ShowSingeTime(DirectEventViewModel model)
        {
            // 展开动画
            layoutScale?.Kill();
            // The layout starts collapsed on x so the tween below expands it over half a second.
            layout.localScale = new Vector3(0, 1, 1);
            gameObject.SetActive(true);
            await UpdateLayoutWithModel(model);

            layoutScale = layout.DOScaleX(1, 0.5f).SetEase(Ease.OutExpo).OnKill(() =>
            {
                layout.localScale = Vector3.one;
            });
            App.audioPlayer.PlayOneShot(audioShow);
        
            // 等布局稳定
            await new WaitForEndOfFrame();
            UnityEngine.UI.LayoutRebuilder.ForceRebuildLayoutImmediate(layout);
            float listSeconds = movingMessage.StartMoveX();
            // A DurationMs of 2500 gives 2.5 s. With a DurationMs of 0, a 3.2 s scroll and a 2 s
            // default give 3.2 s.
            var actualSeconds = model.DurationMs > 0 ? model.DurationMs / 1000f : Mathf.Max(listSeconds, defaultSeconds);
            await new WaitForSeconds(actualSeconds);

            if (_runningModel == model)
            {
                Close(model);
            }
        }

        private FlagView CreateButton()
        {
            // Copies are placed under the prefab's own parent, beside the template.
            return Instantiate(prefabButton, prefabButton.transform.parent);
        }

        private DirectEventViewModel _runningModel;
        
        private void Close(DirectEventViewModel model)
        {
            movingMessage.Stop();
            avatarPortrait.Stop();
            // Called on every close path, whether from the timer, a button, the close control or a
            // hidden model.
            model.OnFinish?.Invoke();
            gameObject.SetActive(false);
        }
    }
}
