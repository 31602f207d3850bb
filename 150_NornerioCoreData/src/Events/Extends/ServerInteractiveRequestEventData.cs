/*
 * Requests an interaction with the hyperlink To. It gives the interaction's type, its duration, an
 * effect-show interval and whether the request is accepted automatically.
 */
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Events.Extends
{
    public class ServerInteractiveRequestEventData : ServerEventData
    {
        [CommField("event/to")] public IHyperlink To;
        /// <summary>
        /// AutoAccept is the only member not shared with ServerInteractiveRespondEventData, which
        /// otherwise uses the same keys.
        /// </summary>
        [CommField("event/auto-accept")]
        public bool AutoAccept { get; set; }
        [CommField("interactive/type")] public InteractiveType InteractiveType { get; set; }
        [CommField("interactive/duration")] public long InteractiveDuration { get; set; }
        [CommField("effect-show/interval")]
        public long EffectShowInterval { get; set; }
    }
}
