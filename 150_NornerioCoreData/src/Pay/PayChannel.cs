/*
 * Lists payment channels; the named channels carry a CommField attribute with their channel string
 * key in the Basic pull group, and unknown (0) is marked UnknownField.
 */
using Nornerio.CoreData.Pattern; 

namespace Nornerio.CoreData.Pay
{
    /// <summary>
    /// 支付渠道
    /// </summary>
    public enum PayChannel
    {
        //未识别的支付渠道
        [UnknownField] unknown = 0,
        [CommField("ios-app", null, PullGroup.Basic)] //IOS平台
        applePay,
        [CommField("wx-app", null, PullGroup.Basic)] //WX平台
        wechatApp,
        [CommField("ali-app", null, PullGroup.Basic)] //ALI平台
        aliApp,
        [CommField("wx-scan", null, PullGroup.Basic)] //WX二维码
        wechatScan,
        [CommField("ali-scan", null, PullGroup.Basic)] //ALI二维码
        aliScan,
        [CommField("hw-iap", null, PullGroup.Basic)] //华为pay
        huaWei,
        [CommField("mi-iap", null, PullGroup.Basic)] //小米pay
        xiaoMi,
        [CommField("cp-scan", null, PullGroup.Basic)] //银联Pay
        chinaPayScan,
        [CommField("midas-app", null, PullGroup.Basic)] //应用宝计费
        yingyongbao,
        /// <summary>
        /// undefined still gets its own key and has the value 10, so it stays distinct from unknown
        /// at 0.
        /// </summary>
        [CommField("pay-channel/undefined", null, PullGroup.Basic)] //支付方式未定义
        undefined,
        
        [CommField("qihoo-360", null, PullGroup.Basic)] //360Pay
        qh360,
        [CommField("oppo-iap", null, PullGroup.Basic)] //oppoPay
        oppo,
        //GooglePlay
        googlePlay,
        /// <summary>
        /// googlePlay (13), Prop (14), Sp (15) and PAY_CHANNEL_WSYH (16) carry no CommField
        /// attribute.
        /// </summary>
        Prop,
        Sp,
        PAY_CHANNEL_WSYH
        
    }
}
