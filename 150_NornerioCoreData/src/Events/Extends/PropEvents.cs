/*
 * Two enums for prop events: the operation performed and the origin of a prop. Their keys equal
 * the string constants in PropDataNameSpace, so a value read under OpType or GenerateOrigin can be
 * matched here by key.
 */
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Events.Extends
{
    /// <summary>道具操作的种类</summary>
    public enum PropOperationType
    {
        [UnknownField]
        Unknow = 0,
        [CommField("prop/buy")]
        Buy = 1,          // 购买
        [CommField("prop/generate")]
        Generate = 2,     // 自动刷新
        [CommField("prop/use")]
        Use = 3,          // 使用
        [CommField("prop/accept-transfer")]
        AcceptTransfer = 4 // 赠送
    }

    /// <summary>道具来源的种类</summary>
    public enum PropOriginType
    {
        [UnknownField]
        Unknown = 0,
        [CommField("append-balance")]
        AppendBalance = 1,  // 黄金场
        [CommField("task")]
        Task = 2,         // 任务
        [CommField("halo-reward")]
        HaloReward = 3    // 荣耀奖励
    }
}
