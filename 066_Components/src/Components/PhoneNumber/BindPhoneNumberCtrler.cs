/*
 * Runs the phone binding flow. Show reads the bound number, reports whether one exists, and pushes
 * a view model whose callbacks send SMS codes, bind a new number, unbind, or open customer
 * service. The bind and unbind handlers call the third-party service with the user token. On
 * success they update both the app's cached bound number and _boundPhone. Each step is reported
 * under "BindPhone" with a step name and a detail text.
 */
using System;
using System.Threading.Tasks;
using Components.BindThirdSetting;
using Components.Enter;
using Components.ExceptionTrack;
using Nornerio.CoreData.Authorization.Extends;
using Nornerio.CoreData.Prop;
using Nornerio.Protocol.API.OAuth;
using Home2;

namespace Components.PhoneNumber
{
    public class BindPhoneNumberCtrler : SubCtrler
    {
        /// <summary>
        /// Sent as the second report field through ToString, so renaming a member changes the
        /// reported text.
        /// </summary>
        enum ReportStep
        {
            QueryBind,
            SendSms,
            BindNew,
            Unbind,
        }

        /// <summary>
        /// Bound number as last read or changed here; null after a successful unbind.
        /// </summary>
        private string _boundPhone;

        /// <param name="handleBindSuccess">绑定成功后的回调。用于处理特殊场景下需要同时提交一些奖励</param>
        public async Task Show(Func<Task> handleBindSuccess = null, Action handleBindCancel = null)
        {
            // A failure while loading or building the model is shown in a message box, and the
            // waiting indicator is cleared in every case.
            try
            {
                Waiting.CreateInstance("正在获取绑定手机信息...");
                //读取当前绑定的手机号
                _boundPhone = await App.dataUpdater.GetOrSyncUserBoundPhoneNumberAsync();

                //上报查询是否已经绑定
                bool isBound = await App.dataUpdater.IsUserBoundPhoneNumberAsync();
                Report(ReportStep.QueryBind, "isBound_"+isBound);
                // The callbacks in this model run later, when the view invokes them, so exceptions
                // they throw are not caught by the surrounding try block.
                PushToView(new BindPhoneNumberView.Model()
                {
                    isShow = true,
                    boundPhoneNumber = _boundPhone,
                    onBindNewPhoneNumber = async (phoneNumber, verifyCode) =>
                    {
                        return await OnBindNewPhone(phoneNumber, verifyCode, handleBindSuccess);
                    },
                    onUnbindPhone = OnUnbindPhone,
                    onSendSms = async (phoneNo) =>
                    {
                        var rst = await ThirdServiceComm.SendSmsVerifyCode(phoneNo);
                        // Reports "Result_" followed by the send result, then hands the result and
                        // error message back to the view as a tuple.
                        Report(ReportStep.SendSms, $"Result_{rst.Result}");
                        return (rst.Result, rst.ErrorMessage);
                    },
                    OnGetCustomerService = async () => await TopBar.OnCustomerService(),
                    Close = handleBindCancel
                });
            }
            catch (Exception e)
            {
                MessageBox.ShowMessage(ExceptionFormatter.ToUserFriendlyString(e));
            }
            finally
            {
                Waiting.ClearInstance();
            }
        }

        /// <summary>
        /// On success, the cached number is updated, the bind view is closed, and the success page
        /// is shown before handleBindSuccess runs. The result goes back to the view whether or not
        /// binding succeeded.
        /// </summary>
        private async Task<BindResult> OnBindNewPhone(string phoneNumber, string smsVerifyCode,
            Func<Task> handleBindSuccess)
        {
            Report(ReportStep.BindNew,"InputFinish");
            var rst = await ThirdServiceComm.BindThird(
                await App.dataUpdater.GetUserTokenAsync(), new PhoneVerifyData()
                {
                    MobilePhoneNumber = phoneNumber,
                    SmsVerifyCode = smsVerifyCode
                });
            
            Report(ReportStep.BindNew,$"Result_{rst.IsBound}");
            if (rst.IsBound)
            {
                App.dataUpdater.UpdateUserBoundPhoneNumber(phoneNumber);
                _boundPhone = phoneNumber;
                //先关闭手机绑定
                await PushToView(new BindPhoneNumberView.Model() { isShow = false });
                //同时，显示绑定成功提示
                await PushToView(new BindThirdView.Model()
                {
                    isShow = true,
                    pageType = BindThirdView.PageType.BindSuccess
                });
            }

            //验证绑定成功后
            if (rst.IsBound && handleBindSuccess != null)
            {
                // Awaited so its work finishes before the view gets the result; an exception here
                // reaches the view instead of rst being returned.
                await handleBindSuccess();   
            }

            return rst;
        }

        /// <summary>
        /// Unbinding sends only the SMS code, with no number; on success both the cached number and
        /// _boundPhone become null.
        /// </summary>
        private async Task<UnbindResult> OnUnbindPhone(string smsVerifyCode)
        {
            Report(ReportStep.Unbind,"InputFinish");
            var rst = await ThirdServiceComm.UnbindThird(
                await App.dataUpdater.GetUserTokenAsync(), new PhoneVerifyData()
                {
                    SmsVerifyCode = smsVerifyCode
                });
            Report(ReportStep.Unbind,$"Result_{rst.Result}");
            if (rst.Result)
            {
                App.dataUpdater.UpdateUserBoundPhoneNumber(null);
                _boundPhone = null;   
            }

            return rst;
        }

        /// <summary>
        /// Each report has three fields, for example {"BindPhone", "BindNew", "InputFinish"}.
        /// </summary>
        private void Report(ReportStep step,string info)
        {
            App.uniReport.Report(new[] { "BindPhone", step.ToString(), info });
        }
    }
}
