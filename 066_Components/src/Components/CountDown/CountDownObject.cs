using System.Collections.Generic;
using Common;
using Components.Attributes;
using DG.Tweening;
using GameBase;
using Nornerio.Bamboo.UniReport;
using ViewComponents.Data;
using UnityEngine;
using Components.UI;
using Nornerio.CoreData;

namespace Components.CountDown
{
    /// <summary>
    /// Turn countdown view. It points at the acting seat and the dealer and drives progress, colour
    /// and flash through the materials. For the local seat outside replays it also shakes, vibrates
    /// and plays the warning sound.
    /// </summary>
    public class CountDownObject : AbstractCountDown
    {
        /// <summary>
        /// 方向标记
        /// </summary>
        [SerializeField] private DirManager dirManager;
        /// <summary>
        /// 倒计时脚本，控制倒计时显示
        /// </summary>
        [SerializeField] private CountDown countDown;
        /// <summary>
        /// 倒计时进度条材质
        /// </summary>
        [SerializeField] private MeshRenderer meshProgress;
        /// <summary>
        /// 倒计时箭头特效
        /// </summary>
        [AllowNone]
        [SerializeField] private GameObject arrowEffect;
        /// <summary>
        /// 高光部分材质
        /// </summary>
        [AllowNone]
        [SerializeField] private MeshRenderer meshLight;
        /// <summary>
        /// 箭头高光部分材质
        /// </summary>
        [AllowNone]
        [SerializeField] private MeshRenderer meshArrow;
        /// <summary>
        /// 高光部分材质
        /// </summary>
        [AllowNone]
        [SerializeField] private MeshRenderer meshLightRoot;

        /// <summary>
        /// 倒计时显示的剩余时间
        /// </summary>
        [SerializeField] private TextMesh textLastTime;
        [SerializeField] private GameObject viewRoot;
        [SerializeField] private Animator shakeAnimator;
        [SerializeField] private CountDownSetting setting;
        [SerializeField] [AllowNone] private DealerDirManager dealerSeat;
        [SerializeField] private string warningSoundAudioId;

        private int timeColorIndex;
        private bool _isShake;
        /// <summary>
        /// The setter pushes the value into the animator's IsShake bool, so the animation always
        /// follows this flag.
        /// </summary>
        private bool isShaking
        {
            get => _isShake;
            set
            {
                _isShake = value;
                shakeAnimator.SetBool(isShakeAnimKey, value);
            }
        }

        private int isShakeAnimKey = Animator.StringToHash("IsShake");
        private int ID_BaseColor = Shader.PropertyToID("_BaseColor");
        private int ID_Color = Shader.PropertyToID("_Color");
        private int ID_ColorHold = Shader.PropertyToID("_ColorHold");
        private int ID_AddColor = Shader.PropertyToID("_AddColor");
        private int ID_FlashSpeed = Shader.PropertyToID("_FlashSpeed");
        private int ID_Progress = Shader.PropertyToID("_Progress");

        /// <summary>
        /// -1 is never a computed flash level, so the first UpdateView always writes the shader
        /// flash speed.
        /// </summary>
        private int flashSpeed = -1;
        private IntRange flashSpeedLimit = new IntRange(0, 2);

        private TSeatType SeatType;
        private bool isPlayingWarningSound;

        private void Awake()
        {
            if (viewRoot != null)
            {
                viewRoot.gameObject.SetActive(false);
            }

            // Sorts colour stops by Time, longest first, which FindIndex and LerpColor rely on.
            // The comparer truncates the difference to int, so stops less than one second apart
            // compare as equal and keep no fixed order.
            setting.timeColorConfig.Sort((a, b) => (int) (b.Time - a.Time));
        }


