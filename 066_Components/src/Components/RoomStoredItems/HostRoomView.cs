/*
 * Chooses which player's host room to show and pushes the models that dress the scene for that
 * player. HostRoomViewController picks the host from the seated players and records the host name
 * in the database. It then pushes a host entrance effect or a delayed portrait, followed by a
 * HostRoomViewModel and a tap model, through a caller-supplied callback. HostRoomView consumes
 * HostRoomViewModel and forwards the item seeds to the table, theme, skybox, and countdown views,
 * then picks background music. SetRoomView and SetMyRoomView fetch a user asynchronously for the
 * room-list and own-room screens and push the same model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Cheers;
using Components.Attributes;
using Components.Prop.View;
using GameBase;
using Nornerio.CoreData;
using Nornerio.CoreData.StoredItem;
using Nornerio.CoreData.StoredItem.Extends;
using Nornerio.CoreData.User;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using System.Threading.Tasks;
using Common.GameModel;
using Components.Avatar;
using Components.Cam;
using Components.CountDown;
using Components.DataCenter;
using Components.Extend;
using Components.GamePropsStore.Scripts.View;
using Components.HostEffect;
using Components.ResourceDatabase;
using Components.Table.Scripts.BetLevelTool;
using Components.TopicApp;
using Components.UserStoreInfo;
using UniRx;

namespace Components.RoomStoredItems
{
    using Components.Audio;

    public class HostRoomView : ModelingViewInTime<HostRoomViewModel>
    {
        [AllowNone]
        public PropStoredView table;
        [AllowNone]
        public PropStoredView theme;
        [AllowNone]
        public ABetLevelSwitcher skybox;
        [AllowNone]
        public string[] skyboxKeys;
        [AllowNone]
        public CountdownTimerPropStoredView countdownTimer;

        public bool selfInit;
        [SerializeField]
        private string testUserName;

        protected override void UpdateModel(HostRoomViewModel model, ref float timeTaken)
        {
            // seeds is null when itemDatas is null; the sub-views receive it as-is.
            var seeds = model.itemDatas?.Select(i => i.Seed).ToArray();
            if (table != null)
            {
                table.UpdateViews(seeds);
            }

            if (theme != null)
            {
                theme.UpdateViews(seeds);
            }

            // A match personality table suppresses the bet-level skybox entirely.
            if (skybox != null && !seeds.WhereSeedTypeOf<UserSimpleItemSeed>(StoredItemType.MATCH_PERSONALITY_TABLE).Any())
            {
                var pointsSeed = seeds.WhereSeedTypeOf<UserSimpleItemSeed>(StoredItemType.POINTS_PERSONALITY_TABLE)
                    .FirstOrDefault();
                // The skybox follows the bet level when no points table is present, or when that
                // table's Id is listed in skyboxKeys; any other points table leaves the skybox
                // untouched.
                if (string.IsNullOrEmpty(pointsSeed?.Id) || skyboxKeys.Contains(pointsSeed.Id))
                {
                    skybox.UpdateView(new BetLevelModel() {Level = TopicApp.BetLevelApp.BetLevelMonitor.CurrentLevel});
                }
            }

            if (countdownTimer != null)
            {
                // Only the first countdown-timer seed is used, and null is passed on when there is
                // none.
                var seed = seeds.WhereSeedTypeOf<UserSimpleItemSeed>(StoredItemType.countdownTimer)
                    .FirstOrDefault();
                countdownTimer.UpdateViews(seed);
            }

            HighlightEffectView.RefreshTableHighlight(model.itemDatas);
            // The host's own room plays the default BGM; for anyone else the BGM is chosen by tag
            // and given the room's item data.
            if(model.self)
            {
                App.AudioManager.PlayBGM();
            }
            else
            {
                App.AudioManager.PlayLoop(new[] { AudioTag.Bgm },AudioSourceType.BGM,model.itemDatas);
            }
        }

        private void Awake()
        {
            // Only a view marked selfInit loads the local player's room on start; others wait for
            // a pushed model.
            if (!selfInit)
            {
                return;
            }
            // The callback casts each pushed object to HostRoomViewModel, which SetRoomView always
            // supplies.
            HostRoomViewController.SetMyRoomView((model) => UpdateModel((HostRoomViewModel) model));
        }

        [ClickMe]
        void TestUpdateUserInfo()
        {
            App.dataUpdater.GetOrSyncUserInfo(testUserName)
                .Subscribe(user =>
                {
                    var itemDatas = user.GetValidHostRoomItems(App.database).ToArray();
                    App.viewModelPubsub.Publish(new HostRoomViewModel(itemDatas.ToArray(),
                        testUserName.Equals(App.database.CurrentUsername)));
                    App.viewModelPubsub.Publish(new Home2.HomePlayerAvatarView.Model() {UserInfo = user});
                }, err =>
                {
                    MessageBox.SilentBadNetwork(err);
                    err.LogExceptionWithExtraMessage("获取用户直存属性失败");
                });
        }
    }

    [Serializable]
    [EventQueueMessage("")]
    public struct HostRoomViewModel
    {
        public UserItem[] itemDatas;
        /// <summary>
        /// True when the room's owner is the logged-in user; drives the BGM choice and GA
        /// reporting.
        /// </summary>
        public bool self; 
        public HostRoomViewModel(UserItem[] itemDatas, bool self)
        {
            this.itemDatas = itemDatas;
            this.self = self;
        }
    }
    public static class HostRoomViewController
    {
        /// <summary>
        /// One handle serves every tap model pushed from here; it keeps no per-room state, since
        /// all state lives in HostTapSetting.
        /// </summary>
        private static HostTapHandle _hostTapHandle = new HostTapHandle();

        public static bool CanShowHostView()
        {
            return !Common.AppController.Instance.IsReplay;
        }
        
        public static void SetHostView(UserPropInfo[] userInfos, Action<object> PushToView,
            Func<string, TSeatType> userNameToSeatType, TimeSpan interval, string gameId, bool isInHistory,
            bool hideHonor)
        {
            //设置主场
            var (hostUserInfo, hostUserTitle) = GetHostUser(userInfos, App.database, gameId.GetHashCode());
            if (hostUserInfo == null)
            {
                DebugWrapper.LogError("无合适主场玩家，跳过主场展示");
                return;
            }

            // Recorded before any view is pushed so that later consumers see the chosen host.
            App.database.CurrentHostUserName = hostUserInfo.userName;
            var hostTypeUser = userNameToSeatType(hostUserInfo.userName);
            
            // 主场玩家登场
            if (!isInHistory)
            {
                // A null title means the host was chosen by room items rather than by a
                // host-effect item, so the client plays its own portrait greeting instead of a
                // server effect.
                if (hostUserTitle == null)
                {
                    //表示使用道具，没有称号道具由客户端自行播放
                    ShowHostPortrait((int) hostTypeUser, PushToView).Ignore("SetHostView");
                }
                else
                {
                    PushToView(new HostEffectModel
                    {
                        HostFxId = hostUserTitle.Id,
                        HostAngle = TableUtils.ViewSeatToAngleIdx((int) hostTypeUser),
                        HostUserInfo = hostUserInfo,
                        HostUserName = hostUserInfo.nickName ?? hostUserInfo.userName,
                        HostHonors = hostUserInfo.GetValidHonorItemsShowingOnAvatar(App.database).ToList(),
                        HostUserTitle = hostUserTitle.CustomContent,
                        Delay = interval,
                        OnFinishCallback = null,
                    });
                }
            }

            //更新场景视图
            var itemDatas = hostUserInfo.GetValidHostRoomItems(App.database).ToArray();
            // The room model is pushed even inside history, where only the entrance animation is
            // skipped.
            PushToView(new HostRoomViewModel(itemDatas.ToArray(), hostTypeUser.isSelf));
            PushToView(new HostRoomTapEventView.Model() { OnTap = _hostTapHandle.OnTap });
            Prop.GAImportProp.ShowHostTable();
            if (!hostTypeUser.isSelf)
            {
                // Reports whether the local player owns any host-room items when someone else's
                // room is shown.
                Prop.GAImportProp.ChangeHostTable(App.database.UserInfo.GetValidHostRoomItems(App.database).Any());
            }
        }

        /// <summary>
        /// 延迟展示主场玩家
        /// </summary>
        /// <param name="seatType">主场玩家座位</param>
        /// <param name="PushToView">push到终端方法</param>
        /// <param name="duration">头像悬挂时间</param>
        static async Task ShowHostPortrait(int seatType, Action<object> PushToView, float duration = 2f)
        {
            // Polls every 100 ms until the camera reaches the room's main preset, then waits
            // another 500 ms before the portrait is pushed.
            var cam = CameraManager.FindInstance;
            // 等待摄像机转动停止
            while (cam.CurrentCameraPreset != CameraPresetHelper.RoomMainCamera)
            {
                await Task.Delay(100);
            }
            //等待摄像机下降到位
            await Task.Delay(500);
            
            PortraitsModel.Act act = new PortraitsModel.Act()
            {
                animMix = AvatarAnimMix.Make(AvatarGesture.greetings, gestureKey: "HostHey"),
                seat = (TSeatType)seatType,
                playTime = duration,
                text = "我的主场",
            };

            PortraitsModel model = new PortraitsModel(true, act)
            {
                effectMode = PortraitEffectMode.storyboard
            };
            PushToView(model);

        }

        /// <summary>
        /// Weights used for the random host pick; types not listed weigh 1, and a match personality
        /// table weighs 0, adding nothing to a player's total.
        /// </summary>
        private static readonly Dictionary<StoredItemType, int> _hostItemWeightMap =
            new Dictionary<StoredItemType, int>
            {
                {StoredItemType.HONOR_CUP_BORDER, 5},
                {StoredItemType.HONOR_POINTS_BOARD, 4},
                {StoredItemType.POINTS_PERSONALITY_TABLE, 5},
                {StoredItemType.CUP_PERSONALITY_TABLE, 2},
                {StoredItemType.PERSONALITY_TABLE, 3},
                {StoredItemType.MATCH_PERSONALITY_TABLE, 0},
                {StoredItemType.GAME_THEME, 2},
                {StoredItemType.HONOR_TIME_LIMIT_BORDER, 2},
            };

        /// <summary>
        /// Returns the host and, if one exists, the host-effect item. A null or empty input and a
        /// table with no decorated players both yield (null, null).
        /// </summary>
        public static (UserPropInfo,UserSimpleItemSeed) GetHostUser(UserPropInfo[] userInfos, GlobalDataCenter db, int randomSeed)
        {
            if (userInfos.IsNullOrEmpty())
            {
                return default;
            }

            // Players with a host-effect item win outright, highest Appearance level first, where
            // a missing Appearance counts as level 0. OrderByDescending is stable, so on a tie the
            // earlier player in the array wins.
            var (hostUserInfo, hostUserTitle) = userInfos.Select(u =>(u, u.GetValidHostEffectItem(db)))
                .Where(i => i.Item2 != null)
                .OrderByDescending(i => i.Item2.Appearance?.Level ?? 0)
                .FirstOrDefault();

            if (hostUserTitle != null)
            {
                return (hostUserInfo, hostUserTitle);
            }

            // Otherwise every player's room, honor, and halo items are pooled, and players with
            // none are dropped; i keeps the index into userInfos.
            var matchData = userInfos.Select((u, i) => (i,
                    u.GetValidHostRoomItems(db)
                        .Concat(u.GetValidHonorItems(db))
                        .Concat(u.GetValidHaloItems(db))
                        .ToList()))
                .Where(i => i.Item2.Count > 0).ToList();
            if (matchData.Count == 0)
            {
                return default;
            }

            // A single decorated player is chosen without using the random generator.
            if (matchData.Count == 1)
            {
                return (userInfos[matchData[0].i], null);
            }

            // Each player's weight is the sum of their items' type weights; for example, a points
            // table (5) plus a game theme (2) gives 7.
            var sum = matchData.Select(i => i.Item2.Sum(item => GetWeightByType(item.Seed.Type)))
                .ToArray();
            var rand = RandomByWeight(sum, new System.Random(randomSeed));
            return (userInfos[matchData[rand].i], null);
        }

        static int GetWeightByType(StoredItemType type)
        {
            if (_hostItemWeightMap.TryGetValue(type, out var weight))
            {
                return weight;
            }

            return 1;
        }

        /// <summary>
        /// 随机权重函数
        /// </summary>
        static int RandomByWeight(int[] weights, System.Random random)
        {
            // Example: weights [5,3,2] total 10; a draw of 0-4 returns 0, 5-7 returns 1, and 8-9
            // returns 2.
            int totalWeight = weights.Sum();
            // If every weight is 0, Next(0) returns 0, no index matches, and the last index is
            // returned below.
            int randomNumber = random.Next(totalWeight);

            for (int i = 0; i < weights.Length; i++)
            {
                if (randomNumber < weights[i])
                {
                    return i;
                }

                randomNumber -= weights[i];
            }

            return weights.Length - 1; // 默认返回最后一个索引
        }
        
        /// <summary>
        /// 用于房间列表页面点击查看他人房间
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="pushToView"></param>
        public static void SetRoomView(string userName, Action<object> pushToView)
        {
            if (string.IsNullOrEmpty(userName))
            {
                return;
            }
            App.dataUpdater.GetOrSyncUserInfo(userName)
                .Subscribe(user =>
                {
                    var itemDatas = user.GetValidHostRoomItems(App.database).ToArray();
                    // The table-shown event is reported only when the fetched user owns room
                    // items; an empty room is still pushed.
                    if (itemDatas.Any())
                    {
                        Prop.GAImportProp.ShowMyHostTable();
                    }
                    // The self flag comes from an exact string comparison with the current
                    // username.
                    pushToView(new HostRoomViewModel(itemDatas.ToArray(),
                        userName.Equals(App.database.CurrentUsername)));
                }, err =>
                {
                    // A failed fetch pushes nothing, so the previous room stays on screen.
                    MessageBox.SilentBadNetwork(err);
                    err.LogExceptionWithExtraMessage("获取用户直存属性失败");
                });
        }
        
        public static void SetMyRoomView(Action<object> PushToView)
        {
            // Does nothing unless the database says the local player's own room is being shown.
            if (!App.database.IsShowingSelf)
            {
                return;
            }
            App.database.CurrentHostUserName = App.database.CurrentUsername;
            SetRoomView(App.database.CurrentUsername,PushToView);
        }
    }
}
