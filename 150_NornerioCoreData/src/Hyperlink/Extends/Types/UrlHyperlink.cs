/*
 * A URL hyperlink with display text, the address, a show type and a default-browser flag. Equality
 * and hashing cover all four, with strings compared by value and null strings hashing as 0.
 */
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Hyperlink.Extends.Types {
    public class UrlHyperlink : AHyperlink {
        [CommField("hyperlink/text")]
        public string text;

        [CommField("hyperlink/url")]
        public string url;

        [CommField("hyperlink/show-type")]
        public HyperlinkShowType showType;

        /// <summary>
        /// false is passed to CommField alongside the key, and false is also the field's default as
        /// a bool.
        /// </summary>
        [CommField("hyperlink/use-default-browser", false)]
        public bool useDefaultBrowser;

        public UrlHyperlink() {
            Type = HyperlinkType.Url;
        }

        protected bool Equals(UrlHyperlink other) {
            return text == other.text &&
                   url == other.url &&
                   useDefaultBrowser == other.useDefaultBrowser &&
                   showType == other.showType;
        }

        public override bool Equals(object obj) {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return Equals((UrlHyperlink) obj);
        }

        public override int GetHashCode() {
            unchecked {
                // Folds the four fields in the order Equals lists them, each step multiplying by
                // 397 and then XOR; unchecked lets the products wrap.
                var hashCode = (text != null ? text.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (url != null ? url.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ useDefaultBrowser.GetHashCode();
                hashCode = (hashCode * 397) ^ showType.GetHashCode();
                return hashCode;
            }
        }
    }
}
