/*
 * Chooses how a hyperlink is presented; only QRCode carries a CommField string key.
 */
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Hyperlink
{
    /// <summary>
    /// 超链接交互类型
    /// </summary>
    public enum HyperlinkShowType
    {
        /// <summary>
        /// This member is zero and marked UnknownField, so an unset value reads as Default.
        /// </summary>
        [UnknownField]
        Default = 0,

        /// <summary>
        /// 二维码
        /// </summary>
        [CommField("hyperlink.show-type/qrcode")]
        QRCode = 1,
    }
}
