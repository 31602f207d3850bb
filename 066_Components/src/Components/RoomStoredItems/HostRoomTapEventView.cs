/*
 * Wires a tappable area in the host room to a tap callback and tracks a tap lock from a progress
 * animator. Awake registers the view and subscribes to every ObservableStateMachineTrigger
 * behaviour on the progress animator. Entering any such state resets the "times" counter, and taps
 * stay locked until that state finishes one full pass. UpdateModel then binds the model's OnTap
 * action to the TapDelegate, passing the shared HostTapSetting and this object's name.
 * HostTapHandle reads tapLock and the counter that these observers maintain.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;
using Cheers;
using Components.Attributes;
using Components.Audio;
using Components.EditorExtension;
using Components.ServerEvent.View;
using Components.RoomStoredItems.InteractableHostRoom.Editor;
using UniRx;
using UniRx.Triggers;

namespace Components.RoomStoredItems
{
    [RequireComponent(typeof(ModelingViewRegHelper))]
    public class HostRoomTapEventView : ModelingViewInTime<HostRoomTapEventView.Model>
    {
        [SerializeField, ShowAs("动画参数设置")]
        HostTapSetting _setting;

        void Awake()
        {
            GetComponent<ModelingViewRegHelper>().Register();
            SetStateObserver(_setting);
        }

        void SetStateObserver(HostTapSetting setting)
        {
            // Every state carrying this behaviour gets both observers, so the reset and the lock
            // apply per state, not per layer.
            setting.progressAnimator.GetBehaviours<ObservableStateMachineTrigger>().ForEach(obSet =>
            {
                obSet.OnStateEnterAsObservable().Subscribe(onStateInfo =>
                {
                    // Resetting on entry makes the tap count restart at 0 for each new progress
                    // state, so tapTimesCondition limits count taps made within the current state
                    // only.
                    onStateInfo.Animator.SetInteger(setting.timesParamName, 0);
                });
                obSet.OnStateUpdateAsObservable().Subscribe(onStateInfo =>
                {
                    // normalizedTime counts completed loops of the state, so 0.4 locks, and 1.0 or
                    // more unlocks; a looping state keeps growing past 1 and stays unlocked.
                    var isAnimLocked = onStateInfo.StateInfo.normalizedTime < 1f;
                    setting.tapLock = isAnimLocked;
                });
            });
        }

        protected override void OnDestroy()
        {
            // Unregisters before the base teardown, mirroring the Register call in Awake.
            GetComponent<ModelingViewRegHelper>().Unregister();

            base.OnDestroy();
        }

        protected override void UpdateModel(Model model, ref float timeTaken)
        {
            // Each model update replaces the previous handler rather than adding one, so only the
            // latest model's OnTap fires.
            _setting.hostTapListener.SetTapHandler(() =>
            {
                model.OnTap(_setting, name);
            });
        }

        [ClickMe("一键测试&初始化")]
        void RunTest()
        {
            // 初始化
            InteractableHostRoomInit.InitInteractableHostRoom(_setting, gameObject);
            // 定义点击事件
            var handle = new HostTapHandle();
            // A local HostTapHandle stands in for the handle that HostRoomViewController supplies
            // at runtime.
            var model = new Model() { OnTap = handle.OnTap };
            // 测试
            UpdateModel(model);
        }
        
        [ClickMe("测试点击")]
        void RunTestClick()
        {
            var handle = new HostTapHandle();
            // Calls the handler directly without the TapDelegate, so it still honours tapLock and
            // the tap-count conditions.
            handle.OnTap(_setting, name);
        }

        [Serializable]
        public class HostTapSetting
        {
            /// <summary>
            /// Fixed names that the animator controllers must use for their int parameter, trigger,
            /// and overridden clip slot.
            /// </summary>
            public string timesParamName => "times";
            public string tapParamName => "tap";
            public string tapClipName => "TapEffectDefaultClip";

            [AllowNone, ShowAs("累计点击次数动画控制机"), Header("(点击次数int参数需命名\"times\")")]
            public Animator progressAnimator;

            [AllowNone, ShowAs("每次点击动画状态机"), Header("(每次点击trigger需命名\"tap\"，AnimatorOverrideController)")]
            public Animator tapAnimator;

            [Header("点击时随机播放下列动画之一"), ShowAs("动画片段")]
            public List<AnimationClip> clips;

            [Header("点击时随机播放下列声音、粒子特效之一（需PlayOnAwake）"), ShowAs("声音粒子")]
            public List<GameObject> tapEffects;

            [ShowAs("触碰区域"), Tooltip("添加脚本TapDelegate")]
            public TapDelegate hostTapListener;

            /// <summary>
            /// Its clip slot named by tapClipName is swapped at random before each tap trigger.
            /// </summary>
            [HideInInspector]
            public AnimatorOverrideController tapAnimOverriderCntrlr;

            /// <summary>
            /// Written only by the state-update observer; true while the current progress state has
            /// not finished its first pass.
            /// </summary>
            [NonSerialized]
            public bool tapLock;
            /// <summary>
            /// Pairs a progress state's short name hash with the largest tap count still allowed to
            /// play effects in that state.
            /// </summary>
            [Serializable]
            public struct TapConditionInfo
            {
                public int nameHash;
                public int value;
            }
            [HideInInspector]
            public List<TapConditionInfo> tapTimesCondition;
        }

        public class Model
        {
            public Action<HostTapSetting, string> OnTap;
        }

    }
}
