/*
 * Buys prop seeds and confirms them with the server, either through an external payment channel
 * via payCtrler or directly with no channel. Every successful payment trade goes to
 * ConfirmPropTrade, which calls dataUpdater.BuyProp. The result is passed to onBuySucc, or to one
 * of the failure callbacks, a message box, or the give-up topic. Init may also restore pending
 * payments automatically, either at once or after the first seed sync, and then initialises
 * payCtrler. The callbacks and payCtrler are public fields the owner must fill before Init or any
 * purchase.
 */
using System;
using UnityEngine;
using UniRx;
using System.Threading.Tasks;
using System.Linq;
using Nornerio.CoreData.Pay;
using Nornerio.CoreData.Prop;
using Components.Pay;
using Components.TA;

namespace Components.Prop
{
    public class PropBuyCtrler : SubCtrler
    {
        private const string TAG = "#Prop#";

        /// <summary>
        /// Invoked without a null check when the server answers gemNotEnough or balanceNotEnough,
        /// so both must be assigned before buying.
        /// </summary>
        public Action<PropertySeed> OnGemNotEnough;
        public Action<PropertySeed> OnNotEnoughMoney;

        /// <summary>
        /// Called after the server returns the bought property; an exception it throws is logged
        /// and makes ConfirmPropTrade return false.
        /// </summary>
        public Action<PropertySeed, Property> onBuySucc;

        public TA.PayCtrler payCtrler;

        public static bool TestBuyFail;

        public void Init()
        {
            // Automatic restore runs only when the delivery config enables it, and it always uses
            // the silent mode.
            if (App.database.gameConfig.App.AppDeliveryConfig.AutoRestorePendingPayment)
            {
                if (App.database.SeedsForSale.Any()) //因为GetSeedsForSale接口异常时database不会有seed, 所以在init里做，确保GetSeedsForSale接口已经返回
                {
                    AutoRestorePurchase();
                }
                else
                {
                    // If no seeds are loaded yet, the restore waits for the next seed sync
                    // instead.
                    App.dataUpdater.SyncSeedsEvent
                        .First()//确保每局进行一次
                        .Subscribe(_ =>
                        {
                            AutoRestorePurchase();
                        });
                }
            }

            payCtrler.Init();
        }

        PayChannel GetSingleValidPayChannel()
        {
            var payConfig = App.database.gameConfig.App.AppDeliveryConfig;
            // Only the first configured channel is used; an empty or null list yields
            // undefined.
            return payConfig.ValidPayChannels.IsNullOrEmpty() ? PayChannel.undefined : payConfig.ValidPayChannels[0];
        }

        /// <summary>
        /// Only reports the config flag for manual restore; RestorePurchase does not check it
        /// itself.
        /// </summary>
        public bool CanRestorePurchase()
        {
            return App.database.gameConfig.App.AppDeliveryConfig.CanRestorePendingPayment;
        }

        /// <summary>
        /// Manual restore: non-silent, so the waiting overlay and any failure tip are shown.
        /// </summary>
        public void RestorePurchase()
        {
            GAImportProp.RestorePurchase();
            RestoreBuy(GetSingleValidPayChannel(), false);
        }
        private void AutoRestorePurchase()
        {
            GAImportProp.RestorePurchase();
            RestoreBuy(GetSingleValidPayChannel(), true);
        }

        /// <summary>
        /// Rechecks a payment that has not arrived (the pay-check task): the channel's pending
        /// transactions are restored and confirmed as in RestorePurchase. Starts on subscribe; the
        /// seed, prop and coupon take no part in the restore.
        /// </summary>
        public IObservable<Unit> InitPayVerificationRequest(PropertySeed seed, Property prop, string couponId)
        {
            return Observable.Defer(() => RestoreBuy(GetSingleValidPayChannel(), false).ToObservable());
        }

        /// <summary>
        /// In silent mode no overlay or error tip is shown, but successful transactions are still
        /// confirmed. On success each succeeded entry in Additional is confirmed in turn, awaiting
        /// each one, using the seed stored in its own trade rather than any caller-supplied seed.
        /// </summary>
        public async Task RestoreBuy(PayChannel channel, bool silence)
        {
            if(silence is false)
                Waiting.CreateInstance("正在恢复购买");

            TransactionResult res = await payCtrler.RestoreTransaction(channel);

            // Cleared in both modes, before the result is inspected.
            Waiting.ClearInstance();
            if (res.State != TransactionState.Succeed)
            {
                if(silence is false)
                {
                    var friendlyTips = TransactionStateFormattor.GetFriendlyErrorTips(res);
                    if (string.IsNullOrEmpty(friendlyTips) is false)
                        MessageBox.ShowMessage(friendlyTips);
                }
            }
            else
            {
                foreach (var trans in res.Additional)
                {
                    if(trans.State == TransactionState.Succeed)
                    {
                        await ConfirmPropTrade(trans.Trade.seed, trans.Trade);
                    }
                }
            }  
        }

