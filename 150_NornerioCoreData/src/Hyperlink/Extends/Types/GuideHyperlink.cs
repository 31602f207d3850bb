/*
 * Link that starts a beginner guide, carrying four strings: a prompt, the button text, the guide
 * id and a seed id. All four take part in equality and hashing.
 */
using Nornerio.CoreData.Pattern;
using System;

namespace Nornerio.CoreData.Hyperlink.Extends.Types
{
    /// <summary>
    /// 开启新手指引
    /// </summary>
    public class GuideHyperlink : AHyperlink
    {
        /// <summary>
        /// 提示
        /// </summary>
        [CommField("hyperlink/text")]
        public string Text;

        /// <summary>
        /// 按钮文案
        /// </summary>
        [CommField("hyperlink/guide-button-text")]
        public string ButtonText;

        /// <summary>
        /// 新手指引ID
        /// </summary>
        [CommField("hyperlink/guide-id")]
        public string GuideId;

        /// <summary>
        /// 种子id
        /// </summary>
        [CommField("hyperlink/seed-id")]
        public string SeedId;

        public GuideHyperlink()
        {
            Type = HyperlinkType.Guide;
        }

        public override bool Equals(object obj)
        {
            if (obj is null) { return false; }
            if (ReferenceEquals(this, obj)) { return true; }
            // Needs an exact type match, so subclass instances are never equal.
            if (obj.GetType() != this.GetType()) { return false; }
            return Equals((GuideHyperlink)obj);
        }

        /// <summary>
        /// Private, reached only through the object overload after its null and type checks.
        /// </summary>
        private bool Equals(GuideHyperlink other)
        {
            // Strings compare by content, and two nulls are equal.
            return Text == other.Text && ButtonText == other.ButtonText && GuideId == other.GuideId && SeedId == other.SeedId;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Folded in Equals order by multiplying by 397 and XORing. Each null string adds
                // 0, so a link with all four strings null hashes to 0.
                int hashCode = (Text != null ? Text.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (ButtonText != null ? ButtonText.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (GuideId != null ? GuideId.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (SeedId != null ? SeedId.GetHashCode() : 0);
                return hashCode;
            }
        }
    }

}
