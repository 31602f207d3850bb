/*
 * Common base of every hyperlink kind, holding only the Type discriminator; UnknownHyperlink keeps
 * Type at its enum default.
 */
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Hyperlink.Extends
{
    /// <summary>
    /// 超链接抽象
    /// </summary>
    public abstract class AHyperlink : IHyperlink
    {
        /// <summary>
        /// 超链接
        /// </summary>
        [CommField("hyperlink/type")]
        public HyperlinkType Type { get; set; }

        /// <summary>
        /// Subclasses that use this constructor set Type themselves in their own constructor
        /// bodies.
        /// </summary>
        public AHyperlink()
        {
        }

        public AHyperlink(HyperlinkType type)
        {
            Type = type;
        }
    }

    /// <summary>
    /// 不能识别的超链接类型
    /// </summary>
    public class UnknownHyperlink : AHyperlink
    {
        public UnknownHyperlink() : base()
        {
        }
    }
}
