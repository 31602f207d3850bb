/*
 * A form that takes a phone number and an SMS verification code. UpdateView wires the inputs and
 * buttons from a Model. The send button validates the number, calls OnSendSms and starts a
 * cooldown countdown. The next button re-checks both inputs, passes them to OnGotVerifyCode and
 * hides the form. The countdown is a looping DOTween sequence keyed on sendCountdown, which
 * ShowCountDown restarts and OnClose kills.
 */
using Components.Attributes;
using Components.UI;
using System;
using System.Threading.Tasks;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using ViewComponents.Runtime.Script.Ext;

namespace Components.PhoneNumber
{
    /// <summary>
    /// 输入手机号及验证码
    /// </summary>
    public class PhoneNumberAndSmsVerifyCodeView : ModelingView<PhoneNumberAndSmsVerifyCodeView.Model>
    {
        public class Model
        {
            public bool IsShow;
            
            public Func<string, Task<(bool, string?)>> OnSendSms;
            public System.Action<string, string> OnGotVerifyCode;
            public System.Action OnCancel;
        }
        
        [SerializeField] private InputPhoneNumberView phoneNumber;
        [SerializeField] private InputSmsVerifyCodeView verifyCode;
        [SerializeField] [AllowNone] private Button close;
        [SerializeField] private FlagView send;
        [SerializeField] private FlagView sendCountdown;
        [SerializeField] private FlagView next;
        [SerializeField] private FlagView tips;

        /// <summary>
        /// This is the number of seconds before the send button returns; sendCountdownTipFormat
        /// puts the remaining count into {0}, so a value of 120 first shows "120秒".
        /// </summary>
        [Header("发送短信冷却时间，单位秒")] public int sendCountdownTime = 120;
        public string sendCountdownTipFormat = "{0}秒";

        [EditorExtension.ShowAs("手机号输入错误提示语")]
        public string inputNotPhoneNumberStr = "请输入正确的手机号码";

        public override async Task UpdateView(Model model)
        {
            gameObject.SetActive(model.IsShow);
            if (!model.IsShow)
            {
                return;
            }

            tips.Show(false);

            // A valid number only prompts the user to press the send button, quoting its current
            // label; an invalid one shows the error tip.
            phoneNumber.UpdateView(_ => { tips.Show($"请点击\"{send.txtInfo.text}\"，验证码将会通过短信发送到您的手机上"); },
                _ => { tips.Show(inputNotPhoneNumberStr); });

            send.Show(true);
            sendCountdown.Show(false);
            send.SetSingleListener(async () =>
            {
                if (!phoneNumber.IsInputValid)
                {
                    tips.Show(inputNotPhoneNumberStr);
                    return;
                }

                try
                {
                    tips.Show("正在发送验证码...");
                    var (isOk, errMsg) = await model.OnSendSms(phoneNumber.Input);
                    if (!isOk)
                    {
                        tips.Show(false);
                        MessageBox.ShowMessage(errMsg ?? "");
                    }
                    else
                    {
                        tips.Show("请查看手机短信，输入验证码。");
                    }
                    
                    // The cooldown starts whether or not the send succeeded; only an exception
                    // skips it, which leaves send available.
                    ShowCountDown();
                }
                catch (Exception e)
                {
                    Waiting.ClearInstance();
                    DebugWrapper.LogExceptionWithExtraMessage(e, "手机注册 - 发送验证码失败");
                    MessageBox.ShowMessage("发送验证码失败");
                }
            });

            verifyCode.UpdateView(_ =>
            {
                //确认按钮可能是不可交互状态(隐藏状态), 倒计时结束时可能缺少对应提示语, 这时立马检验输入
                CheckInputs();
            }, _ => { CheckInputs(); });

            if (close != null)
            {
                // Earlier runtime handlers are removed first, so only one close handler is active
                // after each UpdateView.
                close.onClick.SetListener(() =>
                {
                    OnClose();
                    model.OnCancel();
                });
            }

            next.Show(true);
            next.SetSingleListener(() =>
            {
                if (!CheckInputs())
                {
                    return;
                }

                // The form hides itself right after handing off the inputs, so a caller that needs
                // another attempt has to show it again.
                model.OnGotVerifyCode(phoneNumber.Input, verifyCode.Input);
                OnClose();
            });

            // Nothing is awaited; the task completes synchronously to satisfy the async signature.
            await Task.CompletedTask;
        }

        /// <summary>
        /// The phone number is checked before the code, so when both are invalid only the number
        /// error appears; true is returned only when both pass.
        /// </summary>
        private bool CheckInputs()
        {
            if (!phoneNumber.IsInputValid)
            {
                tips.Show(inputNotPhoneNumberStr);
                return false;
            }

            if (!verifyCode.IsInputValid)
            {
                tips.Show("请输入正确的验证码", false);
                return false;
            }

            tips.Show($"请点击\"{next.txtInfo.text}\"", false);
            return true;
        }

        void ShowCountDown()
        {
            send.Show(false);

            sendCountdown.Show(true);
            var duration = sendCountdownTime;

            // Killing any sequence with the same id first keeps a repeated send from running two
            // countdowns at once.
            DOTween.Kill(sendCountdown, false);
            DOTween.Sequence().SetId(sendCountdown).AppendCallback(() =>
                {
                    // With 120, the label counts down from 120 to 1 at one-second steps, and on
                    // the 121st tick send reappears. The loop is infinite, so later ticks reapply
                    // that state until OnClose or the next ShowCountDown kills it.
                    if (duration > 0)
                    {
                        sendCountdown.Show(string.Format(sendCountdownTipFormat, $"{duration}"), false);
                    }
                    else
                    {
                        sendCountdown.Show(false);
                        send.Show(true);
                    }

                    duration -= 1;
                }).AppendInterval(1)
                .SetLoops(-1);
        }

        void OnClose()
        {
            DOTween.Kill(sendCountdown, false);
            gameObject.SetActive(false);
        }
    }
}
