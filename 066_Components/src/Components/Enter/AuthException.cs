namespace Components.Enter
{
    using System;

    /// <summary>
    /// Carries an ExceptionType that separates a user cancellation (UserCancel) from a failure
    /// (Fail), set once by either constructor; OAuth2OauthException derives from it.
    /// </summary>
    public class AuthException : Exception
    {
        public enum Type
        {
            UserCancel,
            Fail,
        }

        public Type ExceptionType { get; }

        public AuthException(Type type, string message)
            : base(message)
        {
            this.ExceptionType = type;
        }

        public AuthException(Type type, string message, Exception innerException)
            : base(message, innerException)
        {
            this.ExceptionType = type;
        }
    }
}
