/*
 * Exception tagged with a ThirdAuthFailType, raised with Cancel when SMS verification is
 * cancelled.
 */
namespace Components.Enter
{
    using System;

    public class ThirdAuthException : Exception
    {
        public ThirdAuthFailType Type { get; }

        public ThirdAuthException(ThirdAuthFailType type, string message) : base(message)
        {
            this.Type = type;
        }
    }
}
