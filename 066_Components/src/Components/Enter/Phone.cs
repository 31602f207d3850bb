/*
 * Collects a phone number and SMS code as an observable. Each subscription publishes a view model
 * that shows the input view, and the model's callbacks turn the user's actions into the stream's
 * single value, completion or error.
 */
namespace Components.Enter
{
    using Components.PhoneNumber;
    using Nornerio.CoreData.Authorization;
    using Nornerio.CoreData.Authorization.Extends;
    using UniRx;

    public static class Phone
    {
        public static bool IsSupported => true;

        public static System.IObservable<PhoneVerifyData> Auth()
        {
            return Observable.Create<PhoneVerifyData>(obs =>
            {
                PhoneNumberAndSmsVerifyCodeView.Model model = new PhoneNumberAndSmsVerifyCodeView.Model
                {
                    IsShow = true,
                    OnSendSms = async phoneNo =>
                    {
                        // Sending the SMS is delegated to the server; the view receives the
                        // success flag and error text as a tuple.
                        var result = await ThirdServiceComm.SendSmsVerifyCode(phoneNo);
                        return (result.Result, result.ErrorMessage);
                    },
                    OnGotVerifyCode = (phoneNo, smsVerifyCode) =>
                    {
                        obs.OnNext(new PhoneVerifyData
                        {
                            MobilePhoneNumber = phoneNo,
                            SmsVerifyCode = smsVerifyCode
                        });
                        obs.OnCompleted();
                    },
                    OnCancel = () =>
                    {
                        // Cancelling ends the stream with a ThirdAuthException of kind Cancel,
                        // which an awaiting caller receives as a thrown exception.
                        obs.OnError(new ThirdAuthException(ThirdAuthFailType.Cancel, "取消了短信验证码操作"));
                    }
                };

                App.viewModelPubsub.Publish(model);

                return Disposable.Empty;
            });
        }
    }
}
