/*
 * Mahjong channel name constants for EventQueueMessage, and a message struct tagged with the view
 * channel.
 */
using GameBase;

namespace Mahjong.Messages
{
    // C# 不支持给名称空间附加特性
    // 重新定义channel
    public static class MahjongChannels
    {
        /// <summary>
        /// These are const, so their values are compiled into each attribute and caller; changing
        /// one means rebuilding everything that uses it.
        /// </summary>
        public const string csChannelComm = "game.mahjong.comm";
        public const string csChannelView = "game.mahjong.view";
        public const string csChannelUI = "game.mahjong.ui";
    }

    /// <summary>
    ///  已弃用
    /// </summary>
    [EventQueueMessage("", MahjongChannels.csChannelView)]
    public struct g2vHiddenPai
    {
        public int seatIndex;
        public int[] tileCodes;
        public bool isHistory;
    }
}
