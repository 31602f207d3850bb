/*
 * Sends periodic client performance statistics to the server once a login has succeeded. The login
 * subscription starts one background loop, and a flag keeps later logins from starting a second
 * one. Disposing the subscriptions stops the shared performance recorder. Each pass summarises the
 * CPU-time, FPS and memory recorders into keyword/value pairs, adds fixed device and version
 * pairs, sends them as one event and then waits one report interval.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Components.Extend;
using Components.Topic;
using Components.TopicModel;
using Crookshanks;
using Crookshanks.Core;
using Crookshanks.Core.Indicators;
using Crookshanks.Utils;
using Nornerio.Bamboo.PubSub;
using Nornerio.CoreData.Pattern.Extends;
using Zalnotia;
using UniRx;
using UnityEngine;
using ViewComponents.Async;

namespace Components.PerformanceAnalytics
{
    public class PerformanceReportApp : ATopicApp
    {
        /// <summary>
        /// Default report interval in seconds; it is replaced by a positive value from dynamic
        /// config when reporting starts.
        /// </summary>
        private float reportIntervalSeconds = 300;
        
        public PerformanceReportApp()
        {
        }

        protected override IEnumerable<IDisposable> SubscribeTopic(PubSub topics)
        {
            yield return topics.Subscribe<LoginSuccessTopic>(ReportPerformanceData);
            yield return Disposable.Create(PerformanceRecorder.Instance.Stop);
        }

        private bool isWorking;
        private void ReportPerformanceData(LoginSuccessTopic topic)
        {
            if (isWorking) return;
            isWorking = true;
            // Only a positive config value replaces the default; zero or a negative value keeps
            // 300 seconds.
            var intervalConf = App.database.DynamicConfig.GetIn<int>("performance", "event-report-interval");
            if (intervalConf > 0)
            {
                reportIntervalSeconds = intervalConf;
            }
            CapturePerformanceDataContinuously().Ignore();
        }

        private async Task CapturePerformanceDataContinuously()
        {
            var recorder = PerformanceRecorder.Instance;
            // The wait is built once, so the interval stays fixed for the life of the loop; the
            // loop ends when the application stops playing.
            var wf = new WaitForSeconds(reportIntervalSeconds);
            var commondKvPairs = new[]
            {
                Kv("type", EdnHelper.ToKw("statistics")),
                Kv("version", Configs.AppVersion),
                Kv("device-id", SystemWrapper.DeviceInfo.GetUnityDeviceId()),
                Kv("platform", SystemWrapper.DeviceInfo.GetPlatform()),
            };
            while (Application.isPlaying)
            {
                // Each recorder contributes keys under its namespace: for example "fps" gives
                // fps/max, fps/min and fps/avg. The memory entry also adds memory/warn-count and
                // memory/bad-count, the recorder's counts for ValueMark 1 and 2.
                var statisticsData = Capture(recorder.cpuRecorder,
                        "cpu-time")
                    .Concat(Capture(recorder.fpsRecorder,
                        "fps"))
                    .Concat(Capture(recorder.memoryRecorder,
                        "memory", ("warn-count", (ValueMark)1), ("bad-count", (ValueMark)2)))
                    .Concat(commondKvPairs);
                GameBase.Http.ObservableHttp.ForceRun(
                    ServerEvent.ClientSendEventComm.SendEvent(statisticsData.ToArray()));
                await (YieldInstruction) wf;
            }
        }

        private static IEnumerable<Tuple<Edn, Edn>> Capture<T>(Recorder<T> recorder, string ns,
            params (string name, ValueMark mark)[] countMarks)
            where T : IIndicator
        {
            // If reading max, min or average throws, this recorder's entries become a single
            // ns/status pair holding "invalid:" plus the exception message, so one failing
            // recorder does not stop the whole report.
            try
            {
                var valueData = new[]
                {
                    Kv(ns + "/max", recorder.Max),
                    Kv(ns + "/min", recorder.Min),
                    Kv(ns + "/avg", recorder.Average), 
                };
                var markCounts = countMarks.Select(i => Kv(ns + "/" + i.name, (float)recorder.Count(i.mark)));
                return valueData.Concat(markCounts);
            }
            catch (Exception e)
            {
                return new[]
                {
                    Kv(ns + "/status", "invalid:" + e.Message)
                };
            }
         
        }

        /// <summary>
        /// Keys become EDN keywords; the float and string overloads wrap the value as an EDN float
        /// or string and delegate here.
        /// </summary>
        private static Tuple<Edn, Edn> Kv(string key, Edn value)
        {
            return Tuple.Create(key.ToKw(), value);
        }
        
        private static Tuple<Edn, Edn> Kv(string key, float v)
        {
            return Kv(key, Edn.NewEFloat(v));
        }
        
        private static Tuple<Edn, Edn> Kv(string key, string v)
        {
            return Kv(key, Edn.NewEString(v));
        }
    }
}
