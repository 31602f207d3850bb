/*
 * A form that confirms an unbind or a change of the bound phone with an SMS code. UpdateView has
 * OnSendSms send the code to the number the caller already holds, then starts a cooldown
 * countdown. On next, a validated code goes to OnGotVerifyCode without closing the form, leaving
 * success handling to the caller. The labels depend on IsModify, and the close button and the
 * customer-service link call back into the model.
 */
using Components.Attributes;
using DG.Tweening;
using Components.UI;
using System;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using ViewComponents.Runtime.Script.Ext;

namespace Components.PhoneNumber
{
    /// <summary>
    /// 手机解绑页
    /// </summary>
    public class UnbindPhoneView : ModelingView<UnbindPhoneView.Model>
    {
        public class Model
        {
            public bool IsShow;

            //onSendSms：0是请求成功与否，1是成功时为null，失败时为的提示信息
            public Func<Task<(bool, string?)>> OnSendSms; //发送手机验证码到绑定手机
            public Action<string> OnGotVerifyCode; //验证码
            public Action OnCancel;

            /// <summary>
            /// This flag only chooses the next button's label between modifyStr and unbindStr.
            /// </summary>
            public bool IsModify;

            public Action OnGetCustomerService;
        }
        
        [EditorExtension.ShowAs("发送短信冷却时间，单位秒")] public int sendCountdownTime = 120;
        [EditorExtension.ShowAs("发送短信冷却时间，显示格式")] public string sendCountdownTipFormat = "{0}秒";
        [SerializeField] private InputSmsVerifyCodeView verifyCode;
        [SerializeField] [AllowNone] private Button close;
        [SerializeField] private FlagView send;
        [SerializeField] private FlagView sendCountdown;
        [SerializeField] private FlagView next;
        [SerializeField] private FlagView tips;

        [EditorExtension.ShowAs("提示语 - 输入验证码错误")]
        public string inputNotValidVerifyCodeStr = "请输入正确的验证码";

        [EditorExtension.ShowAs("按钮文字 - 解除")]
        public string unbindStr = "解除绑定";

        [EditorExtension.ShowAs("按钮文字 - 修改")]
        public string modifyStr = "修改";

        [EditorExtension.ShowAs("联系客服")]
        [SerializeField] private FlagView getCustomerService;
        
        public override async Task UpdateView(Model model)
        {
            gameObject.SetActive(model.IsShow);
            if (!model.IsShow)
            {
                return;
            }

            tips.Show($"请点击\"{send.txtInfo.text}\"，验证码将会通过短信发送到之前的手机上");

            send.Show(true);
            sendCountdown.Show(false);
            send.SetSingleListener(async () =>
            {
                try
                {
                    tips.Show("正在发送验证码...");
                    var (isOk, errMsg) = await model.OnSendSms.Invoke();
                    if (!isOk)
                    {
                        tips.Show(false);
                        MessageBox.ShowMessage(errMsg ?? "");
                    }
                    else
                    {
                        tips.Show("请查看手机短信，输入验证码。");
                    }

                    // The cooldown starts after both a success and a reported failure; an
                    // exception skips it and leaves send enabled.
                    ShowCountDown();
                }
                catch (Exception e)
                {
                    Waiting.ClearInstance();
                    DebugWrapper.LogExceptionWithExtraMessage(e, "手机解绑 - 发送验证码失败");
                    MessageBox.ShowMessage("发送验证码失败");
                }
            });

            // A valid code just clears the tip; an invalid one shows inputNotValidVerifyCodeStr.
            verifyCode.UpdateView(_ => { tips.Show(false); }, _ => { tips.Show(inputNotValidVerifyCodeStr, false); });

            if (close != null)
            {
                close.onClick.SetListener(() =>
                {
                    OnClose();
                    model.OnCancel();
                });
            }

            next.Show(model.IsModify ? modifyStr : unbindStr);
            next.SetSingleListener(() =>
            {
                if (!verifyCode.IsInputValid)
                {
                    tips.Show(inputNotValidVerifyCodeStr, false);
                    return;
                }

                // Unlike PhoneNumberAndSmsVerifyCodeView, this form stays open after handing over
                // the code, so a failed attempt can be retried with the same input.
                model.OnGotVerifyCode(verifyCode.Input);
            });
            
            getCustomerService.SetSingleListener(() => model.OnGetCustomerService?.Invoke());
            
            await Task.CompletedTask;
        }

        void ShowCountDown()
        {
            send.Show(false);

            sendCountdown.Show(true);
            var duration = sendCountdownTime;

            // Killing the sequence with the same id first prevents two countdowns from running at
            // once after a repeated send.
            DOTween.Kill(sendCountdown, false);
            DOTween.Sequence().SetId(sendCountdown).AppendCallback(() =>
                {
                    // With 120, the label counts down from 120 to 1 at one-second steps, then send
                    // returns. The sequence loops forever, reapplying that state each second until
                    // OnClose or another ShowCountDown kills it.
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

        /// <summary>
        /// Killing the countdown before deactivating stops its callback from toggling send and
        /// sendCountdown while the form is hidden.
        /// </summary>
        void OnClose()
        {
            DOTween.Kill(sendCountdown, false);
            gameObject.SetActive(false);
        }
    }
}
