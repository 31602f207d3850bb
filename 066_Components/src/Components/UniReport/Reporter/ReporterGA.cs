using Nornerio.Bamboo.UniReport;

namespace Components.UniReport.Reporter
{
    /// <summary>
    /// Sends reports as GA design events; logs go under a "Log" path named by their severity.
    /// </summary>
    public class ReporterGA : IReporter
    {
        public ReporterGA Init()
        {
            return this;
        }

        public void Report(string[] idPath, float value)
        {
            GA.Report(value, idPath);
        }

        public void Log(string message, Severity severity)
        {
            GA.Report("Log", severity.ToString(), message);
        }
    }
}
