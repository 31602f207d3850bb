/*
 * A red-packet recipient's WeChat profile data, each value bound from its own "wechat/..." key.
 */
using Nornerio.CoreData.Pattern;
using System;

namespace Nornerio.CoreData.Prop {
    /// <summary>
    /// 红包接收者信息
    /// </summary>
	[Serializable]
    public class RedPacketReceiver {
        [CommField("wechat/nickname")]
        public string wechatNickName;

        [CommField("wechat/open-id")]
        public string wechatOpenId;

        [CommField("wechat/head-image-url")]
        public string wechatHeadImageUrl;
    }
}
