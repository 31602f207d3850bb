/*
 * Shows the reset-by-registered-phone screen from a Model. Each UpdateView call shows or hides the
 * whole view, wires the back button and the alternative-route buttons, and passes the SMS
 * callbacks to the child phone-and-code view, which is always shown while this view is shown.
 */
using System;
using System.Threading.Tasks;
using Components.PhoneNumber;
using Components.UI;
using UnityEngine;

namespace Components.ResetPassword
{
    /// <summary>用户忘记密码-通过注册手机号重设密码：手机号与短信验证码，以及其他找回方式的入口</summary>
    public class ResetPasswordByRegisterPhoneView : ModelingView<ResetPasswordByRegisterPhoneView.Model>
    {
        [SerializeField] private PhoneNumberAndSmsVerifyCodeView phoneAndSmsView = default;
        [SerializeField] private FlagView btnGoBack = default;
        [SerializeField] private FlagView btnResetByWechat = default;
        [SerializeField] private FlagView btnResetByApple = default;
        [SerializeField] private FlagView btnResetByMail = default;
        [SerializeField] private FlagView btnResetBySecurityPhoneNumber = default;

        public override async Task UpdateView(Model model)
        {
            gameObject.SetActive(model.IsShow);
            // Because it returns before wiring, a hidden view keeps whatever listeners it already
            // had.
            if (!model.IsShow) return;

            btnGoBack.SetSingleListener(() => model.OnGoBack?.Invoke());
            // A route whose callback is null has its button hidden.
            Bind(btnResetByWechat, model.OnResetByWechat);
            Bind(btnResetByApple, model.OnResetByApple);
            Bind(btnResetByMail, model.OnResetByMail);
            Bind(btnResetBySecurityPhoneNumber, model.OnResetBySecurityPhoneNumber);

            // OnSendSms and OnCancel pass through unchanged. OnGotVerifyCode is wrapped in a
            // lambda that starts the model's task and discards it, so nothing here waits for it;
            // if model.OnGotVerifyCode is null, the lambda throws when it runs.
            await phoneAndSmsView.UpdateView(new PhoneNumberAndSmsVerifyCodeView.Model
            {
                IsShow = true,
                OnSendSms = model.OnSendSms,
                OnGotVerifyCode = (phoneNo, code) => _ = model.OnGotVerifyCode(phoneNo, code),
                OnCancel = model.OnCancel,
            });
        }

        private static void Bind(FlagView button, Action action)
        {
            button.gameObject.SetActive(action != null);
            // The listener is set even on a hidden button, and action?.Invoke does nothing when
            // action is null.
            button.SetSingleListener(() => action?.Invoke());
        }

        [Serializable]
        public class Model
        {
            public bool IsShow;
            public Action OnResetByWechat;
            public Action OnResetByApple;
            public Action OnResetByMail;
            public Action OnResetBySecurityPhoneNumber;
            public Action OnGoBack;
            public Action OnCancel;
            public Func<string, Task<(bool, string)>> OnSendSms;
            public Func<string, string, Task> OnGotVerifyCode;
        }
    }
}
