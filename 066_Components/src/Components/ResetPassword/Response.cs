/*
 * Declares result types for the phone-based password reset steps, all derived from Result, so each
 * one reports success the same way: by whether its "msg" field is null.
 */
using System;
using Nornerio.CoreData.Pattern;
namespace Components.ResetPassword
{
    [Serializable]
    public class Result
    {
        [CommField("msg")]
        public string errMsg;
 
        /// <summary>
        /// Success depends only on the message, so any non-null errMsg, even an empty one, makes
        /// isSucc false.
        /// </summary>
        public bool isSucc => errMsg == null;
    }

    [Serializable]
    public class GetBindPhoneResult : Result
    {
        [CommField("mobile")]
        public string phoneNumber;
    }

    [Serializable]
    public class GetPhoneVerifyCodeResult : Result
    {
        [CommField("active-time-out")]
        public long activeTimeOutMS;
    }

    [Serializable]
    public class CheckPhoneVerifyCodeResult : Result
    {
    }

    [Serializable]
    public class ResetPasswordByPhoneResult : Result
    {
    }
}
