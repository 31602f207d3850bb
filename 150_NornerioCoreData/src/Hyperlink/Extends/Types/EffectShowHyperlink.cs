/*
 * Interaction effect link describing a timed animation between an initiator and an acceptor, with
 * an optional position link. Equals and GetHashCode cover all six data fields.
 */
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Hyperlink.Extends.Types
{
    /// <summary>
    /// 交互动画效果展示
    /// </summary>
    public class EffectShowHyperlink : AHyperlink
    {
        public EffectShowHyperlink()
        {
            Type = HyperlinkType.EffectShow;
        }


        /// <summary>
        /// 动画时长，动画持续屏幕上的时间
        /// </summary>
        [CommField("effect-show/duration")]
        public long Duration;

        /// <summary>
        /// 动画开始时间间隔,后续计算逻辑需要的是 item*interval
        /// </summary>
        [CommField("effect-show/interval")]
        public long Interval;

        /// <summary>
        /// 动画效果行为类型
        /// </summary>
        [CommField("effect-show/type")]
        public EffectShowType EffectShowType;

        /// <summary>
        /// 主导者名称
        /// </summary>
        [CommField("effect-show/initiator-name")]
        public string InitiatorName;

        /// <summary>
        /// 动画关联的光效位置节点
        /// </summary>
        [CommField("hyperlink/position")]
        public PositionHyperlink PositionHyperlink;

        /// <summary>
        /// 接受者名称
        /// </summary>
        [CommField("effect-show/acceptor-name")]
        public string AcceptorName;

        private bool Equals(EffectShowHyperlink other)
        {
            return Duration == other.Duration && Interval == other.Interval && EffectShowType == other.EffectShowType && InitiatorName == other.InitiatorName && PositionHyperlink == other.PositionHyperlink && AcceptorName == other.AcceptorName;
        }

        public override bool Equals(object obj)
        {
            if (obj is null) { return false; }
            if (ReferenceEquals(this, obj)) { return true; }
            // Needs an exact type match, so instances of a subclass are never equal to this class.
            if (obj.GetType() != this.GetType()) { return false; }
            return Equals((EffectShowHyperlink)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Each field is folded in by multiplying by 397 and XORing under unchecked
                // arithmetic. Example: Duration 1 and Interval 0 give 1, then 1 * 397 ^ 0 = 397,
                // before the effect type is mixed in.
                var hashCode = Duration.GetHashCode();
                hashCode = (hashCode * 397) ^ Interval.GetHashCode();
                // The enum's underlying number is mixed in directly.
                hashCode = (hashCode * 397) ^ (int)EffectShowType;
                // Null names and a null position contribute 0. The field order here differs from
                // Equals, which equality does not depend on.
                hashCode = (hashCode * 397) ^ (InitiatorName != null ? InitiatorName.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (AcceptorName != null ? AcceptorName.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (PositionHyperlink != null ? PositionHyperlink.GetHashCode() : 0);
                return hashCode;
            }
        }
    }
}
