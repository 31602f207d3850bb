/*
 * Ad error kinds for analytics: Undefined is 0, Unknown is 1.
 */
namespace GameAnalyticsSDK
{
    public enum GAAdError
    {
        Undefined,
        Unknown,
        Offline,
        NoFill,
        InternalError,
        InvalidRequest,
        UnableToPrecache
    }
}
