/*
 * Serializable game-channel message that switches one player's view, chosen by index, to a
 * ViewType, optionally animated.
 */
using GameBase;

using EventQueueMessageAttribute = GameBase.EventQueueMessageAttribute;

namespace Components.PlayerInfo
{
    /// <summary>
    /// 玩家视图切换
    /// </summary>
    [System.Serializable]
    [EventQueueMessage("", Channel = "game")]
    public struct PlayerViewTogglerModel
    {
        public int index;
        public ViewType viewType;
        public bool showAnim;
    }
}
