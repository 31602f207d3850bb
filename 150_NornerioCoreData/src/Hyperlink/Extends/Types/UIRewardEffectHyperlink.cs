/*
 * A reward-effect hyperlink with a single effect level, which, unlike the fields of the other
 * hyperlinks here, carries no CommField tag.
 */
namespace Nornerio.CoreData.Hyperlink.Extends.Types {
    public class UIRewardEffectHyperlink : AHyperlink {
        public int effectLevel;

        public UIRewardEffectHyperlink() {
            Type = HyperlinkType.UIRewardEffect;
        }

        protected bool Equals(UIRewardEffectHyperlink other) {
            return effectLevel == other.effectLevel;
        }

        public override bool Equals(object obj) {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return Equals((UIRewardEffectHyperlink) obj);
        }

        public override int GetHashCode() {
            unchecked {
                // An int's GetHashCode returns the value itself, so an effectLevel of 1 gives 397
                // ^ 1 = 396.
                return (effectLevel*397) ^ (effectLevel.GetHashCode());
            }
        }
    }
}
