using System;
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Hyperlink.Extends.Types {
    /// <summary>
    /// 商品（种子）
    /// </summary>
    public class SeedHyperlink : AHyperlink {
        [CommField("hyperlink/text")]
        public string text;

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

        [CommField("action/when-open")]
        public ActionWhenOpen ActionWhenOpen;

        public SeedHyperlink() {
            Type = HyperlinkType.Seed;
        }

        protected bool Equals(SeedHyperlink other) {
            return seedId == other.seedId && text == other.text && ActionWhenOpen == other.ActionWhenOpen;
        }

        public override bool Equals(object obj) {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return Equals((SeedHyperlink) obj);
        }

        public override int GetHashCode() {
            unchecked {
                var hashCode = seedId?.GetHashCode() ?? 0;
                hashCode = (hashCode * 397) ^ (text?.GetHashCode() ?? 0);
                hashCode = (hashCode * 397) ^ (int) ActionWhenOpen;
                return hashCode;
            }
        }
    }
}
