/*
 * Subscribes to the game-server entry and user-info update topics and publishes a
 * TileLayoutUpdater model with the tile layout size to use. The size comes from the user's newest
 * valid stored mahjong layout item. If that item has no size, the device's preferred size is used
 * only on server entry, and only when the dynamic config flag does not turn that off. Server types
 * outside the four listed mahjong types publish nothing.
 */
using System;
using System.Collections.Generic;
using Components.DataCenter;
using Components.Topic;
using Components.TopicModel;
using Components.UserStoreInfo;
using Components.ViewPort;
using Nornerio.Bamboo.PubSub;
using UniRx;

namespace Mahjong
{
    public class TileLayoutApp:ATopicApp
    {
        protected override IEnumerable<IDisposable> SubscribeTopic(PubSub topics)
        {
            yield return topics.Subscribe<EnterGameServerTopic>(OnEnterGameServer);
            yield return topics.Subscribe<UserPropInfoUpdatedTopic>(OnUserInfoUpdated);
        }

        private void OnUserInfoUpdated(UserPropInfoUpdatedTopic t)
        {
            //只更新当前用户的
            if(t.NewUserInfo.userName != Database.CurrentUsername) return;
            UpdateLayoutWithUserInfo(t.NewUserInfo, false);
        }

        private void OnEnterGameServer(EnterGameServerTopic t)
        {
            // The flag read is "disable-preferred?", so its negation is passed on: when true,
            // entering the server without a stored layout leaves the current layout alone.
            var enableConfig = Database.DynamicConfig.GetIn<bool>("mahjong-layout", "disable-preferred?");
            UpdateLayoutWithUserInfo(Database.UserInfo, !enableConfig);
        }

        private void UpdateLayoutWithUserInfo(Nornerio.CoreData.User.UserPropInfo info, bool updateWithPreferredIfEmpty)
        {
            
            // Only these four server game types trigger a layout update; any other type leaves the
            // layout unchanged.
            switch (Database.ServerGameType)
            {
               
                case Nornerio.CoreData.Games.ServerGameType.CloudMahjong:
                case Nornerio.CoreData.Games.ServerGameType.PlzMahjong:
                case Nornerio.CoreData.Games.ServerGameType.JiuJiuMahjong:
                case Nornerio.CoreData.Games.ServerGameType.XueZhanMahjong:
                    var currentLayoutSettingItem =
                        info.GetNewestValidStoredItem<Nornerio.CoreData.StoredItem.Extends.MahjongLayout
                            .UserMahjongLayoutItemSeed>(Database);
                    var layoutSize = currentLayoutSettingItem?.LayoutSize;
                    // User-info updates always pass false, so a user without a stored size keeps
                    // the current layout; server entry can fall back to the device's preferred
                    // size.
                    if (layoutSize != null || updateWithPreferredIfEmpty)
                    {
                        // A stored size is converted through ToTileLayoutSize, where None maps to
                        // M.
                        var s = layoutSize != null ? layoutSize.Value.ToTileLayoutSize():Database.deviceInfo.PreferredTileLayoutSize(); 
                        PublishViewModel(new TileLayoutUpdater.Model()
                        {
                            size = s
                        });
                    }
                    break;
                   
            }
        }
    }
}
