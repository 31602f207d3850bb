/*
 * Mail-and-captcha step of the reset-password flow, driven entirely by a Model passed to
 * UpdateModel. Awake wires listeners once: typing in either field clears the error tip, and
 * focusing or leaving the captcha field plays the mobile board animation. Each UpdateModel call
 * shows or hides the view, shows the model's error tip, and passes new closures over that model to
 * every button through SetSingleListener. Next validates both fields before handing them to
 * OnNext. When isRefresh is false, the inputs are wiped and a fresh captcha image is requested
 * into rawImgVerifyCode.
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
    /// <summary>用户忘记密码-新版设定密码流程-输入邮箱</summary>
    public class ResetPasswordInputMail : ModelingViewInTime<ResetPasswordInputMail.Model>
    {
        [SerializeField] private FlagView txtErrorTip = default;
        [SerializeField] private FlagView btnClose = default;
        [SerializeField] private FlagView btnGoBack = default;
        [SerializeField] private FlagView btnNext = default;
        [SerializeField] private FlagView btnResetByPhone = default;
        [SerializeField] private FlagView btnResetByWechat = default;
        [SerializeField] private FlagView btnResetByApple = default;
        [SerializeField] private FlagView btnResetByRegisterPhoneNumber = default;
        [SerializeField] private FlagView btnRefreshVerifyCode = default;
        [SerializeField] private InputField inputFieldMailAddr = default;
        [SerializeField] private InputField inputFieldVerifyCode = default;
        [SerializeField] private RawImage rawImgVerifyCode = default;
        [SerializeField] private UIAnimationInOutPlaylist inputVerifyCodeUIAnim = default;

        /// <summary>
        /// Listeners are added here rather than in UpdateModel, so repeated model updates do not
        /// stack extra handlers on the fields.
        /// </summary>
        private void Awake()
        {
            inputFieldMailAddr.onValueChanged.AddListener(_ => ShowErrorTip(null));
            inputFieldVerifyCode.onValueChanged.AddListener(_ => ShowErrorTip(null));

            inputFieldVerifyCode.onEndEdit.AddListener(_ => BoardMoveDownAnim());
            // The captcha field must carry an EventTrigger component; otherwise this is null and
            // the Add below throws a NullReferenceException.
            var inputEventTrigger = inputFieldVerifyCode.GetComponent<EventTrigger>();
            var beginEditEntry = new EventTrigger.Entry();
            // Select fires when the field gains focus, pairing with onEndEdit above so the board
            // moves up on entry and back down on leaving.
            beginEditEntry.eventID = EventTriggerType.Select;
            beginEditEntry.callback.AddListener(_ => BoardMoveUpAnim());
            inputEventTrigger.triggers.Add(beginEditEntry);
        }

        /// <summary>
        /// 移动板子
        /// </summary>
        private void BoardMoveUpAnim()
        {
            // On non-mobile platforms the board stays where it is.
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
            // Returning early while hidden leaves the buttons bound to the previous model and the
            // fields holding their old text.
            gameObject.SetActive(model.isShow);
            if (!model.isShow) return;

            // A null or empty ErrorTipStr hides the tip; any other value is shown as given.
            ShowErrorTip(model.ErrorTipStr);

            btnClose.SetSingleListener(() => model.OnClose(), -1);
            btnNext.SetSingleListener(() =>
            {
                // The mail field is checked first, so with both fields empty only the mail message
                // appears. The text is not trimmed, so whitespace-only input passes to OnNext.
                if (string.IsNullOrEmpty(inputFieldMailAddr.text))
                {
                    ShowErrorTip("邮箱不能为空");
                    return;
                }
                if (string.IsNullOrEmpty(inputFieldVerifyCode.text))
                {
                    ShowErrorTip("验证码不能为空");
                    return;
                }
                model.OnNext(inputFieldMailAddr.text, inputFieldVerifyCode.text);
            }, -1);
            btnGoBack.SetSingleListener(() => model.OnGoBack(), -1);
            btnResetByPhone.SetSingleListener(() => model.OnResetByPhone(), -1);
            // Optional routes: a null callback hides its button, and the ?.Invoke keeps a click
            // harmless if the callback is cleared later.
            btnResetByWechat.gameObject.SetActive(model.OnResetByWechat != null);
            btnResetByWechat.SetSingleListener(() => model.OnResetByWechat?.Invoke(), -1);
            btnResetByApple.gameObject.SetActive(model.OnResetByApple != null);
            btnResetByApple.SetSingleListener(() => model.OnResetByApple?.Invoke(), -1);
            btnResetByRegisterPhoneNumber.gameObject.SetActive(model.OnResetByRegisterPhoneNumber != null);
            btnResetByRegisterPhoneNumber.SetSingleListener(() => model.OnResetByRegisterPhoneNumber?.Invoke(), -1);
            // The RawImage is handed to the callback, which is responsible for filling it with the
            // new captcha texture.
            btnRefreshVerifyCode.SetSingleListener(() => model.OnRefreshVerifyCode(rawImgVerifyCode), -1);
            // When isRefresh is false, the step is treated as freshly opened: inputs are cleared
            // and a captcha is fetched. When it is true, what the user typed is kept, for example
            // when re-rendering with a server error.
            if (!model.isRefresh)
            {
                inputFieldMailAddr.text = string.Empty;
                inputFieldVerifyCode.text = string.Empty;
                model.OnRefreshVerifyCode(rawImgVerifyCode);
            }
        }

        /// <summary>
        /// The tip's visibility follows whether the string is empty, and the same string is then
        /// set as its text.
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
            /// <summary>
            /// False makes UpdateModel reset the inputs and request a new captcha; true keeps the
            /// current inputs and image.
            /// </summary>
            public bool isRefresh;
            public string ErrorTipStr;
            public Action OnClose;
            public Action OnGoBack;
            public Action<string, string> OnNext;
            public Func<string, IObservable<bool>> OnCheckVerifyCode;
            public Action OnResetByPhone;
            public Action OnResetByWechat;
            public Action OnResetByApple;
            public Action OnResetByRegisterPhoneNumber;
            /// <summary>
            /// Called with the view's RawImage both on a fresh open and on each refresh click.
            /// </summary>
            public Action<RawImage> OnRefreshVerifyCode;
        }
    }
}
