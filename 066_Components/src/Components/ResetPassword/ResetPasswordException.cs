/*
 * Exception that carries a Type tag, so the reset-password flow can tell a cancelled new-password
 * step apart from other failures.
 */
using System;

namespace Components.ResetPassword
{
    public class ResetPasswordException : Exception
    {
        public ResetPasswordException.Type ExceptionType { get; }

        public ResetPasswordException(ResetPasswordException.Type type, string message = null) : base(message)
        {
            ExceptionType = type;
        }

        public enum Type
        {
            /// <summary>输入新密码中途取消</summary>
            CancelSetNewPassword,
        }
    }
}
