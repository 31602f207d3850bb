using System;
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Hyperlink.Extends.Types {
    /// <summary>
    /// 打开道具页面
    /// </summary>
    public class PropHyperlink : AHyperlink {
        [CommField("hyperlink/text")]
        public string text;

        public string propId {
            get { return newPropId ?? oldPropId; }
            set {
                newPropId = value;
                oldPropId = value;
            }
        }

        [CommField("prop/id"), Obsolete("Using hyperlink/prop-id instead.", false)]
        public string oldPropId;

        [CommField("hyperlink/prop-id")]
        public string newPropId;

        [CommField("action/when-open")]
        public ActionWhenOpen ActionWhenOpen;

        public PropHyperlink() {
            Type = HyperlinkType.Prop;
        }

        protected bool Equals(PropHyperlink other) {
            return propId == other.propId && text == other.text && ActionWhenOpen == other.ActionWhenOpen;
        }

        public override bool Equals(object obj) {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return Equals((PropHyperlink) obj);
        }

        public override int GetHashCode() {
            unchecked {
                var hashCode = propId?.GetHashCode() ?? 0;
                hashCode = (hashCode * 397) ^ (text?.GetHashCode() ?? 0);
                hashCode = (hashCode * 397) ^ (int) ActionWhenOpen;
                return hashCode;
            }
        }
    }
}
