/*
 * Reply to an interaction: the item type, the kind of reply, the item's owner and two timings. All
 * five properties take part in value equality.
 */
using Nornerio.CoreData.Pattern;
using Nornerio.CoreData.User;

namespace Nornerio.CoreData.Hyperlink.Extends.Types
{
    /// <summary>
    /// 交互应答
    /// </summary>
    public class InteractiveResponseHyperlink : AHyperlink
    {
        public InteractiveResponseHyperlink()
        {
            Type = HyperlinkType.InteractiveResponse;
        }

        /// <summary>
        /// 互动物品类型
        /// </summary>
        [CommField("interactive/type")]
        public InteractiveType InteractiveType { get; set; }

        /// <summary>
        /// 应答类型
        /// </summary>
        [CommField("respond/type")]
        public RespondType RespondType { get; set; }

        /// <summary>
        /// 物品拥有者
        /// </summary>
        [CommField("prop/owner")]
        public UserPropInfo Owner { get; set; }

        /// <summary>
        /// 动画 TOAST 结束提示
        /// </summary>
        [CommField("interactive/duration")]
        public long Duration { get; set; }


        /// <summary>
        /// 动画开始
        /// </summary>
        [CommField("effect-show/interval")]
        public long Interval { get; set; }


        /// <summary>
        /// Owner goes through the static object.Equals, which calls UserPropInfo's Equals once both
        /// sides are non-null.
        /// </summary>
        private bool Equals(InteractiveResponseHyperlink other)
        {
            // A null Owner is equal only to another null Owner.
            return InteractiveType == other.InteractiveType && RespondType == other.RespondType && Duration == other.Duration && Interval == other.Interval && Equals(Owner, other.Owner);
        }

        public override bool Equals(object obj)
        {
            if (obj is null) { return false; }
            if (ReferenceEquals(this, obj)) { return true; }
            // Requires the exact runtime type, so a subclass instance never matches.
            if (obj.GetType() != GetType()) { return false; }
            return Equals((InteractiveResponseHyperlink)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Enum values are mixed in as their underlying numbers, each step multiplying by
                // 397 and XORing under unchecked arithmetic.
                int hashCode = (int)InteractiveType;
                hashCode = (hashCode * 397) ^ (int)RespondType;
                // The long timings are cast to int, which keeps only their low 32 bits, so
                // Duration 4294967296 hashes like 0. Equal values still hash alike, so the hash
                // stays consistent with Equals.
                hashCode = (hashCode * 397) ^ (int)Duration;
                hashCode = (hashCode *397 ) ^ (int)Interval;
                // A null Owner contributes 0.
                hashCode = (hashCode * 397) ^ (Owner != null ? Owner.GetHashCode() : 0);
                return hashCode;
            }
        }
    }
   

}
