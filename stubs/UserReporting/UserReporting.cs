// Stand-in for Unity's User Reporting plug-in: a configured client, and monitors whose trigger files a report.
// No reporting service is contacted; a report is written to the Unity log.
using UnityEngine;

namespace Unity.Cloud.UserReporting.Plugin
{
    public class UserReportingClient
    {
        public int SentReports { get; private set; }

        public void SendUserReport(string summary)
        {
            SentReports++;
            Debug.LogWarning("[UserReporting] " + summary);
        }
    }

    public static class UnityUserReporting
    {
        public static UserReportingClient CurrentClient { get; private set; }

        public static void Configure()
        {
            CurrentClient = new UserReportingClient();
        }
    }
}

/// <summary>
/// A monitor files one report each time Trigger is called, through the configured client.
/// </summary>
public class UserReportingMonitor : MonoBehaviour
{
    public string MonitorName;
    public string Summary;

    protected void Trigger()
    {
        Unity.Cloud.UserReporting.Plugin.UnityUserReporting.CurrentClient?.SendUserReport($"{MonitorName}: {Summary}");
    }
}
