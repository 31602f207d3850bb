/*
 * Lets any exception be logged through DebugWrapper.LogException as an extension call.
 */
using System;

namespace Plugins.Utils
{
    public static class ExceptionExtension
    {
        public static void LogException(this Exception exception)
        {
            DebugWrapper.LogException(exception);
        }
    }
}
