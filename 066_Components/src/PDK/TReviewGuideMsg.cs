using GameBase;

namespace PDK
{
    /// <summary>
    /// The server asks the client to show its review guide; it carries nothing.
    /// </summary>
    [EventQueueMessage("", "game.pdk")]
    public struct TReviewGuideMsg
    {
    }
}
