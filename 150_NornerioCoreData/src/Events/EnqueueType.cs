/*
 * Tells how an effect joins the play queue, at the tail or at the head; Unconfigured (0) is tagged
 * UnknownField and has no key.
 */
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Events
{
    public enum EnqueueType
    {
        [UnknownField]
        Unconfigured = 0,

        /// <summary>入队直接播放，如果队列中有这个时间会延时排队播放。</summary>
        [CommField("enqueue-type/tail")]
        Tail = 1,

        /// <summary>插队，打断正在播放的特效。</summary>
        [CommField("enqueue-type/head")]
        Head = 2,
    }
}
