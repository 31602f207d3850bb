/*
 * Project-level exception reporter, built as a lazily created singleton. Init registers the GA and
 * Unity reporters, plus Backtrace outside the editor. Report fans an exception out to every
 * registered reporter that accepts exceptions. The telemetry reporter is not created here: it is
 * assigned through the internal Grafana setter and exposed read-only as Telemetry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Components.Topic.ActionTopic;
using Components.UniReport.Reporter;
using GameBase;
using Nornerio.Bamboo.UniReport;
using UnityEngine;
using static GameBase.TextLog;
using Debug = UnityEngine.Debug;

namespace Components.UniReport
{
    /// <summary>
    /// 项目专属的聚合异常收集器
    /// </summary>
    public class UniReport : global::Nornerio.Bamboo.UniReport.UniReport, IExceptionReporter
    {
        #region 单列

        private static UniReport _instance;
        private ReporterGrafana _grafana;

        private UniReport()
        {
        }

        public static UniReport Instance => _instance ?? (_instance = new UniReport());

        #endregion

        /// <summary>
        /// 用于上报用户行为指标的工具
        /// </summary>
        public ReporterGrafana Telemetry => _grafana;

        internal ReporterGrafana Grafana
        {
            set => _grafana = value;
        }

        /// <summary>
        /// 初始化异常汇报渠道
        /// </summary>
        public void Init()
        {
            // Failures are collected per reporter, so one failing factory does not stop the
            // remaining reporters from being registered.
            List<Exception> exceptions = new(4);
            
            (string name, Func<IReporter> factory)[] reporters =
            {
                ("ReporterGA", () => new ReporterGA().Init()),
                ("ReporterUnity", () => new ReporterUnity().Init())
            };
            
            if (!FeatureConfig.IsInEditor)
            {
                reporters = reporters.Append(("ReporterBacktrace", () => new ReporterBacktrace().Init())).ToArray();
            }

            foreach (var (rpName, factory) in reporters)
                try
                {
                    Register(factory());
                }
                catch (Exception e)
                {
                    exceptions.Add(new Exception($"初始化{rpName}失败", e));
                }

            // If every reporter failed, there is nothing to route Report through, so the errors go
            // to the text log. For example, with 3 reporters and 3 failures they are all logged.
            // With 3 reporters and 1 failure, that single failure is sent through Report to the
            // two that registered.
            if (exceptions.Count == reporters.Length)
            {
                // 如果全部库都初始化失败的话
                // 只能用编辑器日志告诉开发人员了
                exceptions.ForEach(e => writeLine(TLogType.ltException, e.ToString()));
            }
            else
            {
                // 剩余的库用Report()发出来
                exceptions.ForEach(e => Report(e));
            }
        }

        /// <summary>
        /// 将异常分派到所有渠道
        /// </summary>
        /// <param name="exception">
        /// 要上报的异常
        /// StackTrace 在上报 Unity 引擎异常时有特殊用途
        /// </param>
        public void Report(Exception exception, params (string key, string value)[] attributes)
        {
            // Only reporters implementing IExceptionReporter receive the exception. The attributes
            // are passed unchanged to each of them.
            GetReporters().OfType<IExceptionReporter>()
                .ForEach(logger => logger.Report(exception, attributes));
        }

        public void ReportStatisticsEvent(params string[] statisticsIdPath)
        {
            // The path segments are joined with commas into one id, so ("a","b") becomes "a,b".
            // The id is published as a topic rather than reported directly.
            App.Topics.Publish(new ActionStatisticsEventTopic(string.Join(",", statisticsIdPath)));
        }
    }
}
