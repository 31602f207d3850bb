using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Nornerio.Bamboo.PubSub
{
    /// <summary>
    /// Receives the published topics whose type is one of GetSupportTopics.
    /// </summary>
    public interface ISubscriber
    {
        Task HandleTopic(object topic);
        IEnumerable<Type> GetSupportTopics();
    }

    public interface ISubscriber<T> : ISubscriber
    {
        Task HandleTopic(T topic);
    }
}
