/*
 * Builds the halo list models shown at a player's seat and decides, for each non-normal halo type,
 * whether it is enabled in the current room. GetHaloStatus gathers every player's valid halo items
 * and marks a DeskMateAccumulate type enabled once enough distinct players hold it. HaloStatus
 * runs that only in RoomScene and yields null elsewhere, which leaves each model's enabled flag
 * null. When the current user's prop info changes, the subscription rebuilds their list and flags
 * items absent from the old info as new. RefreshHalosAfterGameStart pushes an enable animation
 * first and pushes each player's list only when it finishes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Components.ActivatableStoredItem;
using Components.DataCenter;
using Components.Prop.View;
using Components.Topic;
using Components.UserStoreInfo;
using Nornerio.Bamboo.PubSub;
using Nornerio.CoreData.StoredItem.Extends;
using Nornerio.CoreData.StoredItem.Extends.Halo;
using Nornerio.CoreData.User;
using UnityEngine;
using ActionTopic = Components.Topic.ActionTopic;

namespace Components.GamePropsStore.Scripts.Ctrler {
    public class HaloController : SubCtrler {
        
        private static Dictionary<HaloType, bool> GetHaloStatus(UserPropInfo[] infos)
        {
            // One counter per halo type. Types that never get a counter are absent from the
            // result, so BuildHaloList leaves their enabled flag null.
            var counter = new Dictionary<HaloType, HaloCountData>();
            infos.ForEach(info =>
            {
                info.GetValidHaloItems(App.database)
                        .Select(item => item.Seed as UserHaloItemSeed)
                        .ForEach(halo =>
                        {
                            // Normal halos never count toward any status.
                            if (halo.HaloType == HaloType.Normal)
                            {
                                return;
                            
                            }
                            // The counter is created once per type, so ConditionValue comes from
                            // the first player's item. An item of a type with no counter is
                            // skipped below.
                            if (!counter.ContainsKey(halo.HaloType) &&
                                halo.Condition == HaloCondition.DeskMateAccumulate)
                            {
                                // The type is enabled when the number of distinct players holding
                                // it reaches ConditionValue. For example, with ConditionValue 3
                                // and two holders, 3 <= 2 is false.
                                counter[halo.HaloType] = new HaloCountData((int)halo.ConditionValue, (refValue, owners) =>
                                        refValue <= owners.Count);
                            }

                            if (counter.TryGetValue(halo.HaloType, out var countData))
                            {
                                // The set ignores duplicates, so a player holding several items of
                                // one type adds that info only once.
                                countData.HitObj(info);
                            }
                        });
            });
            // The predicate is evaluated here, once per type, after every player has been counted.
            return counter.ToDictionary(c => c.Key, c => c.Value.isEnabled);
        }
        
        private static Dictionary<HaloType, bool> HaloStatus
        {
            get
            {
                if (SceneLoader.Instance.NowSceneName != SceneType.RoomScene)
                {
                    return null;
                }
                // Players whose user info or prop info is null are dropped before counting.
                return GetHaloStatus(Common.RoomDataAdapter.AllPlayers.Select(n => App.database.UserInfos[n]?.PropInfo).Where(i => i != null).ToArray());
            }
        }

        protected override IEnumerable<IDisposable> SubscribeTopic(PubSub topics) {
            yield return App.Topics.Subscribe<UserPropInfoUpdatedTopic>(topic => {
                var info = topic.NewUserInfo;
                // Only the local user's own updates refresh the view.
                if (info.userName == App.database.CurrentUsername) {
                    // The old info's valid items are the baseline for the isNew flags. With no old
                    // info, no item is flagged as new.
                    var label = BuildHaloList(info, null, topic.OldUserInfo?.GetValidHaloItems(null));
                    PushToViewNoBlocking(label);
                }
            });
        }

        public static HaloListModel BuildHaloList(UserPropInfo info, UserHaloItemSeed appendedHalo = null, IEnumerable<Nornerio.CoreData.StoredItem.UserItem> oldHalos = null)
        {
            var isEnable = HaloStatus;
            var slotIndex = Common.RoomDataAdapter.GetViewSeatIndex(info.userName);
            // Newest items come first, ordered by creation time.
            var localModels = info.GetValidHaloItems(App.database).OrderByDescending(i => i.CreatedMs).Select(haloItem =>
            {
                var haloData = (UserHaloItemSeed)haloItem.Seed;
                // enabled is null outside the room or for types with no status. Otherwise it is
                // the computed true or false.
                var haloModel = new HaloModel(haloData) {
                        expiredTime = haloItem.GetExpireTime(),
                        isNew = oldHalos != null && !oldHalos.Any(item => IsSameHaloItem(item, haloItem)),
                        enabled = isEnable != null && isEnable.TryGetValue(haloData.HaloType, out var v) ? v : (bool?)null,
                };
                return haloModel;
            });
            // An appended halo has no stored item behind it. It is always shown as new, with
            // expiredTime -1, after the stored ones.
            var networkModel = appendedHalo == null ? null : new HaloModel(appendedHalo) {
                    expiredTime = -1,
                    isNew = true,
            };

            // Appending a null networkModel and then filtering keeps the array free of empty
            // entries when no halo is appended.
            var finalModels = localModels.Append(networkModel).Where(h => h != null).ToArray();
            var resultModel = new HaloListModel() {
                index = slotIndex,
                datas = finalModels,
                isShow = true,
                onClick = statisticId => {
                    App.Topics.Publish(App.database.BuildActionClickTopic(ActionTopic.ClickId.ClickHaloItem, statisticId, info.userName));
                },
                btnOnClick = (statisticId, title) => {
                    App.Topics.Publish(App.database.BuildActionClickTopic(ActionTopic.ClickId.ClickHaloItemDetailButton, statisticId, info.userName, title));
                }
            };
            return resultModel;
        }

        /// <summary>
        /// Two items match only when creation time, raw name and id all agree and both seeds are
        /// halo seeds.
        /// </summary>
        private static bool IsSameHaloItem(Nornerio.CoreData.StoredItem.UserItem x, Nornerio.CoreData.StoredItem.UserItem y) {
            if (x.CreatedMs == y.CreatedMs) {
                if (x.Seed is UserHaloItemSeed haloSeed1 && y.Seed is UserHaloItemSeed haloSeed2) {
                    if (haloSeed1.RawName == haloSeed2.RawName) {
                        return haloSeed1.Id == haloSeed2.Id;
                    }
                }
            }

            return false;
        }
        
        /// <summary>
        /// pushToView receives the animation model first. The per-player lists are pushed from its
        /// OnAnimFinish callback, so they follow the animation.
        /// </summary>
        public static void RefreshHalosAfterGameStart(UserPropInfo[] userPropInfos, Func<object, Task> pushToView) {
            pushToView(new StoredItemEnableEffect.Model {
                    isPlayAnim = HaloStatus.Any(status => status.Value),
                    OnAnimFinish = () => {
                        foreach (var info in userPropInfos) {
                            pushToView(BuildHaloList(info));
                        }
                    }
            });
        }
        
        /// <summary>
        /// Holds the distinct objects counted for one halo type, along with the threshold and the
        /// predicate that turns the count into a status.
        /// </summary>
        private class HaloCountData {
            private int conditionValue;
            private HashSet<object> validObjSet;
            private Func<int, HashSet<object>, bool> filter;

            public HaloCountData(int conditionValue, Func<int, HashSet<object>, bool> filter) {
                this.conditionValue = conditionValue;
                this.validObjSet = new HashSet<object>();
                this.filter = filter;
            }

            /// <summary>
            /// Recomputed on every read from the current set.
            /// </summary>
            public bool isEnabled =>filter.Invoke(conditionValue, validObjSet);

            public void HitObj(object obj) {
                validObjSet.Add(obj);
            }
        }
    }
}
