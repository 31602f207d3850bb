/*
 * User-name-and-captcha step of the reset-password flow, built the same way as the mail step.
 * Awake wires the tip-clearing and mobile board animation listeners once. UpdateModel shows or
 * hides the view, shows the model's tip and binds each button to closures over the current model.
 * When isRefresh is false, it resets the inputs and fetches a captcha into rawImgVerifyCode. It
 * always finishes by writing model.UserName into the user field. Next validates both fields before
 * passing them to OnNext.
 */
using Cheers;
using Components.UI;
using Components.UIAnimation;
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Components.ResetPassword
{
    /// <summary>用户忘记密码-新版设定密码流程-输入信息</summary>
    public class ResetPasswordInputUserName : ModelingViewInTime<ResetPasswordInputUserName.Model>
    {
        [SerializeField] private FlagView txtErrorTip = default;
        [SerializeField] private FlagView btnClose = default;
        [SerializeField] private FlagView btnGoBack = default;
        [SerializeField] private FlagView btnNext = default;
        [SerializeField] private FlagView btnResetByMail = default;
        [SerializeField] private FlagView btnResetByWechat = default;
        [SerializeField] private FlagView btnResetByApple = default;
        [SerializeField] private FlagView btnResetByRegisterPhoneNumber = default;
        [SerializeField] private FlagView btnRefreshVerifyCode = default;
        [SerializeField] private InputField inputFieldUserInfo = default;
        [SerializeField] private InputField inputFieldVerifyCode = default;
        [SerializeField] private RawImage rawImgVerifyCode = default;
        [SerializeField] private UIAnimationInOutPlaylist inputVerifyCodeUIAnim = default;

        /// <summary>
        /// Added once here, not per update, so handlers do not accumulate.
        /// </summary>
        private void Awake()
        {
            inputFieldUserInfo.onValueChanged.AddListener(_ => ShowErrorTip(null));
            inputFieldVerifyCode.onValueChanged.AddListener(_ => ShowErrorTip(null));

            inputFieldVerifyCode.onEndEdit.AddListener(_ => BoardMoveDownAnim());
            // The captcha field needs an EventTrigger component, or this is null and the Add below
            // throws.
            var inputEventTrigger = inputFieldVerifyCode.GetComponent<EventTrigger>();
            var beginEditEntry = new EventTrigger.Entry();
            // Focus raises the board and onEndEdit lowers it again.
            beginEditEntry.eventID = EventTriggerType.Select;
            beginEditEntry.callback.AddListener(_ => BoardMoveUpAnim());
            inputEventTrigger.triggers.Add(beginEditEntry);
        }

        /// <summary>
        /// 移动板子
        /// </summary>
        private void BoardMoveUpAnim()
        {
            // The animation plays only when FeatureConfig.IsMobile is set.
            if (FeatureConfig.IsMobile)
            {
                inputVerifyCodeUIAnim.PlayIn();
            }
        }
        private void BoardMoveDownAnim()
        {
            if (FeatureConfig.IsMobile)
            {
                inputVerifyCodeUIAnim.PlayOut();
            }
        }

        protected override void UpdateModel(Model model, ref float time)
        {
            // While hidden, buttons keep the previous model's closures and the fields keep their
            // text.
            gameObject.SetActive(model.isShow);
            if (!model.isShow) return;

            ShowErrorTip(model.ErrorTipStr);

            btnClose.SetSingleListener(() => model.OnClose(), -1);
            btnNext.SetSingleListener(() =>
            {
                // The user field is checked before the captcha, so with both empty only the
                // user-name message appears. Text is passed untrimmed.
                if (string.IsNullOrEmpty(inputFieldUserInfo.text))
                {
                    ShowErrorTip("用户名不能为空");
                    return;
                }
                if (string.IsNullOrEmpty(inputFieldVerifyCode.text))
                {
                    ShowErrorTip("验证码不能为空");
                    return;
                }
                model.OnNext(inputFieldUserInfo.text, inputFieldVerifyCode.text);
            }, -1);
            btnGoBack.SetSingleListener(() => model.OnGoBack(), -1);
            btnResetByMail.SetSingleListener(() => model.OnResetByMail(), -1);
            // Each optional route is visible only when its callback is non-null.
            btnResetByWechat.gameObject.SetActive(model.OnResetByWechat != null);
            btnResetByWechat.SetSingleListener(() => model.OnResetByWechat?.Invoke(), -1);
            btnResetByApple.gameObject.SetActive(model.OnResetByApple != null);
            btnResetByApple.SetSingleListener(() => model.OnResetByApple?.Invoke(), -1);
            btnResetByRegisterPhoneNumber.gameObject.SetActive(model.OnResetByRegisterPhoneNumber != null);
            btnResetByRegisterPhoneNumber.SetSingleListener(() => model.OnResetByRegisterPhoneNumber?.Invoke(), -1);
            // The tip is cleared after requesting a new image, so an error about the old captcha
            // disappears with it.
            btnRefreshVerifyCode.SetSingleListener(() =>
            {
                model.OnRefreshVerifyCode(rawImgVerifyCode);
                ShowErrorTip();
            }, -1);
            // False means a fresh open: inputs are cleared and a captcha is requested. True keeps
            // the user's input.
            if (!model.isRefresh)
            {
                inputFieldUserInfo.text = string.Empty;
                inputFieldVerifyCode.text = string.Empty;
                model.OnRefreshVerifyCode(rawImgVerifyCode);
            }
            // This runs whatever isRefresh is, so the user field always ends up holding
            // model.UserName; a null or empty UserName leaves it empty.
            inputFieldUserInfo.text = model.UserName;
        }

        /// <summary>
        /// Hidden when the string is null or empty; otherwise shown with that text.
        /// </summary>
        private void ShowErrorTip(string errorTip = null)
        {
            txtErrorTip.Show(!string.IsNullOrEmpty(errorTip))
                       .Show(errorTip, false);
        }

        [Serializable]
        public class Model
        {
            public bool isShow;
            public bool isRefresh;
            public string ErrorTipStr;
            public Action OnClose;
            public Action OnGoBack;
            public Action<string, string> OnNext;
            public Action OnResetByMail;
            public Action OnResetByWechat;
            public Action OnResetByApple;
            public Action OnResetByRegisterPhoneNumber;
            public Action<RawImage> OnRefreshVerifyCode;
            /// <summary>
            /// Prefilled into the user field on every visible update.
            /// </summary>
            public string UserName;
        }
    }
}
