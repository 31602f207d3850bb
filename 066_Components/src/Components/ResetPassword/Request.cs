/*
 * Declares the two request payloads for resetting a password by phone; each field is tagged with a
 * CommField key, and both share the "vercode" key.
 */
using Nornerio.CoreData.Pattern;
namespace Components.ResetPassword
{
    public class CheckPhoneVerifyCodeRequest : Request
    {
        [CommField("mobile")] public string phoneNumber;
        [CommField("vercode")] public string phoneVerifyCode;
    }

    public class ResetPasswordByPhoneRequest : Request
    {
        [CommField("pic-vcode")] public string pictureVerifyCode;
        [CommField("vercode")] public string phoneVerifyCode;
        [CommField("password")] public string newPassword;
    }
}
