using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Hyperlink.Transportation
{
    /// <summary>
    /// 礼盒类型
    /// </summary>
    public enum GiftBoxType
    {
        /// <summary>
        /// None at zero takes unrecognised keys. The box colours are keyed under
        /// "appearance.container-body/", not under a gift-box prefix, so searching for gift keys by
        /// name will miss them.
        /// </summary>
        [UnknownField]
        None = 0,

        /// <summary>
        /// 红
        /// </summary>
        [CommField("appearance.container-body/red")]
        Red = 1,

        /// <summary>
        /// 蓝
        /// </summary>
        [CommField("appearance.container-body/blue")]
        Blue = 2,

        /// <summary>
        /// 紫色
        /// </summary>
        [CommField("appearance.container-body/purple")]
        Purple = 3,
        Lvl1 = 4,
    }
}
