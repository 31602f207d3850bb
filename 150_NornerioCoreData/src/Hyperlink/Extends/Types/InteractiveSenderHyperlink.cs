/*
 * Request that starts an interaction, carrying flags, timings, display texts, a position link and
 * a recipient name. Equals and GetHashCode each cover all ten data fields. Interval binds to
 * "effect-show/interval", the same key that EffectShowHyperlink uses.
 */
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Hyperlink.Extends.Types
{
    /// <summary>
    /// 交互超链接
    /// </summary>
    public class InteractiveSenderHyperlink : AHyperlink
    {
        public InteractiveSenderHyperlink()
        {
            Type = HyperlinkType.InteractiveSender;
        }

        /// <summary>
        /// 桌伴是否可用
        /// </summary>
        [CommField("interactive/deskmate-available")]
        public bool DeskMateAvailable;

        /// <summary>
        /// 是否自动接受
        /// </summary>
        [CommField("interactive/auto-accept")]
        public bool AutoAccept;

        /// <summary>
        /// 动画 TOAST 结束提示
        /// </summary>
        [CommField("interactive/duration")]
        public long Duration;

        /// <summary>
        /// 动画 TOAST 展示类型
        /// </summary>
        [CommField("interactive/show-effect-type")]
        public InteractiveShowEffectType ShowEffectType;

        /// <summary>
        /// 交互物品类型
        /// </summary>
        [CommField("interactive/type")]
        public InteractiveType InteractiveType;

        /// <summary>
        /// 同意文案
        /// </summary>
        [CommField("interactive/agree-text")]
        public string AgreeText;

        /// <summary>
        /// 不同意文案
        /// </summary>
        [CommField("interactive/disagree-text")]
        public string DisagreeText;

        /// <summary>
        /// 动画关联的光效位置节点
        /// </summary>
        [CommField("hyperlink/position")]
        public PositionHyperlink PositionHyperlink;

        /// <summary>
        /// 动画开始
        /// </summary>
        [CommField("effect-show/interval")]
        public long Interval;

        /// <summary>
        /// 交付者
        /// </summary>
        [CommField("interactive/to")]
        public string To;

        protected bool Equals(InteractiveSenderHyperlink other)
        {
            // DeskMateAvailable and AutoAccept take part in equality, as GetHashCode mixes
            // them in.
            return DeskMateAvailable == other.DeskMateAvailable && AutoAccept == other.AutoAccept && Duration == other.Duration && ShowEffectType == other.ShowEffectType && InteractiveType == other.InteractiveType && AgreeText == other.AgreeText && DisagreeText == other.DisagreeText && PositionHyperlink == other.PositionHyperlink && To == other.To&& Interval==other.Interval;
        }

        public override bool Equals(object obj)
        {
            if (obj is null) { return false; }
            // The same instance returns true before any field is read.
            if (ReferenceEquals(this, obj)) { return true; }
            // Needs an exact type match, so a subclass instance never equals this one.
            if (obj.GetType() != GetType()) { return false; }
            return Equals((InteractiveSenderHyperlink)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // The two bools start the hash as 1 or 0. Each later field multiplies the running
                // value by 397 and XORs, and unchecked lets the product wrap.
                int hashCode = DeskMateAvailable.GetHashCode();
                // With DeskMateAvailable true and AutoAccept false, the running value is 1 * 397 ^
                // 0 = 397.
                hashCode = (hashCode * 397) ^ AutoAccept.GetHashCode();

                // The long Duration goes through long.GetHashCode, which folds in its upper 32
                // bits, unlike a plain int cast.
                hashCode = (hashCode * 397) ^ Duration.GetHashCode();
                // Enums add their underlying numbers.
                hashCode = (hashCode * 397) ^ (int)ShowEffectType;
                hashCode = (hashCode * 397) ^ (int)InteractiveType;

                // Null strings and a null position link add 0.
                hashCode = (hashCode * 397) ^ (AgreeText != null ? AgreeText.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (DisagreeText != null ? DisagreeText.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (PositionHyperlink != null ? PositionHyperlink.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (To != null ? To.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ Interval.GetHashCode();
                return hashCode;
            }
        }
    }
}
