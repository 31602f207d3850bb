/*
 * Ad actions for analytics, with Undefined as the default 0.
 */
namespace GameAnalyticsSDK
{
    public enum GAAdAction
    {
        Undefined,
        Clicked,
        Show,
        FailedShow,
        RewardReceived,
        Request,
        Loaded
    }
}