        public void UpdateView(float lastTime, float totalTime)
        {
            // Rounds with F0 and shows only within 0..maxShowTime, e.g. 8.6 shows "9". Outside
            // that range the text is blank.
            textLastTime.text = lastTime <= setting.maxShowTime && lastTime >= 0 ? string.Format("{0:F0}", lastTime) : string.Empty;
            // Remaining fraction, e.g. 6 of 15 seconds gives 0.4.
            var ratio = lastTime / totalTime;
            var mat = meshProgress.sharedMaterial;
            mat.SetFloat(ID_Progress, ratio);

            // In peace mode without colorChangeInPeace, index -1 makes LerpColor return the first
            // stop's colour.
            timeColorIndex = setting.colorChangeInPeace || !IsPeace ? FindIndex(lastTime) : -1;
            var color = LerpColor(timeColorIndex, lastTime);
            mat.SetColor(ID_ColorHold, color);

            if (meshLightRoot != null)
            {
                meshLightRoot.sharedMaterial.SetColor(ID_BaseColor, color);
            }

            if (meshLight != null)
            {
                meshLight.sharedMaterial.SetColor(ID_Color, color);
                meshLight.sharedMaterial.SetColor(ID_AddColor, color);
            }

            if (meshArrow != null)
            {
                meshArrow.sharedMaterial.SetColor(ID_Color, color);
                meshArrow.sharedMaterial.SetColor(ID_AddColor, color);
            }

            var flashTime = setting.flashTime;

            // Flash level rises as time runs out: ceil(2 - lastTime / flashTime * 2), clamped to
            // 0..2. With flashTime 8, 8s gives 0, 6s gives ceil(0.5) = 1 and 3s gives ceil(1.25) =
            // 2.
            var addFlashSpeed = IsPeace && !setting.flashInPeace ? 0 : Mathf.Clamp(Mathf.CeilToInt(flashSpeedLimit.Max - lastTime / flashTime * flashSpeedLimit.Max), flashSpeedLimit.Min, flashSpeedLimit.Max);

            // Shader flash speed is therefore 0, 5 or 10.
            addFlashSpeed *= 5;
            // Materials are written only when the level changes.
            if (addFlashSpeed != flashSpeed)
            {
                flashSpeed = addFlashSpeed;
                if (meshLight != null)
                {
                    meshLight.sharedMaterial.SetFloat(ID_FlashSpeed, flashSpeed);
                }

                if (meshArrow != null)
                {
                    meshArrow.sharedMaterial.SetFloat(ID_FlashSpeed, flashSpeed);
                }

                mat.SetFloat(ID_FlashSpeed, flashSpeed);
            }

            // Shake, vibration and warning sound run only for the local seat and never during
            // replay.
            if (SeatType == TSeatType.stBottom && !AppController.Instance.IsReplay)
            {
                // The isShaking guard makes the vibration fire once per countdown, and Clean
                // resets it.
                if (lastTime < setting.shakeTime && !isShaking)
                {
                    if (!IsPeace || setting.shakeInPeace)
                    {
                        isShaking = true;
                        if (App.gameArchive.isVibrationOpened)
                        {
                            SystemAPI.Vibrate();
                        }
                    }
                }

                if (lastTime < setting.warningSoundTime)
                {
                    if (!IsPeace || setting.warningSoundInPeace)
                    {
                        // Repeat calls are ignored until StopWarningSound clears the flag.
                        StartWarningSound();
                    }
                }
            }
            
            // Progress and colour for this last tick were already written above. Clean then stops
            // shake, sound and the countdown.
            if (lastTime <= 0)
            {
                Clean();
                return;
            }

            // This also runs for other seats and replays, so a warning left playing stops whenever
            // time is at or above the threshold.
            if (lastTime >= setting.warningSoundTime)
            {
                StopWarningSound();
            }
        }

        /// <summary>
        /// Gives each renderer its own copy so changes don't reach other objects sharing the asset.
        /// Afterwards sharedMaterial returns the copy, which UpdateView writes.
        /// </summary>
        public void InstantiateMaterials()
        {
            meshProgress.material = new Material(meshProgress.sharedMaterial);
            if (meshLight != null)
            {
                meshLight.material = new Material(meshLight.sharedMaterial);
            }

            if (meshArrow != null)
            {
                meshArrow.material = new Material(meshArrow.sharedMaterial);
            }

            if (meshLightRoot != null)
            {
                meshLightRoot.material = new Material(meshLightRoot.sharedMaterial);
            }
        }

        /// <summary>
        /// Destroys the copies made by InstantiateMaterials. Reading .material makes a copy if none
        /// exists, so call this only after InstantiateMaterials.
        /// </summary>
        public void DestoryMaterials()
        {
            Destroy(meshProgress.material);
            if (meshLight != null)
            {
                Destroy(meshLight.material);
            }

            if (meshArrow != null)
            {
                Destroy(meshArrow.material);
            }

            if (meshLightRoot != null)
            {
                Destroy(meshLightRoot.material);
            }
        }

        private void StartWarningSound()
        {
            if (isPlayingWarningSound)
            {
                return;
            }

            // The flag is set before the lookup, so a missing clip is not looked up again each
            // tick until the sound is stopped.
            isPlayingWarningSound = true;
            var audio = App.audioDatabase.GetAudioClip(warningSoundAudioId);
            if (audio == null)
            {
                return;
            }

            App.audioPlayer.PlayOneShot(audio, Components.Audio.AudioSourceType.Countdown);
            ((UniReport) App.uniReport).Report(new[] { "Countdown", "WarningSound" }, 0f);
        }

        private void StopWarningSound()
        {
            isPlayingWarningSound = false;
            App.audioPlayer.Stop(Components.Audio.AudioSourceType.Countdown);
        }

