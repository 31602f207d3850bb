using System;

namespace Nornerio.Bamboo.Debug
{
    public interface ILogger
    {
        void Log(string message);
    }

    public interface IExceptionLogger
    {
        void Log(Exception exception);
    }

    /// <summary>
    /// One logger per level; a level left null is not logged.
    /// </summary>
    public class Logger
    {
        public ILogger Info { get; set; }
        public ILogger Warning { get; set; }
        public ILogger Error { get; set; }
        public IExceptionLogger Exception { get; set; }
    }

    public static class LoggerExtension
    {
        /// <summary>
        /// A logger that puts prefix and a space before each message and passes it to logger.
        /// </summary>
        public static ILogger WithPrefix(this ILogger logger, string prefix)
        {
            return new PrefixLogger(logger, prefix);
        }

        private class PrefixLogger : ILogger
        {
            private readonly ILogger _logger;
            private readonly string _prefix;

            public PrefixLogger(ILogger logger, string prefix)
            {
                _logger = logger;
                _prefix = prefix;
            }

            public void Log(string message)
            {
                _logger.Log(_prefix + " " + message);
            }
        }
    }
}
