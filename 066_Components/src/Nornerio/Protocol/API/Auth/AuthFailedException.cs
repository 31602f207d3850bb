using System;

namespace Nornerio.Protocol.API.Auth
{
    public enum ErrorReason
    {
        Unknown,
        LoginFailed,
        /// <summary>
        /// 2: the object must be sent encoded; 0 through this value need no server status check.
        /// </summary>
        ObjectNeedEncoding,
        EmptyUserNameOrPassword,
        TempForbidenToLogin,
        InvalidClientToken,
        InvalidUsernameOrPassword,
        InvalidAccountStatus,
    }

    /// <summary>
    /// The auth server refused the login; Message holds the server's answer.
    /// </summary>
    public class AuthFailedException : Exception
    {
        public ErrorReason Error { get; }
        public int ResponseCode { get; }

        public AuthFailedException(ErrorReason error, int responseCode, string message) : base(message)
        {
            Error = error;
            ResponseCode = responseCode;
        }
    }
}