        /// <summary>
        /// Blends from stop index to the next, shorter stop. E.g. stops at 10s and 5s with 7.5s
        /// left give ratio 0.5.
        /// </summary>
        private Color LerpColor(int index, float lastTime)
        {
            if (index > -1 && index < setting.timeColorConfig.Count - 1)
            {
                var ratio = (setting.timeColorConfig[index].Time - lastTime)
                          / (setting.timeColorConfig[index].Time - setting.timeColorConfig[index + 1].Time);
                return Color.Lerp(setting.timeColorConfig[index].Color, setting.timeColorConfig[index + 1].Color, ratio);
            }

            // Index -1, meaning time is above every stop, or the last index gives an end colour.
            // An empty list throws here.
            return setting.timeColorConfig[Mathf.Clamp(index, 0, setting.timeColorConfig.Count - 1)].Color;
        }

        /// <summary>
        /// Returns the last stop whose Time is at least lastTime, or -1 when lastTime is above all
        /// stops. E.g. stops 10, 5 and 2 with 7s left give 0.
        /// </summary>
        private int FindIndex(float lastTime)
        {
            var index = 0;
            for (; index < setting.timeColorConfig.Count; index++)
            {
                if (setting.timeColorConfig[index].Time < lastTime)
                {
                    break;
                }
            }

            return index - 1;
        }
        
        public override void SetSeatModel(Components.PlayerInfo.PlayerSeatModel seatModel)
        {
            dirManager.SetPlayerSeatModel(seatModel);
            if (dealerSeat != null)
            {
                dealerSeat.SetPlayerSeatModel(seatModel);
            }
        }

        /// <summary>
        /// Clean runs first so shake and warning state never carry over from the previous turn. An
        /// Unknown seat still shows the view but leaves the arrow and its direction untouched.
        /// </summary>
        public override void Countdown(TSeatType st, float remainSec, TSeatType dealerSeatType, float totalSec = -1f)
        {
            SeatType = st;
            Clean();
            if (SeatType != TSeatType.stInvalid)
            {
                SetArrow(true);
            }
            
            if (viewRoot != null)
            {
                viewRoot.gameObject.SetActive(true);
            }

            if (dirManager != null && SeatType != TSeatType.stInvalid)
            {
                dirManager.UpdateDir(SeatType);
            }

            if (dealerSeat != null)
            {
                // Without a known dealer the dealer marker is reset.
                if (dealerSeatType != null && dealerSeatType != TSeatType.stInvalid)
                {
                    dealerSeat.UpdateDir(dealerSeatType, st);
                }
                else
                {
                    dealerSeat.ResetDir();
                }
            }

            if (countDown != null)
            {
                countDown.StartCountDown(remainSec, totalSec);
            }
        }
        
        /// <summary>
        /// Hides the whole view. Stop instead keeps it shown with the arrow hidden and progress and
        /// flash at zero.
        /// </summary>
        public override void Clear()
        {
            Clean();
            if (viewRoot != null)
            {
                viewRoot.gameObject.SetActive(false);
            }
        }

        private void Clean()
        {
            if (isShaking)
            {
                isShaking = false;
            }

            StopWarningSound();
            
            if (countDown != null)
            {
                countDown.Stop();
            }
        }

        private void SetArrow(bool isVisible)
        {
            if (meshLight != null)
            {
                meshLight.enabled = isVisible;
            }
                
            if (meshArrow != null)
            {
                meshArrow.enabled = isVisible;
            }

            if (arrowEffect != null)
            {
                arrowEffect.SetActive(isVisible);
            }
        }

        public override void Stop()
        {
            SetArrow(false);
            meshProgress.sharedMaterial.SetFloat(ID_Progress, 0);
            meshProgress.sharedMaterial.SetFloat(ID_FlashSpeed, 0);
            Clean();
        }
    }

    /// <summary>
    /// Per-game tuning. Times are in seconds of remaining time, and the peace flags choose which
    /// effects still run while IsPeace is set.
    /// </summary>
    [System.Serializable]
    public class CountDownSetting
    {
        /// <summary>
        /// Needs at least one entry. Awake sorts it longest first.
        /// </summary>
        public List<TimeColor> timeColorConfig;
        /// <summary>
        /// 离最后一秒时提前展示的时间
        /// </summary>
        public int maxShowTime = 9;
        public int warningSoundTime = 10;
        public int shakeTime = 5;
        public int flashTime = 8;
        
        [Header("平静模式开关配置")]
        public bool colorChangeInPeace = false;
        public bool shakeInPeace = false;
        public bool flashInPeace = false;
        public bool warningSoundInPeace = true;
    }
}
