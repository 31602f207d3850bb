/*
 * Bundles several hyperlinks under the Combine type; with no equality override, two instances
 * compare by reference.
 */
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Hyperlink.Extends.Types
{
    /// <summary>
    /// 组合打开的超链接
    /// </summary>
    public class CombineHyperlink : AHyperlink
    {
        /// <summary>
        /// 需要组合的超链接
        /// </summary>
        [CommField("hyperlink/hyperlinks")]
        public IHyperlink[] Hyperlinks;

        public CombineHyperlink()
        {
            Type = HyperlinkType.Combine;
        }
    }
}
