/*
 * Counts requests, successes, failures and retries, and logs the ratios after each success or
 * failure. At most once per ReportInterval seconds it passes itself to ReportFn and then clears
 * its counters.
 */
using System;
using Nornerio.Bamboo.Debug;

namespace Components.NetWork
{
    public class RequestStatistics
    {
        public int ReqCount { get; private set; }
        public int SuccCount { get; private set; }
        public int FailCount { get; private set; }
        public int RetryCount { get; private set; }

        public void NewRequest()
        {
            ReqCount++;
        }
        public void Retry()
        {
            RetryCount++;
        }

        public void Fail()
        {
            FailCount++;
            Log();
        }

        public void Succ()
        {
            SuccCount++;
            Log();
        }
        
        public Action<RequestStatistics>ReportFn
        {
            get;
            set;
        }

        /// <summary>
        /// Interval in seconds; 1800 s equals 18,000,000,000 DateTime ticks of 100 ns each in the
        /// check below.
        /// </summary>
        public float ReportInterval
        {
            get; set;
        } = 1800;
        
        long _lastReportTime;

        public ILogger Logger
        {
            get; set;
        }

        void Log()
        {
            if (ReqCount == 0)
            {
                return;
            }

            Logger?.Log($"http request statistics: total:{ReqCount}, succ:{SuccCount}[{100f * SuccCount / ReqCount:F0}%], retry:{RetryCount}[{100f * RetryCount / ReqCount:F0}%]");
            // _lastReportTime starts at 0, so the first logged result after creation always
            // triggers a report.
            if (DateTime.UtcNow.Ticks - _lastReportTime < ReportInterval * 10000000)
            {
                return;
            }
            
            ReportFn?.Invoke(this);
            
            _lastReportTime = DateTime.UtcNow.Ticks;
            // The counts are cleared only after ReportFn returns, so the callback sees the totals
            // for the whole period.
            ReqCount = SuccCount = RetryCount = 0;
        }
    }
}
