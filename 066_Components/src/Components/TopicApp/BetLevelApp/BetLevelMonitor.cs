/*
 * Keeps a bet-level view model in step with the user's current scene. It subscribes to scene-load
 * completion and to UserSceneUpdatedTopic. On either one, it maps the current scene's server game
 * name to a BetLevel and publishes that as a BetLevelModel. The same mapping is exposed statically
 * as CurrentLevel and is recomputed on every read.
 */
using Components.DataCenter;
using Components.Table.Scripts.BetLevelTool;
using System;
using System.Collections.Generic;
using Components.Topic;
using UniRx;

namespace Components.TopicApp.BetLevelApp
{
    public class BetLevelMonitor : TopicModel.ATopicApp
    {
        public static BetLevel CurrentLevel => UserSceneToBetType(App.database);

        protected override IEnumerable<IDisposable> SubscribeTopic(Nornerio.Bamboo.PubSub.PubSub topics)
        {
            yield return App.SceneLoader.OnSceneLoadFinish.Subscribe(OnSceneLoaded);
            yield return topics.Subscribe<UserSceneUpdatedTopic>(RefreshBetType);
        }

        /// <summary>
        /// The loaded scene type is ignored; only the current user scene decides the level.
        /// </summary>
        void OnSceneLoaded(SceneType sceneType)
        {
            RefreshBetType();
        }

        void RefreshBetType()
        {
            PublishViewModel(new BetLevelModel { Level = CurrentLevel });
        }

        static BetLevel UserSceneToBetType(GlobalDataCenter db)
        {
            // A null NowUserScene falls to the default branch, as does any name that does not
            // match exactly, so a name with a trailing space gives BetLevel.Undefined.
            switch (db.NowUserScene?.ServerGameName)
            {
                case "新手区":
                    return BetLevel.新手区;
                case "高手入门":
                    return BetLevel.高手入门;
                case "初级高手":
                    return BetLevel.初级高手;
                case "中级高手":
                    return BetLevel.中级高手;
                case "超级高手":
                    return BetLevel.超级高手;
                default:
                    return BetLevel.Undefined;
            }
        }
    }
}
