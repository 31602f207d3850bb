/*
 * Runs the bind, change and unbind phone flows by switching between three child panels: the
 * bound-number summary, the unbind/change form and the new-number form. UpdateModel shows the
 * summary when the model carries a number and the bind form when it doesn't. Choosing change or
 * unbind on the summary opens the unbind form, and a successful unbind leads into the bind form.
 * Model is a struct, so each helper works on its own copy of the caller's data, and the async
 * child updates are started without being awaited.
 */
using System;
using System.Threading.Tasks;
using DG.Tweening;
using Components.UI;
using UnityEngine;
using UnityEngine.UI;

#nullable enable

namespace Components.PhoneNumber
{
    public class BindPhoneNumberView : ModelingViewInTime<BindPhoneNumberView.Model>
    {
        [EditorExtension.ShowAs("标题文字 - 绑定")]
        public string titleBindStr = "绑定手机";

        [EditorExtension.ShowAs("标题文字 - 解除")]
        public string titleUnbindsStr = "解除绑定";

        [EditorExtension.ShowAs("标题文字 - 修改")]
        public string titleModifyStr = "修改绑定";

        [SerializeField] private BoundPhoneNumberView bound;
        [SerializeField] private PhoneNumberAndSmsVerifyCodeView bindNew;
        [SerializeField] private UnbindPhoneView unbind;
        [SerializeField] private FlagView close;
        [SerializeField] private FlagView title;

        public struct Model
        {
            public bool isShow;
            public string? boundPhoneNumber;
            public Func<string, Task<(bool, string?)>> onSendSms;
            public Func<string, string, Task<Nornerio.Protocol.API.OAuth.BindResult>> onBindNewPhoneNumber;

            public Func<string, Task<Nornerio.Protocol.API.OAuth.UnbindResult>> onUnbindPhone; //verifyCode

            //联系客服
            public Action OnGetCustomerService;
            
            public Action Close;
        }
        
        protected override void UpdateModel(Model model, ref float timeTaken)
        {
            // The view's active state follows isShow; when it is hidden nothing else is touched,
            // so the child panels keep whatever state they had.
            gameObject.SetActive(model.isShow);

            if (!model.isShow)
            {
                return;
            }

            // The close button is rebound on every shown update, so it hides the view and calls
            // the Close callback of the latest model.
            close.SetSingleListener(() =>
            {
                gameObject.SetActive(false);
                model.Close?.Invoke();
            });

            // Both null and "" mean no number is bound; the other two panels are hidden before the
            // bind form opens.
            if (string.IsNullOrEmpty(model.boundPhoneNumber))
            {
                bound.Close();
                CloseUnbindPhone();
                ShowBindNewPhone(model);
                return;
            }

            CloseBindNewPhone();
            CloseUnbindPhone();
            ShowBound(model);
        }

        /// <summary>
        /// Both summary buttons open the same unbind form and differ only in isChange, which picks
        /// the title and the IsModify button label. The empty-number guard stops either button from
        /// acting when the copy holds no number.
        /// </summary>
        private void ShowBound(Model model)
        {
            bound.Show(
                model.boundPhoneNumber!,
                onClickChangePhone: () =>
                {
                    if (string.IsNullOrEmpty(model.boundPhoneNumber))
                    {
                        return;
                    }

                    bound.Close();
                    ShowUnbind(model, true);
                },
                onClickUnbind: () =>
                {
                    if (string.IsNullOrEmpty(model.boundPhoneNumber))
                    {
                        return;
                    }

                    bound.Close();
                    ShowUnbind(model, false);
                });
        }

        /// <summary>
        /// The unbind form sends the SMS to the bound number, and the entered code is passed
        /// unchanged to onUnbindPhone; cancelling returns to the summary.
        /// </summary>
        private async void ShowUnbind(Model model, bool isChange)
        {
            title.Show(isChange ? titleModifyStr : titleUnbindsStr, false);

            await unbind.UpdateView(new UnbindPhoneView.Model
            {
                IsShow = true, IsModify = isChange, OnGetCustomerService = model.OnGetCustomerService, OnCancel = () => { ShowBound(model); },
                OnSendSms = () => model.onSendSms.Invoke(model.boundPhoneNumber!),
                OnGotVerifyCode = async verifyCode =>
                {
                    try
                    {
                        Waiting.CreateInstance("正在解除已绑定手机号...");
                        var result = await model.onUnbindPhone.Invoke(verifyCode);
                        Waiting.ClearInstance();
                        // On failure the unbind form stays open with its input, so the user can
                        // retry after reading the message.
                        if (result.Result)
                        {
                            CloseUnbindPhone();
                            // This clears only the local copy of the model. Cancelling the bind
                            // form afterwards closes the whole view.
                            model.boundPhoneNumber = default;
                            ShowBindNewPhone(model);
                        }
                        else
                        {
                            MessageBox.ShowMessage(result.ErrorMessage ?? "");
                        }
                    }
                    catch (Exception e)
                    {
                        Waiting.ClearInstance();
                        DebugWrapper.LogExceptionWithExtraMessage(e, "解绑手机失败");
                        MessageBox.ShowMessage(ExceptionTrack.ExceptionFormatter.ToUserFriendlyString(e));
                    }
                }
            });
        }

        /// <summary>
        /// PhoneNumberAndSmsVerifyCodeView hides itself right after calling OnGotVerifyCode, so
        /// every failure path here calls ShowBindNewPhone again to reopen the form; only IsBound
        /// closes it for good.
        /// </summary>
        private async void ShowBindNewPhone(Model model)
        {
            title.Show(titleBindStr, false);

            await bindNew.UpdateView(new PhoneNumberAndSmsVerifyCodeView.Model
            {
                IsShow = true,
                OnCancel = () => { gameObject.SetActive(false); model.Close?.Invoke(); },
                OnSendSms = model.onSendSms,
                OnGotVerifyCode = async (phoneNo, verifyCode) =>
                {
                    try
                    {
                        Waiting.CreateInstance("正在绑定新的手机号...");
                        var result = await model.onBindNewPhoneNumber.Invoke(phoneNo, verifyCode);
                        Waiting.ClearInstance();
                        if (result.IsBound)
                        {
                            CloseBindNewPhone();
                            model.boundPhoneNumber = phoneNo;
                        }
                        else
                        {
                            MessageBox.ShowMessage(result.ErrorMessage ?? "");
                            ShowBindNewPhone(model);
                        }
                    }
                    catch (Exception e)
                    {
                        // The spinner is cleared here as well, because the exception skips the
                        // ClearInstance call that follows the await.
                        Waiting.ClearInstance();
                        DebugWrapper.LogExceptionWithExtraMessage(e, "绑定手机失败");
                        MessageBox.ShowMessage(ExceptionTrack.ExceptionFormatter.ToUserFriendlyString(e));
                        ShowBindNewPhone(model);
                    }
                }
            });
        }

        /// <summary>
        /// A model with IsShow false only deactivates the child, so its callbacks can be left
        /// unset.
        /// </summary>
        private async void CloseBindNewPhone()
        {
            await bindNew.UpdateView(new PhoneNumberAndSmsVerifyCodeView.Model { IsShow = false });
        }

        private async void CloseUnbindPhone()
        {
            await unbind.UpdateView(new UnbindPhoneView.Model { IsShow = false });
        }
    }
}
