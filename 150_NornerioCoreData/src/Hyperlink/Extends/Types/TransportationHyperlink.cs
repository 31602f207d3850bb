/*
 * A transportation hyperlink describing an appearance body, hyperlinks run on click, a gift box
 * type, a show duration and a PositionHyperlink. It overrides neither Equals nor GetHashCode, so
 * both are inherited.
 */
using Nornerio.CoreData.Hyperlink.Transportation;
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Hyperlink.Extends.Types {
    public class TransportationHyperlink : AHyperlink {
        [CommField("appearance/body")]
        public string AppearanceBody;

        [CommField("operation/click")]
        public IHyperlink[] CompleteOpen;

        [CommField("appearance/container-body")]
        public GiftBoxType GiftBoxType;

        [CommField("effect-show/duration")]
        public long ShowDuration;

        [CommField("hyperlink/position")]
        public PositionHyperlink Position;

        public TransportationHyperlink() {
            Type = HyperlinkType.Transportation;
        }
    }
}
