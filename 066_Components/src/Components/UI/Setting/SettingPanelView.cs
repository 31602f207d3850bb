/*
 * Drives a settings panel with volume sliders and mute toggles for music, sound and voice chat,
 * plus frame-rate level toggles, vibration, anti-aliasing and several buttons; all of them report
 * through the model's callbacks. An update with isShow set clears the old listeners, writes the
 * model's values into the controls, and only then attaches new listeners. Awake decides once which
 * controls exist on the platform. RunTestModel feeds a sample model from the inspector.
 */
using System;
using Components.Audio;
using Components.RTCService;
using Components.UI;
using ViewComponents.Runtime.Script.Ext;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Components.UI.Setting
{
    public class SettingPanelView : ModelingViewInTime<SettingPanelView.Model>
    {
        [SerializeField] Slider _musicVol;
        [SerializeField] Toggle _musicMute;
        [SerializeField] Slider _soundVol;
        [SerializeField] Toggle _soundMute;
        [SerializeField] private GameObject _rtcRoot;
        [SerializeField] Slider _rtcVol;
        [SerializeField] Toggle _rtcMute;
        [Header("顺序敏感，从低到高排列")]
        [SerializeField] Toggle[] _frameRates;
        [SerializeField] Toggle _vibration;
        [SerializeField] FlagView _btnBindThird;
        [SerializeField] FlagView _version;
        [SerializeField] FlagView _btnClose;
        [SerializeField] FlagView _btnAddress;
        [SerializeField] FlagView _btnPrivacy;
        [SerializeField] FlagView _btnDiagnose;
        [Header("仅在移动端显示的内容")]
        [SerializeField] GameObject[] ShowOnMobile;
		[SerializeField]GameObject _AntiAliasingRoot;
		[SerializeField]Toggle _toggleAntiAliasing;
        void Awake()
        {
	        // Mobile-only objects are shown or hidden once, at Awake, not on each update.
	        ShowOnMobile.ForEach(go => go.SetActive(FeatureConfig.IsMobile));
	        // Anti-aliasing starts hidden; only a shown model with showAntiAliasing reveals it.
	        _AntiAliasingRoot.SetActive(false);
        }

        protected override void UpdateModel(Model model, ref float timeTaken)
        {
            // A hidden model deactivates the panel and skips rebinding, so the previous listeners
            // stay attached.
            gameObject.SetActive(model.isShow);
            if (!model.isShow)
            {
                return;
            }
            // Must run before SetViewContent: sliders and toggles fire onValueChanged when their
            // values are set, and with the listeners cleared those writes call nothing back.
            ClearListeners();
            SetViewContent(model);
            // The handler reads the slider's own value; the vol argument goes unused.
            _musicVol.onValueChanged.AddListener(vol =>
                model.onVolumeChange(AudioGroupType.BGM, _musicVol.value));
            _soundVol.onValueChanged.AddListener(vol =>
                model.onVolumeChange(AudioGroupType.Sound, _soundVol.value));

            // The voice-chat row is shown according to RtcCommon.ShowSetting, but its listeners
            // are bound either way.
            _rtcRoot.SetActive(RtcCommon.ShowSetting);
            _rtcVol.onValueChanged.AddListener(vol =>
                model.onVolumeChange(AudioGroupType.Rtc, _rtcVol.value));
            _musicMute.onValueChanged.AddListener(isOn =>
            {
                // A mute toggle that is on enables its slider, so isOn means the channel is
                // audible, matching isMusicOn in SetViewContent.
                _musicVol.interactable = isOn;
                model.onSwitchMute(AudioGroupType.BGM, isOn);
            });
            _soundMute.onValueChanged.AddListener(isOn =>
            {
                _soundVol.interactable = isOn;
                model.onSwitchMute(AudioGroupType.Sound, isOn);
            });
            _rtcMute.onValueChanged.AddListener(isOn =>
            {
                _rtcVol.interactable = isOn;
                model.onSwitchMute(AudioGroupType.Rtc, isOn);
            });
            for (int i = 0; i < _frameRates.Length; i++)
            {
                // Copies i so each closure keeps its own index; every closure would otherwise
                // capture the single loop variable.
                int idx = i;
                _frameRates[idx].onValueChanged.AddListener(isOn =>
                {
                    // Only the toggle that turns on reports; a toggle turning off is ignored.
                    if (isOn)
                    {
                        model.onSwitchFrameRate(idx);
                    }
                });
            }
            _vibration.onValueChanged.AddListener(isOn => model.onSwitchVibration(isOn));
            _btnBindThird.Show(model.isShowBindThirdBtn);
            _btnBindThird.SetSingleListener(() => model.onClickBindThird());
            _btnAddress.Show(model.isShowAddress).SetSingleListener(() => model.onClickAddress());
            _btnClose.SetSingleListener(() => model.onClose());
            _btnPrivacy.SetSingleListener(() => model.onPrivacy());
            _btnDiagnose.SetSingleListener(() => model.onDiagnose());
            _AntiAliasingRoot.SetActive(model.showAntiAliasing);
            if (model.showAntiAliasing)
            {
	            _toggleAntiAliasing.isOn = model.isAntiAliasingEnabled;
	            _toggleAntiAliasing.onValueChanged.SetListener(model.onSwitchAntiAliasing.ToUnityAction());
            }
        }

        void ClearListeners()
        {
            _musicVol.onValueChanged.RemoveAllListeners();
            _soundVol.onValueChanged.RemoveAllListeners();
            _rtcVol.onValueChanged.RemoveAllListeners();
            _musicMute.onValueChanged.RemoveAllListeners();
            _soundMute.onValueChanged.RemoveAllListeners();
            _rtcMute.onValueChanged.RemoveAllListeners();
            _frameRates.ForEach(ft=>ft.onValueChanged.RemoveAllListeners());
            _vibration.onValueChanged.RemoveAllListeners();
        }

        void SetViewContent(Model model)
        {
            _version.Show("当前版本  " + model.version, false);
            _musicMute.isOn = model.isMusicOn;
            _soundMute.isOn = model.isSoundOn;
            _rtcMute.isOn = model.isRtcOn;
            _musicVol.value = model.musicVol;
            _soundVol.value = model.soundVol;
            _rtcVol.value = model.rtcVol;
            _musicVol.interactable = model.isMusicOn;
            _soundVol.interactable = model.isSoundOn;
            _rtcVol.interactable = model.isRtcOn;
            // frameRateLevel indexes _frameRates directly, so it must lie within 0..Length-1 or
            // the access throws.
            _frameRates[model.frameRateLevel].isOn = true;
            _vibration.isOn = model.isVibrationOn;
        }
        /// <summary>
        /// Callbacks carry user actions back to the caller; the remaining fields are the values the
        /// panel shows, with mute flags meaning on is audible.
        /// </summary>
        [Serializable]
        public class Model
        {
            public Action<AudioGroupType, float> onVolumeChange;
            public Action<AudioGroupType, bool> onSwitchMute;
            public Action<int> onSwitchFrameRate;
            public Action<bool> onSwitchVibration;
            public Action onClickBindThird;
            public Action onClickAddress;
            public Action onClose;
            public Action onPrivacy;
            public Action onDiagnose;
            public Action<bool> onSwitchAntiAliasing;
            public bool isShow;
            public bool isShowBindThirdBtn;

            public string version;
            // UI显示(slider:0~1;toggle:bool
            public float soundVol;
            public float musicVol;
            public float rtcVol;
            public bool isSoundOn;
            public bool isMusicOn;
            public bool isRtcOn;
            public bool isVibrationOn;
            /// <summary>
            /// Index into _frameRates, with the lowest rate first.
            /// </summary>
            public int frameRateLevel;   
            public bool showAntiAliasing;
            public bool isAntiAliasingEnabled;
            public bool isShowAddress;
        }
        [Cheers.ClickMe("运行")]
        void RunTestModel()
        {
            // Only the volume, mute, frame-rate and vibration callbacks are filled, each with an
            // empty body, and version comes from Application.version.
            var model = new Model()
            {
                onVolumeChange = (AudioGroupType type, float vol) =>
                {
                },
                onSwitchMute = (AudioGroupType type, bool isOn) =>
                {
                },
                onSwitchFrameRate = (int idx) =>
                {
                },
                onSwitchVibration = (bool isOn) =>
                {
                },
                version = Application.version,
            };
            // Runs the sample through the base class's UpdateModel overload.
            base.UpdateModel(model);
        }
    }
}
