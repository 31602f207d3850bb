/*
 * Holds how a user can act on an event: a title, a click hyperlink with its hold flag, an array of
 * ServerEventButtonData, and whether the event can be closed.
 */
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Events {
    public class ServerEventInteractionData {
        [CommField("interaction/title")]
        public string Title;
        
        [CommField("interaction/on-click")]
        public IHyperlink OnClick;
        
        [CommField("interaction/hold-event-when-click")]
        public bool IsHoldEventWhenClick;
        
        [CommField("interaction/buttons")]
        public ServerEventButtonData[] Buttons;

        [CommField("interaction/event-closeable")]
        public bool IsEventCloseable;
    }
}
