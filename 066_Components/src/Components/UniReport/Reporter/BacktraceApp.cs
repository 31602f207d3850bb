/*
 * Subscribes to the authentication-success topic. When a user logs in, it tags the Backtrace
 * reporter (if one is registered) and Unity's crash report handler with the new username. Any
 * exception thrown while tagging is logged, not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Components.Topic;
using Nornerio.Bamboo.PubSub;
using UnityEngine.Analytics;
using UnityEngine.CrashReportHandler;

namespace Components.UniReport.Reporter
{
	public class BacktraceApp : TopicModel.ATopicApp
	{
		/// <summary>
		/// Looked up once in the constructor from the registered reporters. It stays null when no
		/// ReporterBacktrace was registered, and then only the Unity crash metadata is set.
		/// </summary>
		private ReporterBacktrace _reporter;

		public BacktraceApp()
		{
			_reporter = App.uniReport.GetReporters().OfType<ReporterBacktrace>().FirstOrDefault();
		}

		protected override IEnumerable<IDisposable> SubscribeTopic(PubSub topics)
		{
			yield return topics.Subscribe<AuthSuccessTopic>(OnUserAuthSuccess);
		}

		private void OnUserAuthSuccess(AuthSuccessTopic topic)
		{
			try
			{
				_reporter?.SetAttribute("nornerio.username", topic.NewUsername);
				CrashReportHandler.SetUserMetadata("username", topic.NewUsername);
			}
			catch (Exception ex)
			{
				DebugWrapper.LogException(ex);
			}
		}
	}
}
