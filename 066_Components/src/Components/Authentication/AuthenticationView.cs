/*
 * Drives an SMS verification dialog from a Model. UpdateView masks and shows the phone number,
 * clears the input and error tip, and wires the buttons to the model's callbacks. Requesting a
 * code starts a countdown that ticks once per second as a DOTween sequence keyed on the countdown
 * view. Confirming awaits the model's async check and shows the error tip when the check fails.
 */
using System;
using System.Threading.Tasks;
using Cheers;
using Components.PhoneNumber;
using Components.UI;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Components.Authentication
{
    public class AuthenticationView : ModelingView<AuthenticationView.Model>
    {
        public class Model
        {
            public bool IsShow;
            public string PhoneNumber;
            public string MsgTip;
            public string MsgBtn;
            public Action GetSmsVerifyCode;
            public Func<string, Task<bool>> ConfirmCode;
            public bool CanClose;
            public Action CloseAction;
        }

        [SerializeField] private InputSmsVerifyCodeView inputSmsVerifyCodeView;
        
        [SerializeField] private FlagView phoneNumber;
        [SerializeField] private FlagView btnGetSmsVerifyCode;
        [SerializeField] private FlagView sendCountdown;
        [SerializeField] private FlagView messageTip;
        [SerializeField] private GameObject errorTip;
        [SerializeField] private FlagView btnClose;
        [SerializeField] private FlagView btnConfirm;

        [Header("发送短信冷却时间，单位秒")]
        public int sendCountdownTime = 120;
        public string sendCountdownTipFormat = "{0}秒";
        public override Task UpdateView(Model model)
        {
            if (!model.IsShow)
            {
                gameObject.SetActive(false);
                return Task.CompletedTask;
            }

            // For an 11-character number such as "12345678901" this shows "123******01": the first
            // three characters, then the characters at indices 9 and 10. Values that fail
            // IsPhoneNumber are shown as given.
            phoneNumber.txtInfo.text = InputPhoneNumberView.IsPhoneNumber(model.PhoneNumber) ? $"{model.PhoneNumber.Substring(0, 3)}******{model.PhoneNumber.Substring(9, 2)}" : model.PhoneNumber;
            gameObject.SetActive(true);
            errorTip.SetActive(false);
            inputSmsVerifyCodeView.ClearInput();
            messageTip.txtInfo.text = model.MsgTip ?? "请输入手机验证码，保证您的操作处于安全环境中！";
            btnConfirm.txtInfo.text = model.MsgBtn ?? "确 定";
            btnGetSmsVerifyCode.SetSingleListener(() =>
            {
                model.GetSmsVerifyCode?.Invoke();
                ShowCountDown();
            });
            btnConfirm.SetSingleListener(async () =>
            {
                if (model.ConfirmCode != null)
                {
                    // The error tip reflects only the latest answer: true hides it and false shows
                    // it.
                    var result = await model.ConfirmCode(inputSmsVerifyCodeView.Input);
                    errorTip.SetActive(!result);
                }
            });
            btnClose.goActive.SetActive(model.CanClose);
            btnClose.SetSingleListener(() =>
            {
                model.CloseAction?.Invoke();
            });

            return Task.CompletedTask;
        }

        private void ShowCountDown()
        {
            sendCountdown.Show(true);
            var duration = (float)sendCountdownTime;
            // Tweens with this id are killed first, so a repeated request restarts the countdown
            // instead of running two at once.
            DOTween.Kill(sendCountdown);
            // With the default of 120, the callback shows "120秒" at once and counts down by one
            // each second to "1秒". On the 121st call duration is 0, so the countdown is hidden and
            // the send button is shown again. The sequence loops without end until the next
            // ShowCountDown kills it.
            var tween = DOTween.Sequence().SetId(sendCountdown).AppendCallback(() =>
            {
                if (duration > 0)
                {
                    sendCountdown.Show(string.Format(sendCountdownTipFormat, $"{duration}"), false);
                }
                else
                {
                    sendCountdown.Show(false);
                    btnGetSmsVerifyCode.Show(true);
                }
                duration--;
            }).AppendInterval(1).SetLoops(-1); 
        }

        [ClickMe]
        private void ResetAuthDeceive()
        {
            AuthenticationController.ResetAuthOnDeceive();
        }
    }
}
