/*
 * Answers an interaction request. It repeats the request's target, type, duration and effect-show
 * interval keys, and carries a RespondType where the request has auto-accept.
 */
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Events.Extends
{
    public class ServerInteractiveRespondEventData : ServerEventData
    {
        [CommField("event/to")] public IHyperlink To;
        [CommField("interactive/type")] public InteractiveType InteractiveType { get; set; }
        [CommField("interactive/duration")] public long InteractiveDuration { get; set; }
        [CommField("respond/type")] public RespondType RespondType { get; set; }
        [CommField("effect-show/interval")]
        public long EffectShowInterval { get; set; }
    }
}
