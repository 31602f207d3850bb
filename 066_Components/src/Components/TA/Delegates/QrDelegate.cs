/*
 * Runs a QR-code payment for the wechatScan and chinaPayScan keys. It creates a prepay record and
 * pushes a QR window model onto the pay view queue. It then waits on EnsurePaid until payment
 * settles or a token cancels. The window's return and confirm buttons complete a task with false
 * or true, and they cancel an internal token. That token is linked with the caller's token to stop
 * the wait. After the window is hidden, the button choice decides the result: a user cancel, a
 * retryable failure, or a one-off status check that can still yield success.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Components.Pay;
using Components.TA.Utils;
using Components.Topic.ActionTopic;
using Nornerio.CoreData.Pattern.Extends;
using Unity;

namespace Components.TA.Delegates
{
    [AutoRegister(typeof(ITransactionDelegate), Key = "wechatScan")]
    [AutoRegister(typeof(ITransactionDelegate), Key = "chinaPayScan")]
    public class QrDelegate : ITransactionDelegate
    {
        private readonly QueuedModelingViewController _viewModelQueue;
        private readonly ITradeDelegate _tradeDelegate;

        public QrDelegate(
            ITradeDelegate tradeDelegate,
            [Dependency("PayCtrler")] QueuedModelingViewController viewModelQueue
        )
        {
            _tradeDelegate = tradeDelegate;
            _viewModelQueue = viewModelQueue;
        }

        public async Task<TransactionResult> StartNewTransaction(PayTrade trade, CancellationToken cancellationToken)
        {
            var prepayData = await _tradeDelegate.CreatePrePay(trade, BuildPrepayData());
            if (prepayData == null)
            {
                return new TransactionResult { State = TransactionState.CreatePrepayFailed };
            }

            // The internal source lets the window's buttons end the wait. The linked source fires
            // on either the caller's token or the internal one.
            var internalCao = new CancellationTokenSource();
            var linkCao = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken, internalCao.Token);
            var viewTask = ShowQR(trade, prepayData, internalCao);
            var result = new TransactionResult { Trade = trade };
            var waitResult = await EnsurePaid.Start(trade.tradeId, linkCao.Token, DelayStrategy.QR);
            HideQR();
            // A completed view task means a button was pressed. If the caller cancelled instead,
            // the view task is still pending, and the EnsurePaid state is used as it is.
            if (waitResult == TransactionState.UserCanceled && viewTask.IsCompleted)
            {
                var btnResult = viewTask.Result;
                // Confirm (true) becomes UserCanceled with no retry. Return (false) becomes
                // CreatePrepayFailed with Retry set.
                result.State = btnResult ? TransactionState.UserCanceled : TransactionState.CreatePrepayFailed;
                result.Retry = !btnResult;

                if (btnResult)
                {
                    Waiting.CreateInstance("正在查询订单状态");
                    // Confirm means the user says they have paid, so one status query runs. Only a
                    // Succeed result replaces UserCanceled.
                    var satisfied = await EnsurePaid.StartOnce(trade.tradeId);
                    Waiting.ClearInstance();
                    if (satisfied == TransactionState.Succeed)
                    {
                        result.State = satisfied;
                    }
                }
            }
            else
            {
                result.State = waitResult;
            }
            return result;
        }

        private Task<bool> ShowQR(PayTrade trade, PrepayData prepayData, CancellationTokenSource cancellationTokenSource)
        {
            var tcs = new TaskCompletionSource<bool>();
            // This registration would cancel the view task if the internal source were cancelled
            // without a button press.
            var ctr = cancellationTokenSource.Token.Register(tcs.SetCanceled);
            void OperatedWithResult(bool result)
            {
                // The registration is disposed before Cancel. Otherwise Cancel would call
                // SetCanceled on a task that already has a result, and that throws.
                ctr.Dispose();
                tcs.SetResult(result);
                // Cancelling here ends the EnsurePaid wait through the linked token.
                cancellationTokenSource.Cancel();
            }
            _viewModelQueue.Push(new Components.QRCode.View.QRCodeWindow.Model
            {
                isShow = true,
                payChannel = trade.payChannel,
                url = prepayData.url,
                onReturn = () =>
                {
                    App.Topics.Publish(new ActionPayTopic(PayActionId.CancelAppPay, trade));
                    GA.Report(GADesigns.PCScanReturn);
                    OperatedWithResult(false);
                },
                onConfirm = () =>
                {
                    App.Topics.Publish(new ActionPayTopic(PayActionId.FinishAppPay, trade));
                    GA.Report(GADesigns.PCScanConfirm);
                    OperatedWithResult(true);
                }
            });

            GA.Report(GADesigns.PCScanShow);

            return tcs.Task;
        }

        private void HideQR()
        {
            _viewModelQueue.Push(new Components.QRCode.View.QRCodeWindow.Model { isShow = false });
        }

        /// <summary>
        /// A virtual hook that lets subclasses add custom prepay fields. It is empty by default.
        /// </summary>
        protected virtual System.Collections.Generic.IEnumerable<Pair> BuildPrepayData()
        {
            return Array.Empty<Pair>();
        }
    }
}
