/*
 * Entry point for payments and purchase restoration. The constructor publishes the parent view
 * controller in the DI container under "PayCtrler" so channel delegates can take it as a
 * dependency, then resolves the trade delegate. Each call resolves the channel's transaction
 * delegate by the channel's string name, creates the trade and runs the transaction. Exceptions
 * from trade creation and from the transaction are turned into failure results. Init hands the
 * seeds for sale to every registered ITransactionInit, either at once or after the first seed
 * sync.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Components.Pay;
using Components.PropSystem;
using Components.TA.Delegates;
using Nornerio.CoreData.Prop;
using Nornerio.CoreData.Pay;
using UniRx;
using Unity;
using Unity.Resolution;

namespace Components.TA
{
    public class PayCtrler : SubCtrler
    {
        public PayCtrler(QueuedModelingViewController parent) : base(parent)
        {
            // Delegates such as AlQrDelegate take this instance through [Dependency("PayCtrler")],
            // so this registration has to exist before they are resolved.
            App.DIContainer.RegisterInstance("PayCtrler", parent);
            _tradeDelegate = App.DIContainer.Resolve<ITradeDelegate>();
        }

        #region channel delegate
        
        private readonly ITradeDelegate _tradeDelegate;
        private const string TAG = "#PayCtrler# ";

        public void Init()
        {
            var seedSold = App.database.PropServices.Get(PropServiceId.Backend).Database.SeedsForSale;
            // When the backend already lists seeds, initializers run immediately; otherwise only
            // the first SyncSeedsEvent triggers them, and later syncs are ignored.
            if (seedSold.Length > 0)
            {
                InitWithSeeds(App.database.SeedsForSale.ToArray());
                return;
            }
            App.dataUpdater.SyncSeedsEvent.First().Subscribe(InitWithSeeds);
        }

        public async Task<TransactionResult> PayForSeed(PropertySeed seed, PayChannel channel, bool needStayInChoiceView)
        {
            // IAP channels fail early with IapProductIdMissing when the seed has no product id for
            // that channel, before any trade is created.
            if (channel.IsIapChannel())
            {
                if (string.IsNullOrEmpty(seed.GetIapProductId(channel)))
                {
                    return new TransactionResult
                    {
                        State = TransactionState.IapProductIdMissing
                    };
                }
            }
            
            // The channel's ToString value is the registration key: for example a channel whose
            // name is aliScan resolves AlQrDelegate. A missing registration gives
            // LoadTransactionModuleFailed.
            var transactionModule = App.DIContainer.TryResolve<ITransactionDelegate>(channel.ToString());
            if (transactionModule == null)
            {
                return new TransactionResult
                {
                    State = TransactionState.LoadTransactionModuleFailed
                };
            }
            PayTrade trade = null;

            try
            {
                trade = await _tradeDelegate.CreateTrade(seed, channel);
            }
            catch (Exception e)
            {
                return new TransactionResult
                {
                    State = TransactionState.CreateTradeFailed,
                    ErrorMessage = e.Message
                };
            }
            
            try
            {
                // No cancellation token is passed, so confirmation in app delegates ends by
                // success or timeout and never by cancellation.
                var result = await transactionModule.StartNewTransaction(trade, CancellationToken.None);
                // Fills Trade when the delegate returned early without setting it, as after a
                // failed prepay.
                result.Trade ??= trade;
                return result;
            }
            catch (Exception e)
            {
                LogException(e, "pay-error");
                return new TransactionResult
                {
                    State = TransactionState.Failed,
                    ErrorMessage = "支付失败：" + e.Message
                };
            }
        }

        public async Task<TransactionResult> RestoreTransaction(PayChannel channel)
        {
            var transactionModule = App.DIContainer.TryResolve<IRecoverableTransactionDelegate>(channel.ToString());
            if (transactionModule == null)
            {
                return new TransactionResult
                {
                    State = TransactionState.LoadTransactionModuleFailed
                };
            }
            try
            {
                // Null or empty recovery results give NoPendingTransaction; any other results give
                // Succeed, with the individual results kept in Additional.
                var results = await transactionModule.RecoverPendingTransactions();
                return new TransactionResult
                {
                    Additional = results,
                    State = results == null || !results.Any() ? TransactionState.NoPendingTransaction : TransactionState.Succeed
                };
            }
            catch (Exception e)
            {
                LogException(e, "restore-error");
                return new TransactionResult
                {
                    State = TransactionState.Failed,
                    ErrorMessage = "恢复购买失败：" + e.Message
                };
            }
        }

        private void LogException(Exception e, string tag)
        {
            // Reports a "pay" statistics event carrying the tag, the exception type's full name
            // and its message, then logs the exception.
            App.uniReport.ReportStatisticsEvent("pay", tag, e.GetType().FullName, e.Message);
            DebugWrapper.LogException(e);
        }

        internal static void InitWithSeeds(IEnumerable<PropertySeed> seeds)
        {
            foreach (var initializer in App.DIContainer.ResolveAll<ITransactionInit>())
            {
                initializer.InitWithSeeds(seeds);
            }
        }

        #endregion
        
    }
}
