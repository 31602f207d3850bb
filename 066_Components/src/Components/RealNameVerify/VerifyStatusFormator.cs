/*
 * Maps a VerifyStatus to the message shown to the user: Verified gives an empty string, while Null
 * and any value not listed fall back to the verification-required prompt.
 */
using System;

namespace Components.RealNameVerify
{
    public static class VerifyStatusFormator
    {
        public static String Format(this VerifyStatus status)
        {
            switch (status)
            {
                case VerifyStatus.VerifyFailed:
                    return "您之前提交的实名信息未通过认证，请重新填写";
                case VerifyStatus.IsMinor:
                    return "本游戏服务不提供给不满18周岁的未成年人";
                case VerifyStatus.Verified:
                    return String.Empty;
                case VerifyStatus.Null:
                default:
                    return "您需要进行实名认证才能继续游戏";
            }
        }
    }
}
