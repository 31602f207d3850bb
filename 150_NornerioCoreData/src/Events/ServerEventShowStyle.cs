/*
 * Names the visual style of a server event, keyed by bare words such as "redpacket" or "wuxing"
 * rather than prefixed keys; Default (0) carries both UnknownField and the key "default", and the
 * rest run 1 to 11 without gaps.
 */
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Events
{
    /// <summary>服务器事件的展示风格枚举。</summary>
    public enum ServerEventShowStyle
    {
        [UnknownField][CommField("default")]
        Default = 0,

        [CommField("redpacket")]
        RedPacket = 1,

        [CommField("friend")]
        Friend = 2,

        [CommField("warn")]
        Warn = 3,

        [CommField("customer-service")]
        CustomerService = 4,

        [CommField("gift")]
        Gift = 5,

        [CommField("ribbon")]
        Ribbon = 6,

        [CommField("rank")]
        Rank = 7,

        [CommField("task")]
        Task = 8,

        [CommField("cup")]
        Cup = 9,

        [CommField("operation")]
        Operation = 10,

        [CommField("wuxing")]
        Wuxing = 11,
    }
}
