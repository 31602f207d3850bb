/*
 * Plays the hurry-up gesture for the urging seat. UpdateModel first filters messages: trash-talk
 * ones must pass CouldKnockDesk, and other ones from the bottom seat are dropped unless
 * selfAutoPlay is set. Next, unless the bottom seat is urged and enabledCameraAnimOnUrgedSelf is
 * off, it requires the urger's slope camera and disposes it after lookTime seconds. Finally it
 * plays the Hurry gesture and, given a sound delegate, fires it soundDelaySec after the sequence
 * starts.
 */
using Components.Avatar;
using Components.Cam;
using GameBase;
using UnityEngine;
using DebugWrapper = global::DebugWrapper;
using AvatarGesture = Nornerio.CoreData.Hyperlink.Extends.Types.AvatarGesture;
using CameraPresetHelper = Components.Cam.CameraPresetHelper;
using EngineImport = GameBase.EngineImport;
using Common;

namespace Components.HurryUp
{
    /// <summary>
    /// 催促动作
    /// </summary>
    public class HurryUpView : ModelingViewInTime<HurryUpModel>
    {
        /// <summary>
        /// Seconds the required slope camera is held before it is disposed.
        /// </summary>
        public float lookTime = 1.0f;
        
        [Tooltip("自己是否自动播放此动作")]
        [SerializeField]
        bool selfAutoPlay;

        [Header(
            "倒计时自动催促设置，请在倒计时组件的OnTimeFlows()上绑定OnCountDownTimeFlows()")]
        [Tooltip("倒计时总长至少有多少秒才会触发催促动作")]
        public float totalSecThreshold = 5;

        [Tooltip("倒计时小于百分之多少时，会触发催促动作")]
        public float hurryUpCountdownPercent = 0.5f;
        [Tooltip("倒计时小于多少秒时，会触发催促动作")]
        public float hurryUpCountdownSec = 4;

        [Tooltip("开始动画多久播敲桌子音效")]
        [SerializeField]
        private float soundDelaySec = 0.3f;

        [Tooltip("敲桌子时手臂的触摸位置结点")]
        public Transform[] hitDeskTargets;
        
        [Tooltip("自己被催促时播放动作")]
        [SerializeField]
        private bool enabledCameraAnimOnUrgedSelf = true;

        /// <summary>
        /// Chooses which seat mapping CouldKnockDesk uses.
        /// </summary>
        [SerializeField]
        private bool _OutCardSeatOrderAscend = true;

        private Coroutine _lookingCor;

        /// <summary>
        /// In ascending order, this is true when bottom urges the seat cast from
        /// lastPlayerViewIndex, or when right urges bottom. In descending order, it is true when
        /// bottom urges right, or when that cast seat urges bottom. Example: ascending with
        /// lastPlayerViewIndex 2, seat stBottom and beUrgedSeat (TSeatType)2 returns true.
        /// </summary>
        private bool CouldKnockDesk(HurryUpModel model)
        {
            var selfSeat = GameBase.TSeatType.stBottom;
            var oppoSeat = (GameBase.TSeatType)model.lastPlayerViewIndex;
            var beUrgedSeat = GameBase.TSeatType.stRight;
            if (!_OutCardSeatOrderAscend)
            {
                oppoSeat = GameBase.TSeatType.stRight;
                beUrgedSeat = (GameBase.TSeatType)model.lastPlayerViewIndex;
            }

            if (model.seat == GameBase.TSeatType.stBottom && model.beUrgedSeat == oppoSeat)
            {
                return true;
            }

            if (model.seat == beUrgedSeat && model.beUrgedSeat == selfSeat)
            {
                return true;
            }

            return false;
        }

        protected override void UpdateModel(HurryUpModel model, ref float timeTaken)
        {
            if (model.isFromTrashTalk)
            {
                if (!CouldKnockDesk(model))
                {
                    return;
                }
            }
            else
            {
                if (model.seat == GameBase.TSeatType.stBottom && !selfAutoPlay)
                {
                    return;
                }
            }

            // Example: when bottom is urged and the flag is off, the camera step is skipped, but
            // the gesture below still plays.
            if (model.beUrgedSeat != GameBase.TSeatType.stBottom || enabledCameraAnimOnUrgedSelf)
            {
                var cm = CameraManager.CurrentInstance;
                // The camera id comes from the urging seat's integer value.
                var cam = cm.CameraIdHub.GetCamera(CameraPresetHelper.RoomAvatarSlope((int)model.seat));
                cm.Require(cam);
                StartCoroutine(EngineImport.PureCoroutine.Delay(() =>
                {
                    cm.Dispose(cam);
                }, delay:lookTime));
            }

            // Avatars are indexed by the seat's integer value; a null or invalid avatar skips both
            // the gesture and the sound.
            var avatar = RoomPlayerAvatar.GetInstance(false).Avatars[(int)model.seat];
            if (avatar != null && avatar.isValid)
            {
                Coroutine playSfxCo = null;
                var seq = avatar.anim.PlayGesture(AvatarGesture.Hurry);
                if (model.playSoundDelegate != null)
                {
                    seq.OnStart(() =>
                    {
                        // 此处使用一个协程，是因为：
                        // DOTween的Sequence无法Cancel掉出生中的Tween，而使用协程可以打断出生动画带来的等待
                        playSfxCo = StartCoroutine(global::CoroutineAnimCreator.DelayAction( soundDelaySec, () =>
                        {
                            // Cleared when the sound fires, so OnKill only stops a coroutine that
                            // is still pending.
                            playSfxCo = null;
                            model.playSoundDelegate();
                        }));
                    }).OnKill(() =>
                    {
                        if (playSfxCo != null)
                        {
                            StopCoroutine(playSfxCo);
                            playSfxCo = null;
                        }
                    });
                }
            }
        }

        public void OnCountDownTimeFlows(GameBase.TSeatType seat, float remainPercent, float totalTime)
        {
        }
    }
}
