/*
 * Holds string keys for prop data in an event's data dictionary. OpType's value is a
 * PropOperationType, whose keys equal OpBuy, OpGenerate, OpUse and OpAcceptTransfer.
 * GenerateOrigin's value is a PropOriginType, whose keys equal AppendBalance, Task and HaloReward.
 */
namespace Nornerio.CoreData.Events.Extends
{
    /// <summary>
    /// 道具相关数据的预定义值
    /// </summary>
    public static class PropDataNameSpace
    {
        //在IServerEvent.Data的Dictionary參数中使用

        /// <summary>道具ID, 被转移道具相关事件对应转移的新道具ID</summary>
        public const string PropId = "prop/id";

        public const string SeedId = "prop/seed-id";

        public const string OpType = "prop/op.type";       // value is PropOperationType

        public const string OpBuy = "prop/buy";

        /// <summary>
        /// No PropOperationType member carries "prop/reward"; only the legacy PropOpType.reward
        /// does.
        /// </summary>
        public const string OpReward = "prop/reward";

        public const string OpGenerate = "prop/generate";

        public const string OpUse = "prop/use";

        public const string OpAcceptTransfer = "prop/accept-transfer";

        public const string GenerateOrigin = "generate/origin";    // value is PropOriginType

        public const string Type = "type";

        public const string AppendBalance = "append-balance";

        public const string Task = "task";

        public const string HaloReward = "halo-reward";

        public const string EffectUser = "effect-user"; // 道具使用事件中目标对象的昵称，已废弃，直接从event.Users里获取就行

        /// <summary>赠送道具金额字段</summary>
        public const string Money = "money";

        /// <summary>赠送道具游戏ID字段</summary>
        public const string GameId = "game-id";

        // #golden: Money和GameId字段已废弃，server发的道具增减事件中，黄金场赠送道具信息在
        // IServerEvent.Data的Dictionary参数中存在HaloStoreId这一项里
        public const string HaloStoreId = "halo-store-id";
    }
}
