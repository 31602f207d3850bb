using System.Threading.Tasks;

namespace Nornerio.Bamboo.PubSub
{
    public interface IPub
    {
        /// <summary>
        /// The task completes when every subscriber has handled the topic.
        /// </summary>
        Task Publish(object topic);

        /// <summary>
        /// A new queue that publishes its topics here one after another.
        /// </summary>
        IPubQueue AddPubQueue();
    }

    public interface ISub
    {
        void Subscribe(ISubscriber subscriber);
        void UnSubscribe(ISubscriber subscriber);
    }

    public interface IPubQueue
    {
        /// <summary>
        /// The task completes when the topic has been published and handled.
        /// </summary>
        Task AddToTail(object topic);
        Task AddToHead(object topic);

        /// <summary>
        /// A disabled queue keeps its topics until it is enabled again.
        /// </summary>
        void SetEnable(bool enable);
    }
}
