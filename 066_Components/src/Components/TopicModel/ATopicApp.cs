/*
 * Base for topic apps. Init stores the topic bus, the view-model bus and the database handles,
 * then collects the subclass's subscriptions into one disposable. Subclasses publish through
 * PublishTopic and PublishViewModel, which need Init to have run, because both buses are unset
 * before it.
 */
using System;
using Components.DataCenter;
using Nornerio.Bamboo.PubSub;
using UniRx;

namespace Components.TopicModel
{
    public abstract class ATopicApp : ITopicApp
    {
        public IDisposable Init(PubSub topics, PubSub viewModels, GlobalDataCenter database, DataBaseUpdater dataBaseUpdater)
        {
            _topics = topics;
            _viewModels = viewModels;
            Database = database;
            DatabaseUpdater = dataBaseUpdater;
            // Enumerating the subclass iterator here makes each subscription, and disposing the
            // result ends them all.
            return new CompositeDisposable(SubscribeTopic(topics));
        }

        protected GlobalDataCenter Database { get; private set; }
        protected DataBaseUpdater DatabaseUpdater { get; private set; }
        PubSub _topics;
        PubSub _viewModels;

        protected abstract System.Collections.Generic.IEnumerable<IDisposable> SubscribeTopic(PubSub topics);
        protected System.Threading.Tasks.Task PublishTopic(object topic)
        {
            return _topics.Publish(topic);
        }

        protected System.Threading.Tasks.Task PublishViewModel(object topic)
        {
            return _viewModels.Publish(topic);
        }
    }
}
