/*
 * Actions taken after a hyperlink is opened or fetched: Use and Buy are keyed under action/,
 * Transfer uses the bare key "transfer", and Close (4) has no key.
 */
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Hyperlink
{
    /// <summary>打开或者获取超链接之后响应的动作。</summary>
    public enum ActionWhenOpen
    {
        [UnknownField]
        Unknown = 0,

        /// <summary>使用。</summary>
        [CommField("action/use")]
        Use = 1,

        /// <summary>求转让。</summary>
        [CommField("transfer")]
        Transfer = 2,

        /// <summary>购买。</summary>
        [CommField("action/buy")]
        Buy = 3,

        /// <summary>关闭。</summary>
        Close = 4,
    }
}
