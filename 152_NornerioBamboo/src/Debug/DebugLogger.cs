/*
 * Create fills a Logger's Info, Warning and Error slots with DebugLogger instances that each
 * forward a message to one UnityEngine.Debug method, and fills its Exception slot with a private
 * logger that passes the exception object to Debug.LogException.
 */
using System;

namespace Nornerio.Bamboo.Debug
{
    /// <summary>
    /// Loggers that write to the Unity console, one per level.
    /// </summary>
    public class DebugLogger : ILogger
    {
        private readonly Action<object> _log;

        /// <summary>
        /// Private, so instances come only from Create, each bound to a single log method.
        /// </summary>
        private DebugLogger(Action<object> log)
        {
            _log = log;
        }

        public void Log(string message)
        {
            _log(message);
        }

        public static Logger Create()
        {
            return new Logger
            {
                Info = new DebugLogger(UnityEngine.Debug.Log),
                Warning = new DebugLogger(UnityEngine.Debug.LogWarning),
                Error = new DebugLogger(UnityEngine.Debug.LogError),
                Exception = new ExceptionLogger(),
            };
        }

        private class ExceptionLogger : IExceptionLogger
        {
            public void Log(Exception exception)
            {
                UnityEngine.Debug.LogException(exception);
            }
        }
    }
}
