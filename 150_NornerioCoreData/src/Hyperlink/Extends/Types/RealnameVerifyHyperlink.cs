using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Hyperlink.Extends.Types
{
    /// <summary>
    /// 实名认证超链接：打开后弹出实名认证。
    /// </summary>
    public class RealnameVerifyHyperlink : AHyperlink
    {
        /// <summary>
        /// The tip shown on the verify dialog.
        /// </summary>
        [CommField("hyperlink/text")]
        public string text;

        /// <summary>
        /// Whether the player may close the dialog without verifying.
        /// </summary>
        [CommField("hyperlink/closeable?")]
        public bool closeable;
    }
}
