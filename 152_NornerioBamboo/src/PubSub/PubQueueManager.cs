namespace Nornerio.Bamboo.PubSub
{
    /// <summary>
    /// Named queues of a bus, by name.
    /// </summary>
    public static class PubQueueManager
    {
        public static void DetachPubQueue(PubSub pubSub, string name)
        {
            pubSub.DetachPubQueue(name);
        }
    }
}
