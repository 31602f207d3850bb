/*
 * Pairs a button's server data with the event it came from.
 */
using Nornerio.CoreData.Events;

namespace Components.ServerEvent.Scripts.Handler {
    public class ButtonClickEvent {
        public ServerEventButtonData data;
        public ServerEventData context;
    }
}
