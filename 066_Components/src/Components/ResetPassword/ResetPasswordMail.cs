/*
 * Older mail-and-captcha step that never hides itself and has no optional routes. Each UpdateModel
 * call shows the model's tip and binds five buttons to the model's callbacks. Every callback is
 * null-checked, so an unset one makes its button do nothing. Next passes the raw field text
 * without checking for empty input.
 */
using Cheers;
using Components.UI;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using System;

namespace Components.ResetPassword
{
    /// <summary>用户忘记密码流程-设定密码流程-输入邮箱</summary>
    public class ResetPasswordMail : ModelingViewInTime<ResetPasswordMail.Model>
    {
        [SerializeField] private FlagView txtErrorTip = default;
        [SerializeField] private FlagView btnClose = default;
        [SerializeField] private FlagView btnGoBack = default;
        [SerializeField] private FlagView btnNext = default;
        [SerializeField] private FlagView btnResetByPhone = default;
        [SerializeField] private FlagView btnRefreshVerifyCode = default;
        [SerializeField] private InputField inputFieldUserInfo = default;
        [SerializeField] private InputField inputFieldVerifyCode = default;
        [SerializeField] private RawImage rawImgVerifyCode = default;

        protected override void UpdateModel(Model model, ref float time)
        {
            txtErrorTip.Show(!string.IsNullOrEmpty(model.ErrorTipStr))
                       .Show(model.ErrorTipStr, false);

            btnClose.SetSingleListener(() => model.OnClose?.Invoke(), -1);
            btnNext.SetSingleListener(() => model.OnNext?.Invoke(inputFieldUserInfo.text, inputFieldVerifyCode.text), -1);
            btnGoBack.SetSingleListener(() => model.OnGoBack?.Invoke(), -1);
            btnResetByPhone.SetSingleListener(() => model.OnResetByPhone?.Invoke(), -1);
            // Each click subscribes to the observable anew and assigns every emitted texture to
            // the RawImage. Whether a new captcha is produced depends on how the observable
            // behaves per subscription.
            btnRefreshVerifyCode.SetSingleListener(() => model.OnRefreshVerifyCode?.Subscribe(tex => rawImgVerifyCode.texture = tex), -1);
        }

        [Serializable]
        public class Model
        {
            public string ErrorTipStr;
            public Action OnClose;
            public Action OnGoBack;
            public Action<string, string> OnNext;
            public Action OnResetByPhone;
            /// <summary>
            /// A source of captcha textures, not a callback; it is read on each refresh click.
            /// </summary>
            public IObservable<Texture> OnRefreshVerifyCode;
        }
    }
}
