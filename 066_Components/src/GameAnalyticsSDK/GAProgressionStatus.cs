/*
 * Progression statuses Start, Complete and Fail, with Undefined as 0.
 */
namespace GameAnalyticsSDK
{
    public enum GAProgressionStatus
    {
        Undefined,
        Start,
        Complete,
        Fail
    }
}
