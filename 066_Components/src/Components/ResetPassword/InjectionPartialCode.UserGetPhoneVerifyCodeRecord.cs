/*
 * Plain data record holding two timing values for a phone verify-code request.
 */
namespace Components.ResetPassword
{
    public class UserGetPhoneVerifyCodeRecord
    {
        public float receiveInSecond;
        public long cooldownInMS;
    }
}
