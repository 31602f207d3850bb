/*
 * Wraps parsed server event data for the subscriber to broadcast and dispatch.
 */
using Nornerio.CoreData.Events;


namespace Components.LocalEventSystem
{
    public class GenerateSseEvent
    {
        public readonly ServerEventData Content;

        public GenerateSseEvent(ServerEventData content)
        {
            Content = content;
        }
    }
}
