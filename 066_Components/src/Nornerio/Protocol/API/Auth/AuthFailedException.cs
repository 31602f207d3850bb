using System;

namespace Nornerio.Protocol.API.Auth
{
    public enum ErrorReason
    {
        Unknown,
        LoginFailed,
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
