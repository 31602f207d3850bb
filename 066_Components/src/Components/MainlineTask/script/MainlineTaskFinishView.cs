/*
 * Plays an end-of-task timeline. It sets the tip text, spawns the task's prop under the attach
 * root, binds the timeline's camera track to the main camera's CinemachineBrain, plays from time
 * zero, waits until the director reports Paused and then destroys the prop. UpdateView stores the
 * model and either starts this playback or, when Terminal arrives while the timeline is still
 * playing, jumps straight to the last frame. The public fireworks, gesture and skip callbacks read
 * the stored model, so UpdateView must run before any of them.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Cinemachine;
using Components.Avatar;
using Components.Cam;
using Components.EditorExtension;
using Components.Prop;
using Nornerio.CoreData.Prop;
using UnityEngine;
using UnityEngine.Playables;
using ViewComponents.Async;
using ViewComponents.Runtime.Script.Ext;

namespace Components.MainlineTask.script
{
    public class MainlineTaskFinishView : ModelingView<MainlineTaskFinishView.Model>
    {
        public class Model
        {
            public Property TaskProp;
            public string FinishTips;
            public Action<bool> playFireworksDelegate;
            public Action<AvatarAnimMix> playAvatarGestureDelegate;
            // <summary> 快速渲染场景（跳过动画） </summary>
            public Action onSkipCallback;

            /// <summary> 终点（用于快速渲染场景，当为true时会立即跳过动画） </summary>
            public bool Terminal;
        }


        /// <summary>
        /// The director's playableAsset must have an output whose streamName equals
        /// cameraTrackName, or the camera binding below gets no track.
        /// </summary>
        [SerializeField] private PlayableDirector timelineDirector;
        [SerializeField] private string cameraTrackName="Camera";
        [SerializeField] private AvatarAnimMixConfig _animMixConfig;
        [SerializeField] private TextMesh _txtTips;
        [SerializeField, ShowAs("道具外观配置表")] private PropAndRewardObjectConfig _propConfig;
        [SerializeField] private Transform _propAttachRoot;

        private Model _model;

        /// <summary>
        /// Returns the source object of the first timeline output whose stream name matches; the
        /// caller casts it with `as`, so a non-track object becomes null.
        /// </summary>
        UnityEngine.Object FindBindingTarget(string name)
        {
            return timelineDirector.playableAsset.outputs.FirstOrDefault((i) => i.streamName == name).sourceObject;

        }

        /// <summary>
        /// The task only completes once the director leaves playback in the Paused state, so a
        /// caller awaiting UpdateView waits for the whole animation.
        /// </summary>
        async Task PlayFinishAnim()
        {
            // 设置tips
            _txtTips.text = _model.FinishTips;
            // 设置模型
            var propObj = _propConfig.CreateProp(_model.TaskProp, _propAttachRoot);
            // Binding the camera track to the live CinemachineBrain lets the timeline drive the
            // main camera rather than a camera of its own.
            CinemachineTrack cameraTrack =FindBindingTarget(cameraTrackName) as CinemachineTrack;
            timelineDirector.SetGenericBinding(cameraTrack, CameraManager.main.GetComponent<CinemachineBrain>());
            // 开始播放
            timelineDirector.time = 0;
            // Time is reset to zero just before Play so a repeated finish replays from the start
            // instead of resuming where the last run stopped.
            timelineDirector.Play();
            // 等待结束
            await new WaitForValue<PlayState>(() => timelineDirector.state, PlayState.Paused);
            // 清理资源
            Destroy(propObj.gameObject);
        }

        /// <summary>
        /// 打开关闭烟花表演
        /// </summary>
        /// <param name="play"></param>
        public void OnFireworks(bool play)
        {
            // The delegate is invoked without a null check, so the model must supply it whenever
            // the timeline can reach this callback.
            _model.playFireworksDelegate(play);
        }

        public void OnAvatarGesture() {
            // A new AvatarAnimMix is built from the config on each call and handed to the model's
            // delegate.
            _model.playAvatarGestureDelegate(_animMixConfig.Build());
        }

        public void OnClickSkip() {
            // The timeline is pushed to its end before the skip callback runs, so the callback
            // sees the scene in its final state.
            FastStopTimeline();
            _model.onSkipCallback?.Invoke();
        }

        private void FastStopTimeline() {
            // Moving time to the full duration and evaluating once shows the end state without
            // waiting for playback to get there.
            timelineDirector.time = timelineDirector.duration;
            timelineDirector.Evaluate(); // 渲染时间轴的最后一帧
        }

        /// <summary>
        /// Terminal only skips when the director is currently Playing. For example, Terminal true
        /// with state Paused still falls through and plays the full animation. On the skip path the
        /// completed task is returned at once, while an earlier PlayFinishAnim call keeps awaiting
        /// the Paused state.
        /// </summary>
        public override Task UpdateView(Model model)
        {
            _model = model;
            // 如果是跳过动画直接快速渲染场景跳过动画
            if (model.Terminal && timelineDirector.state == PlayState.Playing) {
                FastStopTimeline();
                return Task.CompletedTask;
            }
            return PlayFinishAnim();
        }
    }
}
