using System.Collections.Generic;

namespace Nornerio.Bamboo.UniReport
{
    public enum Severity
    {
        Debug,
        Info,
        Warning,
        Error,
        Critical
    }

    /// <summary>
    /// One reporting channel.
    /// </summary>
    public interface IReporter
    {
        /// <summary>
        /// An event named by its id path, such as {"Version", "PatchTime"}, with a value.
        /// </summary>
        void Report(string[] idPath, float value);

        void Log(string message, Severity severity);
    }

    /// <summary>
    /// Sends each report to every registered channel, in the order they were registered.
    /// </summary>
    public class UniReport
    {
        private readonly List<IReporter> _reporters = new List<IReporter>();

        public void Register(IReporter reporter)
        {
            lock (_reporters)
                _reporters.Add(reporter);
        }

        public IEnumerable<IReporter> GetReporters()
        {
            lock (_reporters)
                return _reporters.ToArray();
        }

        public void Report(string[] idPath, float value = 0f)
        {
            foreach (var reporter in GetReporters())
                reporter.Report(idPath, value);
        }

        public void Log(string message, Severity severity)
        {
            foreach (var reporter in GetReporters())
                reporter.Log(message, severity);
        }
    }
}
