using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Hyperlink.Extends.Types {
    /// <summary>
    /// 道具下订单
    /// </summary>
    public class PropBuyHyperlink : AHyperlink {
        [CommField("hyperlink/seed-id")]
        public string seedId;

        public PropBuyHyperlink() {
            Type = HyperlinkType.PropBuy;
        }
    }
}
