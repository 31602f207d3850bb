/*
 * Older prop operation codes keyed "prop/...". buy, generate and use share keys with
 * PropOperationType but not numbers: "prop/use" is 4 here and 3 there, so the two match by key and
 * not by cast.
 */
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Events.Extends.Legacy
{
    public enum PropOpType
    {
        [UnknownField]
        unknow = 0,
        [CommField("prop/buy")]
        buy = 1,          // 购买
        [CommField("prop/reward")]
        reward = 2,       // 奖励
        [CommField("prop/generate")]
        generate = 3,     // 自动刷新
        [CommField("prop/use")]
        use = 4,          // 使用
        [CommField("prop/show")]
        show = 5          // 显示
    }
}
