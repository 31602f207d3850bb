/*
 * Exception for account binding that tags the failure as NoBind or AutoRegFail;
 * CreateAndBindAccountAsync raises the AutoRegFail kind.
 */
using System;

namespace Components.Enter
{
    public class BindException : Exception
    {
        public enum Type
        {
            NoBind,
            AutoRegFail
        }

        public Type ExceptionType { get; }

        public BindException(Type type, string message)
            : base(message)
        {
            this.ExceptionType = type;
        }
    }
}
