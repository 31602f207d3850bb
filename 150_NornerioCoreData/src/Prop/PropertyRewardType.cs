using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Prop
{
    /// <summary>
    /// 道具奖励种类枚举,属于Prop奖励Task
    /// </summary>
    public enum PropertyRewardType
    {
        /// <summary>
        /// 无
        /// </summary>
        none = -1,

        /// <summary>
        /// 未知
        /// </summary>
        [UnknownField] unknow = default,
        
        /// <summary>
        /// 派币
        /// </summary>
        [CommField("reward.type/wuxing", null, PullGroup.Basic)]
        wuxing,

        /// <summary>
        /// 道具
        /// </summary>
        [CommField("reward.type/seed", null, PullGroup.Basic)]
        seed,

        /// <summary>
        /// 商品
        /// </summary>
        [CommField("reward.type/store", null, PullGroup.Basic)]
        store,

        /// <summary>
        /// 实物
        /// </summary>
        [CommField("reward.type/real", null, PullGroup.Basic)]
        goods,

        /// <summary>
        /// 话费
        /// </summary>
        [CommField("reward.type/phone-redeem", null, PullGroup.Basic)]
        telephoneCharge,

        /// <summary>
        /// 任务
        /// </summary> 
        [CommField("reward.type/task", null, PullGroup.Basic)]
        task,

        /// <summary>
        /// 抽奖
        /// </summary>
        [CommField("reward.type/lottery", null, PullGroup.Basic)]
        lottery,

        /// <summary>
        /// 宝石
        /// </summary>
        [CommField("reward.type/gem", null, PullGroup.Basic)]
        gem,

        /// <summary>
        /// 红包
        /// </summary>
        [CommField("reward.type/red-packet", null, PullGroup.Basic)]
        redPacket,

        /// <summary>
        /// 昵称
        /// </summary>
        [CommField("reward.type/nick-name", null, PullGroup.Basic)]
        nickName,

        /// <summary>
        /// 经验
        /// </summary>
        [CommField("reward.type/experience", null, PullGroup.Basic)]
        experience,
            
        /// <summary>
        /// 选择
        /// </summary>
        [CommField("reward.type/select", null, PullGroup.Basic)]
        select,
        
        /// <summary>
        /// 大额派币
        /// </summary>
        [CommField("reward.type/accumulated-store", null, PullGroup.Basic)]
        accumulatedStore,

        /// <summary>
        /// 签到
        /// </summary>
        signIn
    }
}
