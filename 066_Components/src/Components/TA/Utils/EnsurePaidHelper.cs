/*
 * Confirms with the server that a trade has been paid by polling its status. RetryTask waits a
 * delay chosen by a strategy before each request and counts the attempts; it marks itself
 * cancelled once the strategy returns a negative delay. EnsurePaid.Start loops over RetryTask
 * until the trade is paid, the strategy gives up or the token is cancelled, while StartOnce makes
 * a single query. DelayStrategy holds the delay schedules, in seconds per attempt.
 */
using System;
using System.Threading.Tasks;
using static Components.TA.PayCenterComm;
using UniRx;

namespace Components.TA.Utils
{
    public class RetryTask<T>
    {
        private Func<Task<T>> _taskCreator;
        private Func<int, int> _delayStrategy;

        private int _retryTimes;

        public RetryTask(Func<Task<T>> taskCreator, Func<int, int> delayStrategy)
        {
            _taskCreator = taskCreator;
            _delayStrategy = delayStrategy;
            _retryTimes = 0;
        }

        public async Task<T> Retry(System.Threading.CancellationToken token)
        {
            // The delay depends on the number of attempts so far; a negative value ends retrying
            // without sending a request.
            var delay = _delayStrategy(_retryTimes);
            if (delay < 0)
            {
                IsCanceled = true;
                return default;
            }
            try
            {
                await Task.Delay(delay * 1000, token);
                // The count advances only after a completed delay, so a cancelled wait leaves it
                // unchanged and returns default.
                _retryTimes++;
            }
            catch (TaskCanceledException)
            {
                return default;
            }
            return await _taskCreator();
        }

        public bool IsCanceled { get; private set; }
    }
    
    public class EnsurePaid
    {
        public static async Task<TransactionState> Start(string tradeId, System.Threading.CancellationToken cancellationToken, 
            Func<int, int> delayStrategy)
        {
            var respWaiter = new RetryTask<RespQueryTrade>(() => RespQueryTrade.Pull(tradeId).ToTask(cancellationToken), delayStrategy);
            while (!cancellationToken.IsCancellationRequested)
            {
                var status = RespQueryTrade.TradeStatus.unknown;
                try
                {
                    // A null response, a rejected response or a failed request leaves the status
                    // unknown, and the loop tries again after the next delay.
                    var resp = await respWaiter.Retry(cancellationToken);
                    if (resp != null) status = resp.Status;
                }
                catch (Nornerio.Protocol.ResponseProtocol.ResponseValidationFailedException) { }
                catch (TaskCanceledException) { }
                catch (Exception e) { DebugWrapper.LogException(e); }
                if (status == RespQueryTrade.TradeStatus.paid) return TransactionState.Succeed;
                if (respWaiter.IsCanceled) return TransactionState.EnsureTradePaidTimeout;
            }
            // Reached only after the token is cancelled, including a cancellation during a delay.
            return TransactionState.UserCanceled;
        }
        
        
        /// <summary>
        /// One query without retries; any status other than paid, and any exception, maps to
        /// EnsureTradePaidTimeout.
        /// </summary>
        public static async Task<TransactionState> StartOnce(string tradeId)
        {
            try
            {
                var resp = await RespQueryTrade.Pull(tradeId);
                return resp.Status == RespQueryTrade.TradeStatus.paid ? 
                    TransactionState.Succeed : TransactionState.EnsureTradePaidTimeout;
            }
            catch (Nornerio.Protocol.ResponseProtocol.ResponseValidationFailedException) { }
            catch (Exception e) { DebugWrapper.LogException(e); }
            return TransactionState.EnsureTradePaidTimeout;
        }
    }
    
    public static class DelayStrategy
    {
        public static int App(int tryTimes)
        {
            // Waits 0, 1, 2 … 13 seconds before requests 1 to 14, 91 seconds in all, then returns
            // -1 to stop.
            int time = tryTimes <= 13 ? tryTimes : -1;
            return time;
        }
        
        /// <summary>
        ///  0~1s: 5s   服务器可能没有返回扫码tradeId
        ///  1s~30s(60s): 1s
        ///  30(60s)~45s(90s): 2s
        ///  45s(90s)~...: 5s
        /// </summary>
        public static int QR(int tryTimes)
        {
            // The delay is never negative, so polling with this schedule ends only on payment or
            // cancellation. For example, attempt index 1 waits 5s, 60 waits 1s, 61 waits 2s and 91
            // waits 5s.
            int delaySec = 0;
            if (tryTimes <= 1)
            {
                delaySec = 5;
            }
            else
            {
                if (tryTimes <= 60)
                {
                    delaySec = 1;
                }
                else
                {
                    delaySec = tryTimes <= 90 ? 2 : 5;
                }
            }

            return delaySec;
        }
    }
}
