/*
 * Opens or closes the window where the host is chosen. A reset model resets the "choose-host"
 * countdown layout, then hides the window through the effects component or, without it,
 * deactivates the window directly. Otherwise it plays the choosing audio, shows the window, hands
 * it the onChooseHost callback, shows the effects and applies the countdown layout.
 */
using System;
using Components;
using Components.CountDown;
using UnityEngine;

namespace SDH.View
{
    /// <summary>
    /// 处理叫主窗口及其动画
    /// </summary>
    public class ChooseHostView : ModelingViewInTime<ChooseHostView.Model>
    {
        [Serializable]
        public struct Model
        {
            /// <summary>
            ///  是否是重新设置
            /// </summary>
            public bool reset;
            public bool isHistory;
            public Action<ChinesePokerAI.SDH.TCardHostType> onChooseHost;
        }

        [SerializeField]
        private ChooseHostWindow _window;
        [SerializeField]
        private ChooseHostWindowEffect _effects;

        protected override void UpdateModel(Model model, ref float timeTaken)
        {
            if (model.reset)
            {
                // The countdown layout is read through CurrentInstance on every use and may be
                // null, so both branches check it.
                if (_countdownLayout != null) _countdownLayout.Reset("choose-host");
                if(_effects != null) _effects.Hide(model.isHistory);
                else _window.gameObject.SetActive(false);
                return;
            }

            SDHAudioSourceMgr.Instance?.PlayChoosingHost();

            _window.gameObject.SetActive(true);
            // The callback is replaced on every show, so only the latest model's onChooseHost is
            // kept.
            _window.SetCallback(model.onChooseHost);
            if(_effects != null) _effects.Show(model.isHistory);
            if (_countdownLayout != null) _countdownLayout.ApplyChooseHostLayout("choose-host");
        }

        private CountDownLayoutChanger _countdownLayout => CountDownLayoutChanger.CurrentInstance;
    }
}
