/*
 * SMS-code step of the reset-password flow. Each UpdateModel call shows the phone number and
 * clears the code field. It rebinds the buttons to the current model, shows the model's error tip,
 * and restarts the resend cooldown from CooldownInSecond. The field's listeners are then replaced:
 * leaving the field sends its text to OnCheckPhoneVerifyCode, and typing clears the tip.
 * StartCountdown drives the cooldown with a looping DOTween sequence whose id is
 * txtRefreshCountDown, so the next call can kill it.
 */
using Cheers;
using Components.UI;
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Components.ResetPassword
{
    /// <summary>用户忘记密码流程-设定密码流程-输入手机验证码</summary>
    public class ResetPasswordInputSMSVerifyCode : ModelingViewInTime<ResetPasswordInputSMSVerifyCode.Model>
    {
        [SerializeField] private FlagView txtPhoneNum = default;
        [SerializeField] private InputField inputFieldPhoneVerifyCode = default;
        [SerializeField] private FlagView btnRefreshVerifyCode = default;
        [SerializeField] private FlagView txtRefreshCountDown = default;
        [SerializeField] private FlagView btnGoBack = default;
        [SerializeField] private FlagView btnNext = default;
        [SerializeField] private FlagView btnClose = default;
        [SerializeField] private FlagView btnResetByMail = default;
        [SerializeField] private FlagView btnResetByWechat = default;
        [SerializeField] private FlagView btnResetByApple = default;
        [SerializeField] private FlagView btnResetByRegisterPhoneNumber = default;
        [SerializeField] private FlagView txtErrorTip = default;

        protected override void UpdateModel(Model model, ref float timeTaken)
        {
            gameObject.SetActive(model.isShow);
            if (!model.isShow) return;

            txtPhoneNum.Show(model.PhoneNum, false);

            // The field is cleared on every update, with no isRefresh guard, so any model refresh
            // wipes a partly typed code. This runs while the previous update's listeners are still
            // bound, so only the old tip-clearing handler fires.
            inputFieldPhoneVerifyCode.text = string.Empty;

            btnClose.SetSingleListener(() => model.OnClose(), -1);
            btnGoBack.SetSingleListener(() => model.OnGoBack(), -1);
            btnNext.SetSingleListener(() =>
            {
                if (string.IsNullOrEmpty(inputFieldPhoneVerifyCode.text))
                {
                    ShowErrorTip("验证码不能为空");
                    return;
                }
                model.OnNext(inputFieldPhoneVerifyCode.text);
            }, -1);
            btnResetByMail.SetSingleListener(() => model.OnResetByMail(), -1);
            btnResetByWechat.gameObject.SetActive(model.OnResetByWechat != null);
            btnResetByWechat.SetSingleListener(() => model.OnResetByWechat?.Invoke(), -1);
            btnResetByApple.gameObject.SetActive(model.OnResetByApple != null);
            btnResetByApple.SetSingleListener(() => model.OnResetByApple?.Invoke(), -1);
            btnResetByRegisterPhoneNumber.gameObject.SetActive(model.OnResetByRegisterPhoneNumber != null);
            btnResetByRegisterPhoneNumber.SetSingleListener(() => model.OnResetByRegisterPhoneNumber?.Invoke(), -1);
            // The tip is shown after the field is cleared, so that clear cannot hide it.
            ShowErrorTip(model.ErrorTipStr);

            btnRefreshVerifyCode.SetSingleListener(() => model.OnRefreshPhoneVerifyCode(), -1);

            // The cooldown restarts from the model value on every update, not from whatever the
            // running countdown had reached.
            StartCountdown(model.CooldownInSecond);

            // Listeners are removed before adding, so repeated updates keep exactly one handler on
            // each event. onEndEdit passes the current text, which may be empty.
            inputFieldPhoneVerifyCode.onEndEdit.RemoveAllListeners();
            inputFieldPhoneVerifyCode.onEndEdit.AddListener((phoneVerifyCode) => model.OnCheckPhoneVerifyCode(phoneVerifyCode));
            inputFieldPhoneVerifyCode.onValueChanged.RemoveAllListeners();
            inputFieldPhoneVerifyCode.onValueChanged.AddListener(_ => ShowErrorTip(null));
        }

        private void ShowErrorTip(string errorTip = null)
        {
            txtErrorTip.Show(!string.IsNullOrEmpty(errorTip))
                       .Show(errorTip, false);
        }

        /// <summary>
        /// Example with 3: the loop shows "3" at once, then "2" and "1" at one-second steps. At the
        /// fourth callback the value is 0, so the button is re-enabled, the text is hidden and the
        /// sequence is killed. A value of 0 or less leaves the button enabled with no tween.
        /// </summary>
        private void StartCountdown(long countDownInSecond)
        {
            // Killing by the same id stops a countdown left running by an earlier update, so two
            // loops never write the label at once.
            DOTween.Kill(txtRefreshCountDown);
            txtRefreshCountDown.Show(false);
            btnRefreshVerifyCode.btn.interactable = true;
            // 只有剩余冷却时间大于0才播放效果
            if (countDownInSecond > 0)
            {
                txtRefreshCountDown.Show(true);
                btnRefreshVerifyCode.btn.interactable = false;
                // The callback runs before each one-second interval, and SetLoops(-1) repeats it
                // until the Kill inside it runs.
                DOTween.Sequence()
                       .SetId(txtRefreshCountDown)
                       .AppendCallback(() =>
                       {
                           if (countDownInSecond > 0)
                               txtRefreshCountDown.Show(countDownInSecond.ToString(), false);
                           else
                           {
                               btnRefreshVerifyCode.btn.interactable = true;
                               txtRefreshCountDown.Show(false);
                               DOTween.Kill(txtRefreshCountDown);
                           }
                           // The captured parameter itself is decremented, so the closure carries
                           // the remaining seconds from one loop to the next.
                           countDownInSecond--;
                       })
                       .AppendInterval(1f)
                       .SetLoops(-1);
            }
        }

        [Serializable]
        public class Model
        {
            public bool isShow;
            public Action OnClose;
            public string PhoneNum;
            /// <summary>
            /// Remaining seconds before the resend button may be used again; 0 or less means it is
            /// available now.
            /// </summary>
            public long CooldownInSecond;
            public Action OnRefreshPhoneVerifyCode;
            /// <summary>
            /// Invoked with the field text each time editing ends, independently of the Next
            /// button.
            /// </summary>
            public Action<string> OnCheckPhoneVerifyCode;
            public string ErrorTipStr;
            public Action OnGoBack;
            public Action<string> OnNext;
            public Action OnResetByMail;
            public Action OnResetByWechat;
            public Action OnResetByApple;
            public Action OnResetByRegisterPhoneNumber;
        }
    }
}
