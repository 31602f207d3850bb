/*
 * Carries the new queuing state as one mutable boolean, false by default.
 */
namespace Components.Topic
{
    public class QueueStatusChangedTopic
    {
        public bool IsQueuing;
    }
}
