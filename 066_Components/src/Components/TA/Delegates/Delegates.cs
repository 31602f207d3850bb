/*
 * Declares the asynchronous hooks a payment flow depends on: finding a prop seed from an in-app
 * product id and channel, recovering pending transactions, fetching third-party binding info,
 * creating a trade and then a prepay for it, starting a transaction that can be cancelled, and
 * initialising from scanned seeds. AppTransactionCallback reports success, an error string and
 * whether the user cancelled.
 */
using Nornerio.CoreData.Authorization;
using Nornerio.CoreData.Pattern.Extends;
using Nornerio.CoreData.Pay;
using Nornerio.CoreData.Prop;
using Nornerio.Protocol.API.OAuth;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Components.Pay;

namespace Components.TA.Delegates
{
    public delegate void AppTransactionCallback(bool succ, string error, bool canceled);

    /// <summary>
    /// 通过另一唯一标识查找道具数据（目前用于通过苹果支付ID查找道具）
    /// </summary>
    public interface IProductSeedDelegate
    {
        Task<PropertySeed> FindSeedByIapProductId(string iapProductId, PayChannel channel);
    }

    /// <summary>
    /// 恢复待完成的交易
    /// </summary>
    public interface IRecoverableTransactionDelegate
    {
        Task<IEnumerable<TransactionResult>> RecoverPendingTransactions();
    }

    /// <summary>
    /// 获取第三方帐号绑定信息
    /// </summary>
    public interface IThirdInfoDelegate
    {
        Task<BindResult> GetThirdInfo(ThirdOauthType type);
    }

    /// <summary>
    /// 预约的代理函数
    /// </summary>
    public interface ITradeDelegate
    {
        /// <summary>
        /// 创建预约
        /// </summary>
        /// <param name="seed">交易的道具</param>
        /// <param name="channel">支付渠道</param>
        /// <param name="isNew">用户是否要求创建新的交易</param>
        Task<PayTrade> CreateTrade(PropertySeed seed, PayChannel channel, bool isNew = true);

        /// <summary>
        /// 创建一笔支付
        /// </summary>
        Task<PrepayData> CreatePrePay(PayTrade trade, IEnumerable<Pair> customData);
    }

    public interface ITransactionDelegate
    {
        /// <summary>
        /// Takes a PayTrade, the value CreateTrade yields, so a trade must exist before a
        /// transaction starts; the token lets the caller cancel the wait.
        /// </summary>
        Task<TransactionResult> StartNewTransaction(PayTrade trade, CancellationToken cancellationToken);
    }

    /// <summary>
    /// 初始化的代理函数
    /// </summary>
    public interface ITransactionInit
    {
        /// <summary>
        /// 根据游戏客户端扫描到的道具查询为用户已生成的支付单（已购物车数据）。
        /// 并下发个绑定器，告诉它有哪些支付单。
        /// </summary>
        /// <param name="seeds">扫到的道具</param>
        /// <returns>已生成的支付单</returns>
        Task<IEnumerable<PropertySeed>> InitWithSeeds(IEnumerable<PropertySeed> seeds);
    }
}