        /// <summary>
        /// Channel-less purchase: the server is asked with a null trade. The task is not awaited,
        /// so this returns before the outcome, which arrives only through onBuySucc or the failure
        /// paths.
        /// </summary>
        public void BuyPropSeed(PropertySeed seed)
        {
            GAImportProp.BuyPropSeedStart(seed.seedId);

            ConfirmPropTrade(seed, null);
        }

        /// <summary>
        /// Pays through the given channel, then confirms the result with the server.
        /// needStayInChoiceView is passed to payCtrler and also decides whether a retryable failure
        /// falls back to the channel-less purchase.
        /// </summary>
        public async Task BuyPropSeed(PropertySeed seed, PayChannel channel, bool needStayInChoiceView)
        {
            GAImportProp.PayPropSeedStart(channel, seed.seedId);

            Waiting.CreateInstance("正在支付");
            TransactionResult res = await payCtrler.PayForSeed(seed, channel, needStayInChoiceView);

            GAImportProp.PayPropSeedDone(channel, seed.seedId);

            Waiting.ClearInstance();
            if (res.State == TransactionState.Succeed)
            {
                // A null Additional means a single trade in res.Trade. Otherwise every succeeded
                // entry is confirmed, and entries may carry trades for other seeds.
                if (res.Additional is null)
                {
                    await ConfirmPropTrade(seed, res.Trade);
                }
                else
                {
                    foreach (var trans in res.Additional)
                    {
                        if (trans.State == TransactionState.Succeed)
                        {
                            await ConfirmPropTrade(trans.Trade.seed, trans.Trade);
                        }
                    }
                }
            }
            else if(res.State == TransactionState.UserPaidAndCancelWait)
            {
                BuyFailAndGiveUpCheck(seed, res);
            }
            else
            {
                // Example: a retryable failure with needStayInChoiceView true starts
                // BuyPropSeed(seed) without awaiting it, and the error tip below is still shown.
                if(res.Retry && needStayInChoiceView)
                    BuyPropSeed(seed);

                var friendlyTips = TransactionStateFormattor.GetFriendlyErrorTips(res, seed);
                if(friendlyTips != null)
                    MessageBox.ShowMessage(friendlyTips);
            }
        }

        /// <summary>
        /// Returns true only when the server returned a property and onBuySucc did not throw; every
        /// failure path returns false.
        /// </summary>
        private async Task<bool> ConfirmPropTrade(PropertySeed seed, PayTrade trade)
        {
            Property res = null;
            try
            {
                res = await App.dataUpdater.BuyProp(seed, trade)
                    .ToTask();
                GAImportProp.BuyPropSeedSucc(seed.seedId, seed.seedPrice, seed.seedPriceType);
            }
            catch (Nornerio.Protocol.ResponseProtocol.ErrorRespException exp)
            {
                var resp = exp.resp;
                // A notFound reason is dropped silently: no callback, no tip and no analytics
                // event.
                if (resp.errorReason != Nornerio.CoreData.SystemContext.ErrorReason.notFound)
                {
                    switch (resp.errorReason)
                    {
                        case Nornerio.CoreData.SystemContext.ErrorReason.gemNotEnough:
                            OnGemNotEnough(seed);
                            break;
                        case Nornerio.CoreData.SystemContext.ErrorReason.balanceNotEnough:
                            OnNotEnoughMoney(seed);
                            break;
                        default:
                            MessageBox.BadServerRespTips(exp.Message);
                            break;
                    }
                    GAImportProp.BuyPropSeedFail(seed.seedId, resp.errorReason.ToString());
                }
            }
            catch (Exception exp)
            {
                GAImportProp.BuyPropSeedFail(seed.seedId, "badNetwork");
                exp.LogExceptionWithExtraMessage($"{TAG} Buy error");
                BuyFailAndGiveUpCheck(seed, new TransactionResult { Trade = trade });
            }

            if (res != null)
            {
                try
                {
                    onBuySucc(seed, res);
                    return true;
                }
                catch (Exception exp)
                {
                    DebugWrapper.LogException(exp);
                }
            }
            return false;
        }

        /// <summary>
        /// Tells the user that payment confirmation continues in the background and publishes the
        /// topic; this class does not retry by itself.
        /// </summary>
        private void BuyFailAndGiveUpCheck(PropertySeed seed, TransactionResult transactionResult)
        {
            MessageBox.ShowMessage("暂时无法确认订单支付状态，我们将在后台持续为您确认结果。");
            App.Topics.Publish(new BuyFailAndGiveUpCheckTopic(seed, transactionResult));
        }
    }

    /// <summary>
    /// Message published on App.Topics when a purchase could not be confirmed, carrying the seed
    /// and the transaction result as given.
    /// </summary>
    public class BuyFailAndGiveUpCheckTopic
    {
        public readonly PropertySeed Seed;
        public readonly TransactionResult TransactionResult;

        public BuyFailAndGiveUpCheckTopic(PropertySeed seed, TransactionResult transactionResult)
        {
            Seed = seed;
            TransactionResult = transactionResult;
        }
    }

}
