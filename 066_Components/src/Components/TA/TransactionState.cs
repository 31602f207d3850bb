namespace Components.TA
{
    /// <summary>
    /// 交易状态，表示一笔交易的结果
    /// </summary>
    public enum TransactionState
    {
        /// <summary>
        /// 未知状态，表示交易尚未开始或状态未定义
        /// </summary>
        Unknown,

        /// <summary>
        /// 交易成功，表示交易已完成且获得内购验证结果
        /// </summary>
        Succeed,

        /// <summary>
        /// 交易被用户取消，表示用户取消了支付或交易过程
        /// </summary>
        UserCanceled,

        /// <summary>
        /// 交易失败，表示交易过程中发生错误
        /// </summary>
        Failed,

        /// <summary>
        /// 创建预约失败，表示在交易创建阶段就失败了
        /// </summary>
        CreateTradeFailed,

        /// <summary>
        /// 创建支付单失败，表示创建支付单的过程中发生错误
        /// </summary>
        CreatePrepayFailed,

        /// <summary>
        /// iOS内购需要但缺失商品Id
        /// </summary>
        IapProductIdMissing,

        /// <summary>
        /// 加载交易处理模块失败
        /// </summary>
        LoadTransactionModuleFailed,

        /// <summary>
        /// iOS内购验证失败
        /// </summary>
        VerifyTransactionFailed,

        /// <summary>
        /// iOS内购恢复交易时缺失商品
        /// </summary>
        ProductMissingWhenRestore,

        /// <summary>
        /// 创建交易后无法验证支付是否完成
        /// </summary>
        EnsureTradePaidTimeout,
        
        /// <summary>
        /// 没有等待验证的交易
        /// </summary>
        NoPendingTransaction,

        /// <summary>
        /// 用户支付成功后取消了等待业务逻辑完成
        /// </summary>
        UserPaidAndCancelWait
    }
}
