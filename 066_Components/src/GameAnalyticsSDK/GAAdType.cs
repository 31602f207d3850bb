/*
 * Ad formats for analytics events, with Undefined as the default 0.
 */
namespace GameAnalyticsSDK
{
    public enum GAAdType
    {
        Undefined,
        Video,
        RewardedVideo,
        Playable,
        Interstitial,
        OfferWall,
        Banner
    }
}
