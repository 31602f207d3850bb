/*
 * Declares the topic app contract, initialised with two PubSub buses and data objects.
 */
using Components.DataCenter;
using Nornerio.Bamboo.PubSub;
using Nornerio.CoreData.Pattern;
using System;

namespace Components.TopicModel
{
    public interface ITopicApp
    {
        IDisposable Init(
            PubSub topics,
            PubSub viewModels,
            GlobalDataCenter database,
            DataBaseUpdater dataBaseUpdater);
    }
}
