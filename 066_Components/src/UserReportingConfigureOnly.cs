/*
 * On Start, configures Unity User Reporting only when no current client exists yet.
 */
using UnityEngine;

using Unity.Cloud.UserReporting.Plugin;

/// <summary>Plugin configure auto loader.</summary>
public class UserReportingConfigureOnly : MonoBehaviour
{
    void Start()
    {
        if (UnityUserReporting.CurrentClient == null)
            UnityUserReporting.Configure();
    }
}
