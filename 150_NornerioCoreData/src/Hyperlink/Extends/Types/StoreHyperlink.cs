/*
 * A store hyperlink holding text, the seed to focus, seed-type filters, a target service, a reward
 * filter and several prop-store display settings. The seed id has a legacy field and a current
 * field, merged by the seedId property, and seedType is kept beside locateSeedType. Equals and
 * GetHashCode cover the same eleven members in the same order, reading the seed id only through
 * seedId.
 */
using System;
using Nornerio.CoreData.Pattern;
using Nornerio.CoreData.Prop;

namespace Nornerio.CoreData.Hyperlink.Extends.Types {
    public class StoreHyperlink : AHyperlink {
        /// <summary>
        /// Null (0) is the UnknownField member; Close carries the close key.
        /// </summary>
        public enum FinishBuyAction {
            [UnknownField]
            Null = 0,

            [CommField("close")]
            Close = 1,
        }

        [CommField("hyperlink/text")]
        public string text;

        /// <summary>
        /// Reads newSeedId first and falls back to oldSeedId only when it is null. The setter
        /// writes both fields, so each reads back the same value.
        /// </summary>
        public string seedId {
            get { return newSeedId ?? oldSeedId; }
            set {
                newSeedId = value;
                oldSeedId = value;
            }
        }

        [CommField("seed/id"), Obsolete("Using hyperlink/seed-id instead.", false)]
        public string oldSeedId;

        [CommField("hyperlink/seed-id")]
        public string newSeedId;

[CommField("type/name"),Obsolete("Using locateSeedType instead.",false)]
        public string seedType;
        
        [CommField("hyperlink/locate-seed-type")]
        public PropType[] locateSeedType;

        [CommField("prop-store/target-service")]
        public string targetServiceId;

        /// <summary>
        /// Starts as PropertyRewardType.none, so the field holds none until something assigns it.
        /// </summary>
        [CommField("reward/type")]
        public PropertyRewardType seedRewardFilter = PropertyRewardType.none;

        [CommField("prop-store/delay-show-when-gaming")]
        public bool delayShowWhenGaming { get; set; }

        [CommField("prop-store/show-seeds")]
        public string[] showSeeds { get; set; }

        [CommField("prop-store/theme")]
        public string theme { get; set; }

        [CommField("prop-store/pull-data")]
        public string[] pullData { get; set; }

        [CommField("prop-store/finish-buy-action")]
        public FinishBuyAction finishBuyAction { get; set; }

        public StoreHyperlink() {
            Type = HyperlinkType.Store;
        }

        /// <summary>
        /// Strings and enums compare by value. locateSeedType, showSeeds and pullData are arrays
        /// compared with ==, which compares references, so two links match on these only when they
        /// share the same array instances or both are null.
        /// </summary>
        protected bool Equals(StoreHyperlink other) {
            return text == other.text &&
                   seedRewardFilter == other.seedRewardFilter &&
                   seedId == other.seedId &&
                   seedType == other.seedType &&
                   locateSeedType == other.locateSeedType &&
                   showSeeds == other.showSeeds &&
                   delayShowWhenGaming == other.delayShowWhenGaming &&
                   theme == other.theme &&
                   pullData == other.pullData &&
                   finishBuyAction == other.finishBuyAction &&
                   targetServiceId == other.targetServiceId;
        }

        public override bool Equals(object obj) {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return Equals((StoreHyperlink) obj);
        }

        public override int GetHashCode() {
            unchecked {
                var hashCode = (text != null ? text.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (int) seedRewardFilter;
                hashCode = (hashCode * 397) ^ (seedId != null ? seedId.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (seedType?.GetHashCode() ?? 0);
                // An array's GetHashCode is the default reference-based one, which agrees with the
                // reference comparison in Equals.
                hashCode = (hashCode * 397) ^ (locateSeedType?.GetHashCode() ?? 0);
                hashCode = (hashCode * 397) ^ (showSeeds?.GetHashCode() ?? 0);
                hashCode = (hashCode * 397) ^ delayShowWhenGaming.GetHashCode();
                hashCode = (hashCode * 397) ^ (theme?.GetHashCode() ?? 0);
                hashCode = (hashCode * 397) ^ (pullData?.GetHashCode() ?? 0);
                hashCode = (hashCode * 397) ^ (int) finishBuyAction;
                hashCode = (hashCode * 397) ^ (targetServiceId?.GetHashCode() ?? 0);
                return hashCode;
            }
        }
    }
}
