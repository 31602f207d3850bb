/*
 * Runs one payment through an external app channel. The trade delegate creates a prepay record, a
 * subclass turns it into an order, and a subclass-supplied app callback reports success, failure
 * or cancellation. A TaskCompletionSource completed by that callback or by the cancellation token
 * carries the outcome. A success reported by the app is then confirmed by polling the server
 * through EnsurePaid.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Components.Pay;
using Components.TA.Utils;
using Generic.Store;
using Nornerio.CoreData.Pattern.Extends;

namespace Components.TA.Delegates
{
    public abstract class AppTransactionDelegate<TOrder> : ITransactionDelegate where TOrder : IOrder
    {
        private readonly ITradeDelegate _tradeDelegate;

        protected AppTransactionDelegate(ITradeDelegate tradeDelegate)
        {
            _tradeDelegate = tradeDelegate;
        }

        protected abstract TOrder BuildOrder(PrepayData prepayData);
        protected abstract Action<TOrder, AppTransactionCallback> GetAppDelegate();
        
        public async Task<TransactionResult> StartNewTransaction(PayTrade trade, 
            CancellationToken cancellationToken)
        {
            var prepayData = await _tradeDelegate.CreatePrePay(trade, BuildPrepayData());
            // A null prepay returns at once with Trade unset; PayCtrler fills it in afterwards.
            if (prepayData == null)
            {
                return new TransactionResult
                {
                    State = TransactionState.CreatePrepayFailed,
                };
            }
            var order = BuildOrder(prepayData);
            var waiter = new TaskCompletionSource<bool>();
            var result = new TransactionResult
            {
                Trade = trade,
            };
            string storeError = null;
            var storeState = TransactionState.Failed;
            // The callback writes the error and state into captured locals before completing the
            // waiter, so both are already set when the await below resumes.
            GetAppDelegate()(order, (succ, err, cancel) =>
            {
                storeError = err;
                storeState = succ ? TransactionState.Succeed :
                    (cancel ? TransactionState.UserCanceled : TransactionState.Failed);
                waiter.TrySetResult(succ);
            });
            // If the token fires before the callback, the waiter is cancelled and the await
            // throws, which is reported as a user cancellation.
            using (cancellationToken.Register(waiter.SetCanceled))
            {
                try
                {
                    await waiter.Task;
                    result.ErrorMessage = storeError;
                    result.State = storeState;
                }
                catch (TaskCanceledException)
                {
                    result.State = TransactionState.UserCanceled;
                }
            }
            if (result.State == TransactionState.Succeed)
            {
                // Only a success reported by the app is checked against the server; with
                // DelayStrategy.App this ends as Succeed, EnsureTradePaidTimeout or UserCanceled.
                result.State = await EnsurePaid.Start(trade.tradeId, cancellationToken, DelayStrategy.App);
            }

            return result;
        }

        protected virtual IEnumerable<Pair> BuildPrepayData()
        {
            return Array.Empty<Pair>();
        }
    }
}
