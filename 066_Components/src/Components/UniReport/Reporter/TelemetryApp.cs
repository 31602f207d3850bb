/*
 * On construction, builds the Grafana reporter from the provider's current config and installs it
 * as App.uniReport.Grafana. It also sets ConnTelemetryTracker.CountIoEnabled and subscribes to
 * OnConfigChanged, so later configs are applied to the same reporter instance. On each login
 * success, the provider is refreshed from the "telemetry" entry of the dynamic config.
 */
using System;
using System.Collections.Generic;
using Components.NetWork;
using Components.Topic;
using Nornerio.Bamboo.PubSub;

namespace Components.UniReport.Reporter
{
    /// <summary>
    /// Starts the telemetry reporter from the cached backend config and applies the "telemetry"
    /// entry of the dynamic config after each login.
    /// </summary>
    public class TelemetryApp : TopicModel.ATopicApp
    {
        /// <summary>
        /// A field initializer, so the provider exists and is initialised before the constructor
        /// body reads Current.
        /// </summary>
        private readonly TelemetryConfigProvider _provider = new TelemetryConfigProvider().Init();
        private readonly ReporterGrafana _grafana;

        public TelemetryApp()
        {
            _grafana = new ReporterGrafana(_provider.Current);
            ConnTelemetryTracker.CountIoEnabled = _provider.Current.CountIo;
            App.uniReport.Grafana = _grafana;
            // Both the reporter's senders and the CountIo switch follow each new config, keeping
            // them in step with the config the provider last reported.
            _provider.OnConfigChanged += config =>
            {
                _grafana.Apply(config);
                ConnTelemetryTracker.CountIoEnabled = config.CountIo;
            };
        }

        protected override IEnumerable<IDisposable> SubscribeTopic(PubSub topics)
        {
            yield return topics.Subscribe<LoginSuccessTopic>(OnLoginSuccess);
        }

        private void OnLoginSuccess(LoginSuccessTopic topic)
        {
            _provider.Refresh(Database.DynamicConfig.GetIn("telemetry"));
        }
    }
}
