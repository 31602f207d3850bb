/*
 * Wraps a single mutable real-time-communication hyperlink and adds no behavior.
 */
using Nornerio.CoreData.Hyperlink.Extends.Types;

namespace Components.Topic.HyperlinkTopics
{
    public class RtcHyperlinkTopic
    {
        public RealTimeCommunicationHyperlink Hyperlink;
    }
}
