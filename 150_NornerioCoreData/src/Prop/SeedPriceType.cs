using System;
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Prop
{
    /// <summary>
    /// 道具价格类型
    /// </summary>
    [Serializable]
    public enum SeedPriceType
    {
        /// <summary>
        /// 未知
        /// </summary>
        [UnknownField]
        Unknown = -1,
        
        /// <summary>
        /// 派币购买
        /// </summary>
        [CommField("price.type/wuxing", null, PullGroup.Basic)]
        Wuxing = 0,
        
        /// <summary>
        /// 宝石购买
        /// </summary>
        [CommField("price.type/gem", null, PullGroup.Basic)]
        Gem = 1,
        
        /// <summary>
        /// 钱购买
        /// </summary>
        [CommField("price.type/money", null, PullGroup.Basic)]
        Money = 2,
        
        /// <summary>
        /// 不可购买
        /// </summary>
        [CommField("price.type/none", null, PullGroup.Basic)]
        None = 3
    }
}
