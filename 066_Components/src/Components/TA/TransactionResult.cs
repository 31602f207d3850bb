/*
 * Outcome of a payment or restore attempt, plus an extension that turns its state into a
 * user-facing Chinese message.
 */
using System.Collections.Generic;
using Components.Pay;
using Nornerio.CoreData.Prop;

namespace Components.TA
{
    public class TransactionResult
    {
        public TransactionState State;
        public PayTrade Trade;
        public string ErrorMessage;
        public bool Retry;
        /// <summary>
        /// Set by RestoreTransaction to the per-transaction results of a recovery.
        /// </summary>
        public IEnumerable<TransactionResult> Additional;
    }

    public static class TransactionStateFormattor
    {
        public static string GetFriendlyErrorTips(this TransactionResult result, PropertySeed seed = null)
        {
            // VerifyTransactionFailed returns null. States without their own case, Failed
            // included, show the ErrorMessage, or an unknown-error text naming the state when it
            // is empty.
            var msg = result.State switch
            {
                TransactionState.UserCanceled => "您取消了支付",
                TransactionState.CreateTradeFailed => "创建订单失败：" + result.ErrorMessage,
                TransactionState.IapProductIdMissing => "商品" + (seed?.name ?? string.Empty) + "已下架，请联系客服处理！",
                TransactionState.CreatePrepayFailed => "创建预支付订单失败！",
                TransactionState.VerifyTransactionFailed => null,
                TransactionState.LoadTransactionModuleFailed => "支付模块调用失败！" + Components.ExceptionTrack.ExceptionFormatter.ReinstallTips(),
                TransactionState.NoPendingTransaction => "没有未完成的交易",
                TransactionState.EnsureTradePaidTimeout => "订单查询超时，请稍后在道具包中确认",
                _ => string.IsNullOrEmpty(result.ErrorMessage) ? $"未知错误：[{result.State}]" : result.ErrorMessage
            };
            return msg;
        }
    }
}
