using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.SystemContext
{
    /// <summary>
    ///     错误原因
    /// </summary>
    public enum ErrorReason
    {
        /// <summary> 未知错误 </summary>
        [UnknownField] unknown,
        /// <summary> 无错误 </summary>
        noError,
        /// <summary> 无此用户 </summary>
        [CommField(key:"no-user")] noUser,
        /// <summary> 用户被锁 </summary>
        [CommField(key:"user-locked")] userLocked,
        /// <summary> 密码错误 </summary>
        [CommField(key:"cas-failed")] CASFailed,
        /// <summary> 权限不足 </summary>
        [CommField(key:"not-allow")] NotAllow,
        /// <summary> 不是拥有者 </summary>
        [CommField(key:"not-owner")] notOwner,
        /// <summary> 状态错误 </summary>
        [CommField(key:"status-not-ok")] statusNotOk,
        /// <summary> 不是自己的地址 </summary>
        [CommField(key:"not-your-address")] notYourAddress,
        /// <summary> 包含敏感词 </summary>
        [CommField(key:"contain-sensitive-words")] containSensitiveWords,
        /// <summary> 不可转让 </summary>
        [CommField(key:"not-transferable")] notTransferable,
        /// <summary> 验证通过未补充昵称 </summary>
        [CommField(key:"pass-no-nickname")] PassNoNickname,
        /// <summary> 没有地址 </summary>
        [CommField(key:"no-address")] NoAddress,
        /// <summary> 选项错误 </summary>
        [CommField(key:"error-option")] ErrorOption,
        /// <summary> 不可回收 </summary>
        [CommField(key:"can-not-recycle")] CanNotRecycle,
        /// <summary> 没有找到 </summary>
        [CommField(key:"not-found")] notFound,
        /// <summary> 不销售？ </summary>
        [CommField(key:"not-sale?")] notSale,
        /// <summary> 不支持此币种 </summary>
        [CommField(key:"not-support-money")] notSupportMoney,
        /// <summary> 余额不够支付 </summary>
        [CommField(key:"balance-not-enough")] balanceNotEnough,
        /// <summary> 钻石不够支付 </summary>
        // ReSharper disable once InconsistentNaming
        [CommField(key:"gem-not-enough")] gemNotEnough,
        /// <summary> 达到拥有上限 </summary>
        [CommField(key:"own-upper-limit")] ownUpperLimit,
        /// <summary> 条件不满足 </summary>
        [CommField(key:"cond-not-satisfy")] CandNotSatisfy,
        /// <summary> 没有找到交易记录 </summary>
        [CommField(key:"trade-not-found")] tradeNotFound,
        /// <summary> 交易错误 </summary>
        [CommField(key:"trade-error")] tradeError,
        /// <summary> 未结交易 </summary>
        [CommField(key:"trade-unpaid")] tradeUnpaid,
        /// <summary> 验证失败 </summary>
        [CommField(key:"verify-fail")] verifyFail,
        /// <summary> 已销售完毕 </summary>
        [CommField(key:"sale-out")] SaleOut
    }
}
