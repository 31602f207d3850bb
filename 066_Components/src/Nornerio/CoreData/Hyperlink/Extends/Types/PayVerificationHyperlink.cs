using Nornerio.CoreData.Pattern;
using Nornerio.CoreData.Pay;

namespace Nornerio.CoreData.Hyperlink.Extends.Types {
    /// <summary>
    /// 打开支付倒计时界面
    /// </summary>
    public class PayVerificationHyperlink : AHyperlink {
        [CommField("hyperlink/seed-id")]
        public string seedId;

        [CommField("hyperlink/prop-id")]
        public string propId;

        [CommField("hyperlink/coupon-id")]
        public string couponId;

        [CommField("trade/channel")]
        public PayChannel channel;

        public PayVerificationHyperlink() {
            Type = HyperlinkType.PayVerification;
        }
    }
}
