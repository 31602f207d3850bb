/*
 * Server state, functional or under maintenance; Unknown (0) is tagged UnknownField and has no
 * key.
 */
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Events.Extends
{
    /// <summary>服务器状态枚举。</summary>
    public enum ServerStatus
    {
        [UnknownField]
        Unknown = 0,

        /// <summary>服务器正常状态。</summary>
        [CommField("functional")]
        Functional = 1,

        /// <summary>维护状态</summary>
        [CommField("under-maintenance")]
        UnderMaintenance = 2,
    }
}
