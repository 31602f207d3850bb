using System;
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Prop
{
    /// <summary>
    /// 道具状态
    /// </summary>
    [Serializable]
    public enum PropertyStatus
    {
        /// <summary>
        /// 未知
        /// </summary>
        [UnknownField] unknow = default,
        /// <summary>
        /// 已经使用
        /// </summary>
        [CommField("prop.status/used", null, PullGroup.Basic)] used,
        
        /// <summary>
        /// 失效
        /// </summary>
        [CommField("prop.status/expired", null, PullGroup.Basic)] expired,
        
        /// <summary>
        /// 未激活
        /// </summary>
        [CommField("prop.status/waiting", null, PullGroup.Basic)] waiting,
        
        /// <summary>
        /// 正常(激活)
        /// </summary>
        [CommField("prop.status/ok", null, PullGroup.Basic)] ok,

        /// <summary>
        /// 道具转赠出去后，道具所有权转移动画播放期间的状态
        /// </summary>
        [CommField("prop.status/transferring", null, PullGroup.Basic)] transferring
    }
}
