/*
 * Holds one mutable flag, AutoQueue, which stays false unless the creator sets it.
 */
namespace Components.Topic.GamePlay
{
    public class EnterGameHallTopic
    {
        public bool AutoQueue = false;
    }
}
