/*
 * A hyperlink carrying one text string, with equality and hashing based on that text alone; two
 * links with null text are equal and both hash to 0.
 */
using System;
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Hyperlink.Extends.Types {
    [Serializable]
    public class TextHyperlink : AHyperlink {
        [CommField("hyperlink/text")]
        public string text;

        public TextHyperlink() {
            Type = HyperlinkType.Text;
        }

        /// <summary>
        /// Called by the public Equals once the runtime types match; string == compares by value.
        /// </summary>
        protected bool Equals(TextHyperlink other) {
            return text == other.text;
        }

        public override bool Equals(object obj) {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return Equals((TextHyperlink) obj);
        }

        public override int GetHashCode() {
            return text?.GetHashCode() ?? 0;
        }
    }
}
