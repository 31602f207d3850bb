/*
 * Publishes the real-time communication link as an RtcHyperlinkTopic, leaving the work to that
 * topic's subscribers.
 */
using Components.Topic.HyperlinkTopics;
using Nornerio.Bamboo.PubSub;
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using System.Threading.Tasks;

namespace Components.HyperlinkOpeners
{
	public class RealTimeCommunicationHyperlinkOpener : AHyperlinkOpener<RealTimeCommunicationHyperlink>
	{
		private readonly IPub _topicPublisher;

		public RealTimeCommunicationHyperlinkOpener(IPub topicPublisher)
		{
			_topicPublisher = topicPublisher;
		}

		public override Task<RealTimeCommunicationHyperlink> OpenAsync(RealTimeCommunicationHyperlink hyperlink)
		{
			_topicPublisher.Publish(new RtcHyperlinkTopic()
			{
				Hyperlink = hyperlink
			});

			// Returns a completed task as soon as the topic is published; it does not wait for any
			// subscriber to finish.
			return Task.FromResult(hyperlink);
		}
	}
}
