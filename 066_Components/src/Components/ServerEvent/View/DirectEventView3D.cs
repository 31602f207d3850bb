/*
 * Shows a timed 3D event popup for models whose event and effect types this component accepts, and
 * can play show and hide states on an Animator. UpdateView filters the model and cancels any popup
 * still running. It then resolves two delegates from the serialized initer objects, passes them to
 * IniterExtraInit, initializes both with the model and Close, and waits out the display. Close and
 * any later UpdateView share one CancellationTokenSource, so either ends the current wait early.
 * AnimatorExtension polls the animator's base layer every 50 ms until a state is entered or left,
 * a timeout passes, or a token is cancelled.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Components.Prop;
using ViewComponents.Async;
using ViewComponents.Runtime.Script.Ext;
using UnityEngine;
using Object = UnityEngine.Object;
using Components.Attributes;
using Components.EditorExtension;
using Nornerio.CoreData.Events;
using Nornerio.CoreData.Events.Extends;

namespace Components.ServerEvent.View
{
    /// <summary>
    /// 事件飘窗
    /// MVC之View[3D]
    /// </summary>
    public class DirectEventView3D : ModelingView<DirectEventViewModel>, ISerializationCallbackReceiver
    {
        /// <summary>
        /// Only models whose EventType is listed here are shown; an empty array rejects every
        /// model.
        /// </summary>
        [SerializeField]
        private ServerEventType[] supportEventTypes;
        [SerializeField]
        private EffectType[] supportEffectTypes;
        /// <summary>
        /// When non-empty, a DeskTipEventView.Model of type DeskCharacter is shown only if its
        /// character's interaction is listed, and a missing character counts as Default; when empty
        /// or null, no such filter applies.
        /// </summary>
        [SerializeField]
        private ServerEventCharacter.CharacterInteraction[] characterInteractions;
        #region 动画配置
        [Header("动画配置")]
        [SerializeField, AllowNone(), ShowAs("使用动画机")] private Animator animator;
        /// <summary>
        /// Names of Animator states; OnAfterDeserialize hashes them into stateShow and stateHide,
        /// which Animator.Play and the wait helpers compare with the current short name hash.
        /// </summary>
        [SerializeField, ShowAs("状态：显示")] private string stateNameShow;
        [SerializeField, ShowAs("状态：隐藏")] private string stateNameHide;
        #endregion
        #region 配件配置
        [Header("组件配置")]
        [SerializeField, ShowAs("视图初始化")]Object viewIniter;
        [SerializeField, ShowAs("交互功能初始化")]Object actionIniter;
        #endregion
        private int stateShow;
        private int stateHide;
        public delegate void IniterExtension(IDirectEventViewDelegate action, IDirectEventViewDelegate view);

        /// <summary>
        /// Token of the popup currently showing; each new show replaces it, and Close or the next
        /// UpdateView cancels it.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;

        /// <summary>
        /// Called on each show with the two resolved delegates before their InitView runs, so extra
        /// setup can be added.
        /// </summary>
        public IniterExtension IniterExtraInit;
        /// <summary>
        /// 显示视图
        /// </summary>
        public override async Task UpdateView(DirectEventViewModel model)
        {
            // A model passes when both its types are supported and it is not a desk-character tip
            // whose interaction is filtered out; a rejected model leaves any current popup
            // untouched.
            if (supportEventTypes.Contains(model.EventType) 
                && supportEffectTypes.Contains(model.EffectType)
                && !(model is DeskTipEventView.Model deskTipEventModel 
                     && deskTipEventModel.EventType == ServerEventType.DeskCharacter 
                     && !characterInteractions.IsNullOrEmpty() 
                     && !characterInteractions.Contains(deskTipEventModel.Character?.Interaction ?? ServerEventCharacter.CharacterInteraction.Default))
            )
            {
                // Ends any popup still waiting so its own UpdateView resumes and finishes; with
                // isShow false this is all that happens, hiding the current popup without showing
                // another.
                _cancellationTokenSource?.Cancel();
                if (model.isShow)
                {
                    model.OnShow?.Invoke();
                    // Kept in a local so the check after the wait can tell whether a later call
                    // replaced the field.
                    var cancellationTokenSource = new CancellationTokenSource();
                    _cancellationTokenSource = cancellationTokenSource;
                    IDirectEventViewDelegate action = actionIniter.ParseComponent<IDirectEventViewDelegate>();
                    IDirectEventViewDelegate view = viewIniter.ParseComponent<IDirectEventViewDelegate>();
                    IniterExtraInit?.Invoke(action, view);
                    action?.InitView(model, Close);
                    view?.InitView(model, Close);
                    if (animator != null)
                    {
                        await ShowWithAnim(model, _cancellationTokenSource.Token);
                    }
                    else
                    {
                        await Show(model, _cancellationTokenSource.Token);
                    }

                    // Runs after a normal end and after a cancellation alike, because the waits
                    // end on cancellation. The delegates are destroyed only when no newer popup has taken over.
                    model.OnFinish?.Invoke();
                    if (_cancellationTokenSource == cancellationTokenSource)
                    {
                        action?.DestroyView();
                        view?.DestroyView();
                    }
                    action = null;
                    view = null;
                }
            }
        }

        private void Close()
        {
            _cancellationTokenSource?.Cancel();
        }

        private async Task ShowWithAnim(DirectEventViewModel model, CancellationToken cancellationToken)
        {
            // Plays the show state, waits up to 1 s for it to start, then waits for it to end
            // within its length plus 1 s; if it never starts, the returned info is default and its
            // length counts as zero.
            animator.Play(stateShow);
            var state = await animator.WaitIntoState(stateShow, 1000, cancellationToken);
            await animator.WaitOutState(stateShow, (int)(state.length * state.speed * 1000 + 1000), cancellationToken);
            // Remaining display time is the duration minus the clip time: DurationMs 3000 with a 1
            // s clip at speed 1 waits 2 s more, and a clip longer than the duration waits 0.
            await new InterruptibleWaitForSeconds(Mathf.Max(model.DurationMs * 0.001f - state.length * state.speed, 0.0f),cancellationToken);
            animator.Play(stateHide);
            // The hide phase takes no token, so it plays to the end even after Close.
            state =await animator.WaitIntoState(stateHide, 1000, default);
            await new WaitForSeconds(state.length * state.speed);
        }

        private async Task Show(DirectEventViewModel model, CancellationToken cancellationToken)
        {
            // Waits DurationMs as seconds, e.g. 2500 ms becomes 2.5 s, and ends early on
            // cancellation.
            await new InterruptibleWaitForSeconds(model.DurationMs * 0.001f, cancellationToken);
        }

        public void OnBeforeSerialize()
        {
        }

        public void OnAfterDeserialize()
        {
            // Computed here, after Unity has filled the names, so the hashes are ready before any
            // show.
            stateShow = Animator.StringToHash(stateNameShow);
            stateHide = Animator.StringToHash(stateNameHide);
        }
    }

    internal static class AnimatorExtension
    {
        /// <summary>
        /// Waits while the current state differs from state and stops early once the token is
        /// cancelled.
        /// </summary>
        public static Task<AnimatorStateInfo> WaitIntoState(this Animator animator, int state, int timeoutMs, CancellationToken cancellationToken)
        {
            return WaitStateByFunc(animator, state, timeoutMs, (s1, s2) =>
            {
                return !cancellationToken.IsCancellationRequested && s1 != s2;
            });
        }

        /// <summary>
        /// Waits while the current state is still state, that is, until it is left.
        /// </summary>
        public static Task<AnimatorStateInfo> WaitOutState(this Animator animator, int state, int timeoutMs,CancellationToken cancellationToken)
        {
            return WaitStateByFunc(animator, state, timeoutMs, (s1, s2) =>
            {
                return !cancellationToken.IsCancellationRequested && s1 == s2;
            });
        }
    
        /// <summary>
        /// Checks layer 0 every 50 ms while func holds; with timeoutMs 1000 it gives up after 21
        /// waits (1050 ms) and returns default info, otherwise it returns the info at the moment
        /// func turned false.
        /// </summary>
        private static async Task<AnimatorStateInfo> WaitStateByFunc(Animator animator, int state, int timeoutMs, Func<int,int,bool> func)
        {
            int usingTime = 0;
            const int step = 50;
            while (func(animator.GetCurrentAnimatorStateInfo(0).shortNameHash, state))
            {
                await Task.Delay(step);
                usingTime += step;
                if (usingTime > timeoutMs)
                {
                    return default;
                }
            }
            return animator.GetCurrentAnimatorStateInfo(0);
        }
    }
}
