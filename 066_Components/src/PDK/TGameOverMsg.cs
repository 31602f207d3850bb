using GameBase;

namespace PDK
{
    /// <summary>
    /// The game is over; it carries nothing.
    /// </summary>
    [EventQueueMessage("", "game.pdk")]
    public struct TGameOverMsg
    {
    }
}
