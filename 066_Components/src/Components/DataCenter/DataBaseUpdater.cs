/*
 * Keeps the client-side GlobalDataCenter cache in step with the remote services and with local
 * files, as one part of the partial DataBaseUpdater class. Init must run first: it stores the
 * database and publisher that almost every member reads, subscribes to user-info updates and
 * starts the first config and pay-channel pulls. Most public members come in GetOrSync/Sync pairs:
 * GetOrSync answers from the cache when it holds usable data and otherwise calls Sync, which
 * fetches, writes the result into DB and often publishes a topic. Requests get a user token from
 * GetUserTokenAsync, which reuses a 30-minute TokenCache or re-authenticates. Game-record members
 * reconcile three per-user lists (Recent, Collected, FromOther) between server data and record
 * files on disk.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Common;
using Components.Enter;
using Components.Extend;
using Components.Friends;
using Components.GameRecord;
using Components.GlobalScene;
using Components.LocalEventSystem;
using Components.Network;
using Components.Parsers.Json;
using Components.Pay;
using Components.Prop;
using Components.Prop.Comm;
using Components.PropSystem;
using Components.RankBoard;
using Components.RealNameVerify;
using Components.ServerEvent;
using Components.Store;
using Components.TA;
using Components.Topic;
using Components.TopicApp.PropTaskApp;
using Components.User;
using GameBase;
using GameBase.Http;
using Nornerio.Bamboo;
using Nornerio.Bamboo.PubSub;
using Nornerio.ClojureTool;
using Nornerio.CoreData.Authorization;
using Nornerio.CoreData.Authorization.Extends;
using Nornerio.CoreData.Events;
using Nornerio.CoreData.Events.Extends;
using Nornerio.CoreData.Events.Extends.Legacy;
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using Nornerio.CoreData.Pattern;
using Nornerio.CoreData.Pattern.Extends;
using Nornerio.CoreData.Pattern.Extends.Prop;
using Nornerio.CoreData.Pattern.Extends.StoredItem;
using Nornerio.CoreData.Pay;
using Nornerio.CoreData.Prop;
using Nornerio.CoreData.StoredItem.Basic;
using Nornerio.CoreData.SystemContext;
using Nornerio.CoreData.User;
using Nornerio.Protocol.API.Prop;
using Nornerio.Protocol.HTTP;
using Nornerio.Protocol.PullAPI;
using Nornerio.Protocol.ResponseProtocol;
using Home;
using LitJson;
using Zalnotia;
using UniRx;
using UnityEngine;
using ViewComponents.Async;
using static Zalnotia.Edn;
using ActionTopic = Components.Topic.ActionTopic;
using SystemInfo = Nornerio.CoreData.SystemContext.SystemInfo;

namespace Components.DataCenter {
    using Path = System.IO.Path;
    public partial class DataBaseUpdater {
        /// <summary>
        /// Emits the merged seeds-for-sale array each time OnSeedsForSaleSynced runs, including
        /// empty results.
        /// </summary>
        public UniRx.ISubject<PropertySeed[]> SyncSeedsEvent = new UniRx.Subject<PropertySeed[]>();
        /// <summary>
        /// Emits the merged usable-prop list after each usable-prop sync, whether it came from
        /// SyncUseableProps or SyncPropSystems.
        /// </summary>
        public UniRx.ISubject<IEnumerable<Property>> PropPackageSyncedEvent = new UniRx.Subject<IEnumerable<Property>>();

        /// <summary>
        /// Log tag constant for this updater.
        /// </summary>
        private const string TAG = "#DB#Updater";
        private const string UserUrl = "https://user.albeno.com/prop-for-login";
        private const string UserBatchUrl = "https://user.albeno.com/prop-for-room";
        private const string UserLocalUrl = "local://prop.albeno.com";

        /// <summary>
        /// Shared cache that all members read and write; it is null until Init runs, so calling any
        /// member that touches DB before Init throws.
        /// </summary>
        private GlobalDataCenter DB;
        /// <summary>
        /// Publisher used for task-progress topics; other topics go through App.Topics instead.
        /// </summary>
        private IPub Topic;

        //==================================
        //好友留言
        //==================================
        private const int MaxStoreMessageListLength = 100;

        /// <summary>
        /// Appends a friend-home message to the current user's list in FriendMessageMap and then
        /// persists the filtered view to disk.
        /// </summary>
        public void AddFriendHomeMessage(ServerFriendHomeEventData eventData) {
            // With no current user there is no key to store under.
            if (DB.CurrentUsername == null) return;

            // A missing key and a key mapped to null are both replaced with a fresh list, so the
            // Add below always has a list to work on.
            if (!DB.FriendMessageMap.ContainsKey(DB.CurrentUsername) ||
                DB.FriendMessageMap[DB.CurrentUsername] == null)
                DB.FriendMessageMap.Assoc(DB.CurrentUsername, new List<ServerFriendHomeEventData>());

            // Duplicates are not checked; adding the same event twice stores it twice.
            DB.FriendMessageMap[DB.CurrentUsername].Add(eventData);

            // The saved record is built from GetFriendHomeMessages, not from the list just
            // changed.
            SaveFriendHomeMessages();
        }

        /// <summary>
        /// Removes one message from the current user's list; nothing happens when there is no
        /// current user or the user has no entry yet.
        /// </summary>
        public void RemoveFriendHomeMessage(ServerFriendHomeEventData eventData) {
            if (DB.CurrentUsername == null || !DB.FriendMessageMap.ContainsKey(DB.CurrentUsername)) return;

            // List.Remove drops only the first equal entry and is a no-op if the event is absent.
            DB.FriendMessageMap[DB.CurrentUsername].Remove(eventData);

            SaveFriendHomeMessages();
        }

        /// <summary>
        /// Returns messages that are still visible and come from one of the current user's friends;
        /// a message whose Show is null is dropped because the lifted comparison with null yields
        /// false.
        /// </summary>
        public List<ServerFriendHomeEventData> GetFriendHomeMessages() {
            return DB.ServerFriendHomeEventDataList.Where(message =>
                    message.Show?.ExpiredAt > DB.NowMsInPropSvr &&
                    message.From is UserHyperlink ul &&
                    DB.UserData.UserInfo.Friends.Contains(ul.username))
                .ToList();
        }

        /// <summary>
        /// Same expiry filter as the friend overload, but keeps only messages whose sender username
        /// equals the given name, whether or not that user is a friend.
        /// </summary>
        public List<ServerFriendHomeEventData> GetFriendHomeMessages(string username) {
            return DB.ServerFriendHomeEventDataList.Where(message =>
                    message.Show?.ExpiredAt > DB.NowMsInPropSvr &&
                    message.From is UserHyperlink ul &&
                    username == ul.username)
                .ToList();
        }

        /// <summary>
        /// Persists at most MaxStoreMessageListLength entries; with 130 valid messages, TakeLast
        /// keeps the last 100 in list order.
        /// </summary>
        private void SaveFriendHomeMessages() {
            var friendHomeMessageRecord = new FriendHomeMessageRecord() {
                data = GetFriendHomeMessages().TakeLast(MaxStoreMessageListLength).ToArray(),
            };

            friendHomeMessageRecord.Save();
        }

        /// <summary>
        /// Loads the persisted record and puts it into FriendMessageMap under the current username.
        /// </summary>
        public void LoadFriendHomeMessages() {
            var friendMessageListRecord = FriendHomeMessageRecord.Load();

            // Creates the map on first load so the Assoc below has a target.
            if (DB.FriendMessageMap == null) DB.FriendMessageMap = new FriendMessageMap();


            // A record without data still registers an empty list, so later Add calls find an
            // existing entry.
            DB.FriendMessageMap.Assoc(DB.CurrentUsername,
                friendMessageListRecord.data?.ToList() ?? new List<ServerFriendHomeEventData>());
        }
        
        /// <summary>
        /// Swaps the current scene and publishes both old and new, letting listeners react to the
        /// transition; old may be null on first set.
        /// </summary>
        public void UpdateNowSceneData(UserScene userScene) {
            var oldScene = DB.NowUserScene;
            DB.NowUserScene = userScene;
            App.Topics.Publish(new UserSceneUpdatedTopic(oldScene, userScene));
        }

        /// <summary>
        /// Sets a one-shot flag that ConsumeIsDisconnectFromGame reads and clears.
        /// </summary>
        public void SetIsDisconnectFromGame() {
            DB.IsDisconnectFromGame = true;
        }

        /// <summary>
        /// Reads and resets the flag, so after one SetIsDisconnectFromGame only the first call
        /// returns true and later calls return false.
        /// </summary>
        public bool ConsumeIsDisconnectFromGame() {
            var isDisconnect = DB.IsDisconnectFromGame;
            DB.IsDisconnectFromGame = false;

            return isDisconnect;
        }

        /// <summary>
        /// Tells whether the data a hyperlink points to is already in the cache, so a caller can
        /// skip SyncHyperlinkData.
        /// </summary>
        public bool HitInDatabase(IHyperlink hyperlink) {
            switch (hyperlink) {
                case UserHyperlink userHyperlink: {
                    // A user counts as cached only when its stored data is complete; a missing
                    // entry gives false through the null-coalescing.
                    return DB.UserInfos[userHyperlink.username]?.IsUserInfoContainsAll ?? false;
                }
                case PropHyperlink propHyperlink: {
                    return DB.GetProp(propHyperlink.propId) != null;
                }
                case SeedHyperlink seedHyperlink: {
                    return DB.GetSeed(seedHyperlink.seedId) != null;
                }
                // A store link needs a non-empty for-sale list, plus the linked seed itself when
                // the link names one.
                case StoreHyperlink storeHyperlink: {
                    return DB.SeedsForSale.Any() &&
                           (string.IsNullOrEmpty(storeHyperlink.seedId) || DB.GetSeed(storeHyperlink.seedId) != null);
                }
                // A package link needs at least one usable prop, plus the named prop when a propId
                // is given.
                case PropPackageHyperlink packageHyperlink: {
                    return DB.UseableProps.Any() &&
                           (string.IsNullOrEmpty(packageHyperlink.propId) || DB.GetProp(packageHyperlink.propId) != null);
                }
                // Rank-board and any other hyperlink types report false here, so callers always
                // sync them.
                default: return false;
            }
        }

        /// <summary>
        /// Starts the sync that matches the hyperlink type and re-emits the same hyperlink once the
        /// data has arrived, so callers can chain navigation on it.
        /// </summary>
        public IObservable<IHyperlink> SyncHyperlinkData(IHyperlink hyperlink) {
            switch (hyperlink) {
                case UserHyperlink userHyperlink: {
                    return SyncUserInfo(userHyperlink.username).Select(_ => hyperlink);
                }
                case PropHyperlink propHyperlink: {
                    return SyncProp(propHyperlink.propId).Select(_ => hyperlink);
                }
                case SeedHyperlink userHyperlink: {
                    return SyncSeed(userHyperlink.seedId).Select(_ => hyperlink);
                }
                // A store link refreshes the whole for-sale list, not just one seed.
                case StoreHyperlink _: {
                    return SyncSeedsForSale().Select(_ => hyperlink);
                }
                case PropPackageHyperlink: {
                    return SyncUseableProps().Select(_ => hyperlink);
                }
                // Rank-board data is a Task, so it is wrapped and moved to the main thread like
                // the other branches.
                case RankBoardHyperlink boardHyperlink: {
                    return SyncRankBoardData(boardHyperlink.rankId).ToObservable().ObserveOnMainThread()
                        .Select(_ => hyperlink);
                }
                // Unknown hyperlink types need no data and pass straight through.
                default: return Observable.Return(hyperlink);
            }
        }

        /// <summary>
        /// Pulls the operation config only when none is cached; a failed pull returns null and
        /// leaves the cache empty, so the next call tries again.
        /// </summary>
        public async Task<OperationConfig> GetOrSyncOperationConfig() {
            if (DB.OperationConfig == null) return await SyncOperationConfig();

            return DB.OperationConfig;
        }

        /// <summary>
        /// Fetches the config and stores it; on any failure the error is logged and null is
        /// returned instead of throwing.
        /// </summary>
        public async Task<OperationConfig> SyncOperationConfig() {
            OperationConfig ret = null;
            try {
                // UpdateOperationConfig runs only when Pull succeeds, so a failed pull keeps the
                // previous cached config.
                ret = await OperationConfig.Pull().ToTask();
                UpdateOperationConfig(ret);
            } catch (Exception e) {
                HandleException(e, "更新OperationConfig失败！");
            }

            return ret;
        }
        
        /// <summary>
        /// Stores the config and converts its transitional-period end string into an epoch value
        /// for later time checks.
        /// </summary>
        public void UpdateOperationConfig(OperationConfig config) {
            DB.OperationConfig = config;
            // A missing or unparseable date leaves GameRightTransitionalPeriodEnd at its previous
            // value.
            if (config.GameRightTransitionalPeriodEnd != null &&
                DateTime.TryParse(config.GameRightTransitionalPeriodEnd, out var endDateTime)) {
                DB.GameRightTransitionalPeriodEnd = endDateTime.ToEpochTime();
            }
        }
        
        #region 道具系统

        /// <summary>
        /// Never returns null: before the channels are synced callers get an empty array.
        /// </summary>
        public PayChannel[] GetSafeSupportPayChannels() {
            return DB.SupportPayChannels ?? Array.Empty<PayChannel>();
        }

        /// <summary>
        /// Returns cached channels at once or pulls them, filters them through GetValid and caches
        /// the result.
        /// </summary>
        public IObservable<PayChannel[]> GetOrSyncSupportPayChannels() {
            if (DB.SupportPayChannels != null) return Observable.Return(GetSafeSupportPayChannels());

            // Init starts this pull, so later callers usually take the cached branch above.
            return PayCenterComm.RespQueryChannels.Pull().Select(GetValid)
                .Select(channels => {
                    DB.SupportPayChannels = channels;
                    return GetSafeSupportPayChannels();
                })
                .DoOnError(exp => {
                    HandleException(exp, "拉取支持的支付渠道时发生错误！");
                    throw exp;
                });
        }

        /// <summary>
        /// Helpers that pick which prop service handles a request; lookups by prop id or by seed
        /// let each item go to the service that owns it.
        /// </summary>
        private PropService getPropServiceByPropId(string propId) => DB.PropServices.GetByPropId(propId);
        private PropService getPropServiceBySeed(PropertySeed seed) => DB.PropServices.GetBySeed(seed);
        /// <summary>
        /// A null service id falls back to the default service.
        /// </summary>
        private PropService getPropService(PropServiceId? serviceId) =>
            serviceId.HasValue ? DB.PropServices.Get(serviceId.Value) : getDefaultService();

        private PropService getBackendService() => getPropService(PropServiceId.Backend);
        private PropService getDefaultService() => DB.PropServices.Default;

        /// <summary>
        /// Wires the gender-change handler that re-syncs usable props.
        /// </summary>
        private void InitPropDB() {
            App.Topics.Subscribe<UserPropInfoUpdatedTopic>(OnUserPropInfoUpdatedTopic);
        }

        /// <summary>
        /// Clears both "synced" flags so the next GetOrSync call for seeds or usable props goes to
        /// the network instead of serving another user's data.
        /// </summary>
        private void ResetPropDBIfUserChanged() {
            _isSeedsForSaleSynced = false;
            _isUseablePropsSynced = false;
        }

        /// <summary>
        /// Fire-and-forget handler: it tries to resolve the prop from the backend service, then
        /// publishes NewPropEvent either way.
        /// </summary>
        private async void PublishServerPropEvent(Nornerio.CoreData.Events.Extends.Legacy.PropEvent pe) {
            Property p = null;
            try {
                p = await PropServiceDataSyncer.GetOrSyncProp(getBackendService(), pe.propId);
            } catch (Exception e) {
                DebugWrapper.LogException(e);
            }

            // When the lookup failed, p is still null and listeners receive the event without a
            // prop.
            App.Topics.Publish(new NewPropEvent(pe, p));
        }

        /// <summary>
        /// Asks the prop's own service for fresh data at use time and delivers it on the main
        /// thread.
        /// </summary>
        public IObservable<Property> SyncPropNewInfoWhenUse(Property prop) {
            return PropServiceDataSyncer.GetPropNewInfoWhenUse(getPropServiceByPropId(prop.propId), prop).ToObservable()
                .ObserveOnMainThread();
        }

        /// <summary>
        /// Requests the red-packet URL for a prop from the target prop service's third-party data
        /// endpoint and stores it in PropThirdDatas.
        /// </summary>
        public async Task<string> SyncPropRedPacketUrl(string propId) {
            var app = GameConfig.Instance().App.AppType;
            var currentChannel = GameConfig.Instance().App.AppDeliveryChannel;
            var targetChannel = UrlProvider.GetTargetShareChannel(currentChannel);

            // Each call goes through GetUserTokenAsync, which may trigger a full re-authentication
            // when the cached token has expired.
            var token = await GetUserTokenAsync();
            // The target service comes from UserRequester.TargetPropService, not from the prop id.
            var svr = getPropService(UserRequester.TargetPropService);
            var thirdData = await CommMiddleware.StandardRequire<PropertyThirdData>(
                new GetPropRedPacketUrlRequest(
                    svr.Uri.WithSuffix("data-third"),
                    propId, app, targetChannel, currentChannel,
                    PullKeys.KwRedPacketUrl.WrapVec() as EVector,
                    token,
                    svr.AcceptType),
                CommMiddleware.ShortTimeout, svr.MinGzipSize);
            var redPacketUrl = thirdData.RedPacketUrl;
            // Updates only the RedPacketUrl of existing third-party data so its other fields stay
            // intact; with no entry, a new one holding just the URL is created.
            DB.PropThirdDatas.Update(
                propId,
                thirdData => {
                    if (thirdData != null) {
                        thirdData.RedPacketUrl = redPacketUrl;
                        return thirdData;
                    }

                    return new PropertyThirdData() {
                        RedPacketUrl = redPacketUrl,
                    };
                });
            // A null RedPacketUrl in the response is also cached and returned.
            return redPacketUrl;
        }

        /// <summary>
        /// Serves the cached URL when present; a cached null counts as missing and triggers a
        /// request.
        /// </summary>
        public IObservable<string> GetOrSyncPropRedPacketUrl(string redPacketPropId) {
            var redPacketUlr = DB.PropThirdDatas[redPacketPropId]?.RedPacketUrl;
            if (redPacketUlr != null) return Observable.Return(redPacketUlr);

            return SyncPropRedPacketUrl(redPacketPropId).ToObservable().ObserveOnMainThread();
        }
        /// <summary>
        /// Always refetches; with no service id the default service is asked.
        /// </summary>
        public IObservable<Property> SyncProp(string propId, PropServiceId? serviceId = null) {
            return PropServiceDataSyncer.SyncProp(getPropService(serviceId), propId).ToObservable()
                .ObserveOnMainThread();
        }

        /// <summary>
        /// Unlike SyncProp, without a service id this looks the service up by prop id rather than
        /// using the default.
        /// </summary>
        public IObservable<Property> GetOrSyncProp(string propId, PropServiceId? serviceId = null) {
            return PropServiceDataSyncer.GetOrSyncProp(serviceId.HasValue ? getPropService(serviceId) : getPropServiceByPropId(propId), propId).ToObservable()
                .ObserveOnMainThread();
        }

        /// <summary>
        /// True after any usable-prop sync, including an empty one; reset on user change.
        /// </summary>
        private bool _isUseablePropsSynced = false;

        /// <summary>
        /// The cache is used only when a sync has happened and it holds at least one prop; an empty
        /// result therefore causes a new sync on every call.
        /// </summary>
        public IObservable<Property[]> GetOrSyncUseableProps() {
            var props = DB.UseableProps;
            // Copies the cached collection into a new array so callers get the same shape as a
            // fresh sync.
            if (_isUseablePropsSynced && props.Any()) return Observable.Return(props.ToArray());

            return SyncUseableProps();
        }

        /// <summary>
        /// Syncs usable props from every prop service in parallel, combines the per-service arrays
        /// with ZipLatest and flattens them into one array; for services returning 3 and 2 props
        /// the result has 5.
        /// </summary>
        public IObservable<Property[]> SyncUseableProps() {
            return DB.PropServices.Instances.Select(
                    service => PropServiceDataSyncer.SyncUseableProps(service)
                        .ToObservable()
                        .ObserveOnMainThread())
                .ZipLatest()
                .Select(ret => OnUseablePropSynced(ret.SelectMany(vl => vl).ToArray()));
        }

        /// <summary>
        /// Marks usable props as synced and notifies PropPackageSyncedEvent subscribers.
        /// </summary>
        private Property[] OnUseablePropSynced(Property[] resp) {
            // Set before notifying, so subscribers that call GetOrSyncUseableProps see the synced
            // state.
            _isUseablePropsSynced = true;

            try {
                // A throwing subscriber is logged and does not break the sync pipeline or the
                // returned value.
                PropPackageSyncedEvent.OnNext(resp);
            } catch (Exception e) {
                DebugWrapper.LogExceptionWithExtraMessage(e, "PropPackageSyncedEvent Invoke error");
            }

            return resp;
        }

        /// <summary>
        /// Uses a prop through its owning service, refreshes the owner's info, computes the reward
        /// effect and publishes it.
        /// </summary>
        public async Task<PropUseEffect> UseProp(Property prop, string addressId = null, string phoneNumber = null,
            string nickName = null, string optionName = null) {
            // The user info before the call is kept so the effect can show what changed.
            var oldUserInfo = DB.UserInfo;
            GA.Report(GADesigns.DB_UseProp);
            // GA reports are sent before and after the request, so a failure shows up as a start
            // without a success.
            var service = getPropServiceByPropId(prop.propId);
            try {
                // addressId must be a GUID string when given; Guid.Parse throws FormatException
                // otherwise, inside the try, so it goes down the error path.
                var userInfo =
                    (await PropServiceDataSyncer.UseProp(service, prop,
                        new PropActionContext(addressId is null ? null : Guid.Parse(addressId), phoneNumber, nickName,
                            optionName)))?.owner;
                GA.Report(GADesigns.DB_UsePropSucc);
                // Passing the service id means the user cache is updated only when this service is
                // the target user service.
                UpdateUserPropInfo(userInfo, service.ID);
                
                // The prop is read back from DB after the call because the use request is expected
                // to have written its new state there.
                var updatedProp = DB.GetProp(prop.propId);
                var propRealRewards = updatedProp?.GetPropRealRewards(optionName);
                
                // Rewards are computed for the chosen option; with none found an empty list is
                // used so reward accounting still runs.
                var importUserInfo =
                    GetPropRewardEffect(updatedProp, userInfo, oldUserInfo, propRealRewards ?? new List<PropertyReward>(), optionName);

                // Published only on success; callers also receive the same effect as the return
                // value.
                App.Topics.Publish(new UsePropertyEvent() {UseEffect = importUserInfo});

                return importUserInfo;
            } catch (Exception e) {
                // Failures are published for UI handling, and error responses also patch the
                // cached prop before the exception is rethrown.
                App.Topics.Publish(
                    new ActionTopic.ExceptionTopic(ActionTopic.ExceptionTopic.Source.UseProp, e));
                if (e is ErrorRespException errorRespException) {
                    SyncDataWhenError(errorRespException, prop.propId);
                }

                // The original exception propagates to the caller after the side effects above.
                throw;
            }
        }

        /// <summary>
        /// Applies the state carried by a server error response to the cached prop, so the UI
        /// reflects why the action failed without a refetch.
        /// </summary>
        private void SyncDataWhenError(ErrorRespException errorResp, string propId) {
            var resp = errorResp.resp;
            var propTable = getPropServiceByPropId(propId).Database.Props;
            // A null response or an unhandled reason leaves the cache unchanged.
            switch (resp?.errorReason) {
                // The cached owner becomes a bare UserPropInfo holding only the reported username;
                // an empty owner skips the update.
                case ErrorReason.notOwner: {
                    var propOwner = resp.propOwner;
                    if(string.IsNullOrEmpty(propOwner)) break;

                    propTable.Update(propId, p => {
                        p.owner = new UserPropInfo() {
                            userName = propOwner,
                        };
                        return p;
                    });
                    break;
                }
                // The reported status overwrites the cached one unless it is unknow, which carries
                // no information.
                case ErrorReason.statusNotOk: {
                    var status = resp.propStatus;
                    if(status == PropertyStatus.unknow)break;
                    
                    propTable.Update(propId, p => {
                        p.status = status;
                        return p;
                    });
                    break;
                }
                // Only an existing recycle section is updated; props without one are left as they
                // are.
                case ErrorReason.CanNotRecycle: {
                    propTable.Update(propId, p => {
                        if (p.propRecycle != null) p.propRecycle.enable = resp.recycleEnable;
                        return p;
                    });
                    break;
                }
            }
        }

        /// <summary>
        /// Re-syncs usable props when the current user's gender changes, since that can change
        /// which props are usable.
        /// </summary>
        private void OnUserPropInfoUpdatedTopic(UserPropInfoUpdatedTopic topic) {
            var oldUserInfo = topic.OldUserInfo;
            var newUserInfo = topic.NewUserInfo;
            // Updates for other users are ignored.
            if (newUserInfo.userName != DB.CurrentUsername) return;

            // No old info means a first load, which is not treated as a change.
            if (oldUserInfo != null && oldUserInfo.SafeGender() != newUserInfo.SafeGender()) {
                SyncUseableProps().ForceRun();
            }
        }

        /// <summary>
        /// Totals the wuxing and gem rewards and sends one GA resource report per currency; for
        /// rewards wuxing 10, wuxing 5 and gem 2 this reports 15 and 2.
        /// </summary>
        private void AddGAForPropRewards(string propId, List<PropertyReward> realRewards) {
            long byteCount = 0, gemCount = 0;
            foreach (var r in realRewards) {
                switch (r.type) {
                    case PropertyRewardType.wuxing: byteCount += r.wuxingAmount; break;
                    case PropertyRewardType.gem: gemCount += r.gemAmount; break;
                }
            }

            // Zero totals are not reported at all.
            if (byteCount > 0) GAImportProp.Get(propId, byteCount, GA.Resource.ResourceCurrency.wx);
            if (gemCount > 0) GAImportProp.Get(propId, gemCount, GA.Resource.ResourceCurrency.gem);
        }

        /// <summary>
        /// Builds the PropUseEffect shared by use and recycle, first writing any child props into
        /// their services' caches with source Reward.
        /// </summary>
        private PropUseEffect GetPropRewardEffect(Property prop, UserPropInfo userPropInfo, UserPropInfo oldUserPropInfo, List<PropertyReward> realRewards, string optionName = null) {
            // A prop without children contributes nothing here; prop itself must not be null.
            foreach (var p in prop.propChildren ?? new Property[0]) {
                PropServiceDataSyncer.WriteToDB(getPropServiceByPropId(p.propId), p, PropSource.Reward);
            }
            
            AddGAForPropRewards(prop.propId, realRewards);
            
            // Tasks is a lazy filter over the same realRewards list, so it reflects that list when
            // enumerated.
            var ret = new PropUseEffect() {
                PropUsed = prop,
                FinalRewards = realRewards,
                PropCreated = prop.propChildren,
                OldUserPropInfo = oldUserPropInfo,
                NewUserPropInfo = userPropInfo,
                Tasks = realRewards.Where(r => r.type == PropertyRewardType.task),
                optionName = optionName
            };
            return ret;
        }
        
        /// <summary>
        /// Recycles a prop through its owning service; unlike UseProp it refetches the whole user
        /// info afterwards instead of reading the owner from the response.
        /// </summary>
        public async Task<PropUseEffect> RecycleProp(Property prop, string addressId = null, string phoneNumber = null,
            string nickName = null) {
            var oldUserInfo = DB.UserInfo;
            var service = getPropServiceByPropId(prop.propId);
            try {
                // Reward effects come from the recycle response prop, not from the DB copy.
                var respProp =
                    await PropServiceDataSyncer.RecycleProp(service, prop, addressId, phoneNumber, nickName);
                // This extra request means a recycle costs two round trips, and a failure here
                // also goes through the catch below.
                var userInfo = await SyncUserInfoAsync();
                return GetPropRewardEffect(respProp, userInfo,
                    oldUserInfo, respProp.GetPropRecycleRealRewards());
            } catch (Exception e) {
                App.Topics.Publish(new ActionTopic.ExceptionTopic(
                    ActionTopic.ExceptionTopic.Source.RecycleProp, e));
                if (e is ErrorRespException errorRespException) {
                    SyncDataWhenError(errorRespException, prop.propId);
                }

                throw;
            }
        }

        /// <summary>
        /// Asks the seed's service to prepare a purchase, then attaches the seed and channel
        /// locally so later steps have them without another lookup.
        /// </summary>
        public async Task<PayTrade> CreateTrade(PropertySeed seed, PayChannel payChannel) {
            var trade = await PropServiceDataSyncer.PrepareBuyProp(getPropServiceBySeed(seed), seed.seedId);
            trade.seed = seed;
            trade.payChannel = payChannel;
            return trade;
        }

        /// <summary>
        /// Completes a purchase with a prepared trade; on success the returned prop's owner info
        /// refreshes the user cache.
        /// </summary>
        public IObservable<Property> BuyProp(PropertySeed seed, PayTrade trade) {
            var service = getPropServiceBySeed(seed);
            return PropServiceDataSyncer.BuyProp(service, seed, trade).ToObservable().ObserveOnMainThread()
                .Do(resp => {
                    // The owner update runs only when the seed's service is the target user
                    // service.
                    UpdateUserPropInfo(resp.owner, service.ID);
                })
                .Catch((Exception exp) => {
                    App.Topics.Publish(
                        new ActionTopic.ExceptionTopic(ActionTopic.ExceptionTopic.Source.BuyProp, exp));
                    throw exp;
                });
        }

        /// <summary>
        /// Transfer and accept below both route by prop id to the owning service and return the
        /// updated prop on the main thread.
        /// </summary>
        public IObservable<Property> TransferProp(string propId) {
            return PropServiceDataSyncer.TransferProp(getPropServiceByPropId(propId), propId).ToObservable()
                .ObserveOnMainThread();
        }

        public IObservable<Property> AcceptProp(string propId) {
            return PropServiceDataSyncer.AcceptProp(getPropServiceByPropId(propId), propId).ToObservable()
                .ObserveOnMainThread();
        }

        /// <summary>
        /// True only after a sync that returned at least one seed.
        /// </summary>
        private bool _isSeedsForSaleSynced = false;

        /// <summary>
        /// Fetches for-sale seeds from every prop service and merges them, the same way
        /// SyncUseableProps does.
        /// </summary>
        public IObservable<PropertySeed[]> SyncSeedsForSale() {
            return DB.PropServices.Instances
                .Select(service => PropServiceDataSyncer.SyncSeedsForSale(service)
                    .ToObservable()
                    .ObserveOnMainThread())
                .ZipLatest()
                .Select(ret => OnSeedsForSaleSynced(ret.SelectMany(vl => vl).ToArray()));
        }

        /// <summary>
        /// Uses the cached seeds only after a non-empty sync; otherwise syncs and then reads the
        /// list back from DB rather than using the merged array.
        /// </summary>
        public IObservable<IEnumerable<PropertySeed>> GetOrSyncSeedsForSale() {
            var seeds = DB.SeedsForSale;
            if (_isSeedsForSaleSynced && seeds.Any()) return Observable.Return(seeds);

            return SyncSeedsForSale().Select(_ => DB.SeedsForSale);
        }

        /// <summary>
        /// Marks the sale list as synced only when seeds arrived, so an empty answer keeps
        /// GetOrSyncSeedsForSale syncing.
        /// </summary>
        private PropertySeed[] OnSeedsForSaleSynced(PropertySeed[] seeds) {
            // IsNullOrEmpty treats a null array like an empty one.
            if (!seeds.IsNullOrEmpty()) _isSeedsForSaleSynced = true;

            try {
                SyncSeedsEvent.OnNext(seeds);
            } catch (Exception e) {
                DebugWrapper.LogExceptionWithExtraMessage(e, "PropPackageSyncedEvent Invoke error");
            }

            return seeds;
        }

        /// <summary>
        /// Always refetches one seed; a null service id means the default service.
        /// </summary>
        public IObservable<PropertySeed> SyncSeed(string seedId, PropServiceId? serviceId = null) {
            return PropServiceDataSyncer.SyncSeed(getPropService(serviceId), seedId).ToObservable()
                .ObserveOnMainThread();
        }

        /// <summary>
        /// Returns the cached seed when present, otherwise fetches it.
        /// </summary>
        public IObservable<PropertySeed> GetOrSyncSeed(string seedId, PropServiceId? serviceId = null) {
            return PropServiceDataSyncer.GetOrSyncSeed(getPropService(serviceId), seedId).ToObservable()
                .ObserveOnMainThread();
        }
        
        /// <summary>
        /// Replaces a seed reward's embedded seed with the cached or synced full seed; non-seed
        /// rewards pass through unchanged.
        /// </summary>
        public IObservable<PropertyReward> FillSeedReward(PropertyReward reward) {
            if(reward.type != PropertyRewardType.seed)
                return Observable.Return(reward);
            
            // The reward object is changed in place, so callers holding it also see the filled
            // seed; reward.seed must be non-null for the seedId lookup.
            return Observable.Create<PropertyReward>(observer => {
                return GetOrSyncSeed(reward.seed.seedId)
                    .Subscribe(seed => {
                        // A null result or the same instance leaves the reward as it is.
                        if (seed != null && !ReferenceEquals(reward.seed, seed)) {
                            reward.seed = seed;
                        }

                        // Emits once per seed emission; the second Subscribe argument forwards
                        // completion.
                        observer.OnNext(reward);
                    }, observer.OnCompleted);
            });
        }
            

        /// <summary>
        /// Fills every seed reward of a prop, optionally including nested lottery rewards, and
        /// emits the prop when done.
        /// </summary>
        public IObservable<T> FillSeedReward<T>(T prop, bool propRewards = true, bool nestedRewardsInLottery = false)
            where T : Property {
            // A null prop yields an empty observable; with no seed rewards, DefaultIfEmpty makes
            // one dummy emission, so the prop is still emitted once; with N seed rewards it is
            // emitted N times.
            return (prop as Property)?.GetRewards(propRewards, nestedRewardsInLottery)
                .Where(reward => reward.type == PropertyRewardType.seed)
                .Select(FillSeedReward)
                .DefaultIfEmpty(Observable.Return<PropertyReward>(null))
                .Merge()
                .Select(reward => prop) ?? Observable.Empty<T>();
        }

        /// <summary>
        /// Returns the requested seeds from one service's cache, first batch-fetching the ids it
        /// does not hold.
        /// </summary>
        public IObservable<PropertySeed[]> MakeSureSeedsSync(IEnumerable<string> seedIds,
            PropServiceId? serviceId = null) {
            var service = getPropService(serviceId);
            var seedsDB = service.Database.Seeds.Keys;
            // Only ids missing from the cache are requested; for ids [a, b, c] with a cached, the
            // batch asks for [b, c].
            var seedIdsFromServer = seedIds.Except(seedsDB).ToArray();

            // With everything cached no request is made and the result comes straight from the
            // cache.
            if (seedIdsFromServer.Length != 0) {
                return PropServiceDataSyncer.BatchSyncSeed(service, seedIdsFromServer)
                    .ToObservable().ObserveOnMainThread()
                    .Then(_ => Observable.Return(
                        seedIds.Select(x => service.Database.Seeds[x])
                            .ToArray()
                    ));
            }

            // Results follow the order of the seedIds argument, duplicates included.
            return Observable.Return(
                seedIds.Select(x => service.Database.Seeds[x])
                    .ToArray()
            );
        }


        #endregion

        /// <summary>
        /// Records where a prop came from; a later call for the same prop overwrites the earlier
        /// origin.
        /// </summary>
        public void SetPropGenerateOrigin(string propId, IGenerateOrigin origin) {
            DB.PropGenerateOriginMap.Assoc(propId, origin);
        }

        #region 排行榜

        /// <summary>
        /// Fetches the current user's sign-ups, which also refreshes the cached sign-up info per
        /// rank.
        /// </summary>
        public async Task<SignUpInfo[]> GetSignedRankBoards() {
            return await GetSignInfos(DB.CurrentUsername);
        }

        /// <summary>
        /// Lists selling boards the current user has not signed up for, optionally dropping boards
        /// that are over, failed to start or whose info cannot be fetched.
        /// </summary>
        public async Task<SignUpInfo[]> GetUnsignedRankBoards(bool filterExpired = true) {
            var all = (await GetAllSellingRankBoards()).AsEnumerable();
            var signed = await GetSignInfos(DB.CurrentUsername);
            // Each board's info is fetched one after another, so the cost grows with the number of
            // selling boards.
            if (filterExpired) {
                var filterExpiredRanks = new List<SignUpInfo>();
                foreach (var ele in all) {
                    var info = await SyncRankBoardInfo(ele.rankId);
                    // A null info counts as expired and the board is dropped.
                    if (info != null && info.rankStatus != RankStatus.Over && info.rankStatus != RankStatus.StartFail) {
                        filterExpiredRanks.Add(ele);
                    }
                }

                all = filterExpiredRanks;
            }
            
            // A board is kept only if no sign-up shares its rankId.
            return all.Where(x => signed.All(y => x.rankId != y.rankId)).ToArray();
        }

        /// <summary>
        /// Refreshes info, top board and the user's own rank for one board and returns the cached
        /// RankBoardData with placeholders filled in.
        /// </summary>
        public async Task<RankBoardData> SyncRankBoardData(string rankId) {
            var info = await SyncRankBoardInfo(rankId);
            // Without board info nothing else is fetched and null is returned.
            if (info == null) return null;

            await SyncTopRanks(rankId);
            await SyncMyRank(rankId);
            var data = DBGetRankData(rankId);

            // Guarantees callers a non-null board with an empty top list when the fetch gave
            // nothing.
            if (data.board == null) data.board = new TopRanks() {topBoard = new Rank[0]};

            // When the user has no actual rank, a placeholder marked isNotOnBoard is stored,
            // keeping the user status and using the sign-up rank key or else the username.
            if (!data.myRank.ActuallyRank().HasValue) {
                var rankKey = data.MyRankKey ?? DB.CurrentUsername;
                data.UpdateMyRank(
                    new Rank() {
                        rankId = rankId,
                        rankKey = rankKey,
                        isNotOnBoard = true,
                        userStatus = data.myRank?.userStatus
                    }
                );
            }

            return data;
        }
        
        /// <summary>
        /// Loads the seeds behind a board's rewards; each reward is handled on its own so one bad
        /// config only logs and the loop goes on.
        /// </summary>
        public async Task FillInfoRewards(RankBoardInfo info) {
            var rewards = info.rewards;
            for (var i = 0; i < rewards.Length; i++) {
                var rankReward = rewards[i];
                // Rewards without an embedded seed or without a seedId are skipped.
                if (rankReward.seed == null || string.IsNullOrEmpty(rankReward.seedId)) continue;

                try {
                    rankReward.seed = await GetOrSyncSeed(rankReward.seedId);
                    // Awaiting the observable yields its last value; seeds whose first reward
                    // already has an appearance body need no further filling.
                    if (!string.IsNullOrEmpty(rankReward.seed.rewards[0].Appearance.Body)) continue;

                    // Fills the seed's own nested seed rewards.
                    await FillSeedReward(rankReward.seed);
                } catch (Exception e) {
                    HandleException(e, "排行榜奖励配置错误 " + rankReward.seedId);
                }
            }
        }


        /// <summary>
        /// 获取排行榜信息（本地有缓存就返回缓存，没有就从服务获取）
        /// </summary>
        public async Task<RankBoardInfo> GetOrSyncRankBoardInfo(string rankId) {
            // GetOrNew also sets up the rank entry, so this never returns null data, only a
            // possibly null info.
            var data = DBGetRankData(rankId).info;
            if (data != null) return data;

            return await SyncRankBoardInfo(rankId);
        }

        /// <summary>
        /// Fetches board info and caches it; on invalid config or failure the cached info (possibly
        /// null) is returned instead of throwing.
        /// </summary>
        public async Task<RankBoardInfo> SyncRankBoardInfo(string rankId) {
            if (rankId == null) throw new ArgumentNullException(nameof(rankId));
            try {
                var info = await RankBoardComm.GetRankBoardInfo(rankId);
                // A response without rankId is reported as an invalid config and not cached.
                if (info.rankId == null) {
                    App.uniReport.ReportStatisticsEvent("RankBoard", "InvalidRankConfig", rankId);
                    return DBGetRankData(rankId).info;
                }

                // Only valid info replaces the cache and is published.
                var result = DBSyncRankInfo(info).info;
                App.Topics.Publish(new RankBoardInfoSyncedTopic(result));
                return result;
            } catch (Exception e) {
                // Network or parse errors are logged through HandleException and fall back to the
                // cache.
                HandleException(e);
                return DBGetRankData(rankId).info;
            }
        }

        /// <summary>
        /// Fetches a board's top ranks and caches them; a 404 quietly falls back to the cached
        /// board, other errors log first.
        /// </summary>
        public async Task<TopRanks> SyncTopRanks(string rankId) {
            try {
                var topRanks = await RankBoardComm.GetRankBoard(rankId);
                return DBSyncRankboard(rankId, topRanks).board;
            } catch (ResponseValidationFailedException e) when (e.Response.GetStatusCode() == 404) {
                return DBGetRankData(rankId).board;
            } catch (Exception e) {
                HandleException(e);
                return DBGetRankData(rankId).board;
            }
        }

        /// <summary>
        /// Returns the board's user list without caching; 404 and other failures give an empty
        /// array.
        /// </summary>
        public async Task<RankUser[]> GetRankBoardUsers(string rankId) {
            try {
                return await RankBoardComm.GetRankBoardUsers(rankId);
            } catch (ResponseValidationFailedException e) when (e.Response.GetStatusCode() == 404) {
                return Array.Empty<RankUser>();
            } catch (Exception e) {
                HandleException(e);
                return new RankUser[0];
            }
        }

        /// <summary>
        /// Fetches sign-ups for a user, records each one in that user's rank table and publishes
        /// them; 404 or failures give an empty array.
        /// </summary>
        private async Task<SignUpInfo[]> GetSignInfos(string userName) {
            try {
                var result = await RankBoardComm.GetSignInfos(userName);

                // The table is keyed by the given userName, which may differ from the current
                // user.
                var rankDataTable = DB.RankData.GetOrNew(userName);
                foreach (var record in result) {
                    rankDataTable.GetOrNew(record.rankId).SetSignUpInfo(record);
                }

                // Published only when the request succeeds.
                App.Topics.Publish(new RankSignUpInfosSyncedTopic(result));
                return result;
            } catch (ResponseValidationFailedException e) when (e.Response.GetStatusCode() == 404) {
                return Array.Empty<SignUpInfo>();
            } catch (Exception e) {
                HandleException(e);
                return Array.Empty<SignUpInfo>();
            }
        }

        /// <summary>
        /// Refreshes the current user's rank and returns the cached value, which stays unchanged
        /// when the request fails.
        /// </summary>
        public async Task<Rank> SyncMyRank(string rankId) {
            var data = DBGetRankData(rankId);
            var userName = DB.CurrentUsername;
            try {
                // Any GetOrNew side effects have already happened above, so even a failure leaves
                // the entry and its update task in place.
                data.UpdateMyRank(await RankBoardComm.GetRankInfoOfUser(rankId, userName));
            } catch (ResponseValidationFailedException e) when (e.Response.GetStatusCode() == 404) {
            } catch (Exception e) {
                HandleException(e);
            }

            return data.myRank;
        }

        /// <summary>
        /// Fetches ranks around an index and caches each one by rank key in the current user's
        /// board data.
        /// </summary>
        public async Task<Rank[]> GetRankInfoOfIndex(string rankId, long rankIndex) {
            try {
                var ret = await RankBoardComm.GetRankInfoOfIndex(rankId, rankIndex);
                // Unlike DBGetRankData, this GetOrNew does not attach the rank update task.
                var rankBoardData = CurrentUserRankData.GetOrNew(rankId);
                foreach (var rank in ret) {
                    rankBoardData.userRanks.Assoc(rank.rankKey, rank);
                }

                return ret;
            } catch (ResponseValidationFailedException e) when (e.Response.GetStatusCode() == 404) {
                return Array.Empty<Rank>();
            } catch (Exception e) {
                HandleException(e);
                return new Rank[0];
            }
        }

        /// <summary>
        /// Any failure, 404 included, is logged and yields an empty array.
        /// </summary>
        public async Task<SignUpInfo[]> GetAllSellingRankBoards() {
            try {
                return await RankBoardComm.GetAllSellingRankBoards();
            } catch (Exception e) {
                HandleException(e);
                return new SignUpInfo[0];
            }
        }

        /// <summary>
        /// Returns default, which is null for a reference type, on 404 or any failure.
        /// </summary>
        public async Task<RankIdInfo> GetRankIdInfo(string rankId, string rankKey) {
            try {
                return await RankBoardComm.GetRankIdInfo(rankId, rankKey);
            } catch (ResponseValidationFailedException e) when (e.Response.GetStatusCode() == 404) {
                return default;
            } catch (Exception e) {
                HandleException(e);
                return default;
            }
        }

        /// <summary>
        /// Stores info into the per-user rank entry and returns that entry.
        /// </summary>
        private RankBoardData DBSyncRankInfo(RankBoardInfo info) {
            var data = DBGetRankData(info.rankId);
            data.info = info;
            return data;
        }

        /// <summary>
        /// Stores the top board and, for a signed-up user found in it, copies that entry into
        /// myRank so both views agree.
        /// </summary>
        private RankBoardData DBSyncRankboard(string rankId, TopRanks board) {
            var data = DBGetRankData(rankId);
            data.board = board;
            // Unsigned users keep their existing myRank.
            if (data.IsSigned) {
                if (board?.topBoard != null) {
                    var myRankItem = board.topBoard.FirstOrDefault(r => r.rankKey == data.MyRankKey);
                    if (myRankItem != null) data.UpdateMyRank(myRankItem);
                }
            }

            return data;
        }

        /// <summary>
        /// Rank data is kept per username, so switching users never mixes boards; the map is
        /// created on first access.
        /// </summary>
        private Map<string, RankBoardData> CurrentUserRankData => DB.RankData.GetOrNew(DB.CurrentUsername);

        /// <summary>
        /// Returns the rank entry, attaching one SelfAndNeighbourRankUpdateTask with a 10-second
        /// interval the first time an entry is seen.
        /// </summary>
        private RankBoardData DBGetRankData(string rankId) {
            var data = CurrentUserRankData.GetOrNew(rankId);

            // The null check keeps the task from being replaced on later calls.
            if (data.myRankUpdateTask == null) {
                data.SetMyRankUpdateTask(
                    new SelfAndNeighbourRankUpdateTask(data,
                        this, rankId, TimeSpan.FromSeconds(10)));
            }

            return data;
        }

        #endregion

        #region 游戏录像

        #region 加载

        /// <summary>
        /// 加载本地录像列表
        /// </summary>
        /// <param name="type">录像类型</param>
        public void LoadLocalRecord(RecordType type) {
            // Rebuilds the in-memory list of one record type from the files on disk and drops
            // entries whose files are gone.
            var username = DB.CurrentUsername;
            // An unknown type gives a null path, which is handed to EnumRecordList as is.
            var recordPath = type switch {
                RecordType.Recent => GameRecordHelper.GetTempPath(username),
                RecordType.Collected => GameRecordHelper.GetStorePath(username),
                RecordType.FromOther => GameRecordHelper.GetSharePath(username),
                _ => null
            };
            // Each header carries the file path and the parsed record header.
            var list = GameRecordHelper.EnumRecordList(recordPath);

            // Recent records are capped at 500: with 520 files, the 20 oldest by SaveTime are
            // deleted from disk.
            if (type == RecordType.Recent && list.Count() > 500) {
                // Materialised once so the kept and deleted sets come from the same ordering.
                var sorted = list.OrderByDescending(h => h.SaveTime).ToArray();
                list = sorted.Take(500);

                // Deletion happens before the dictionary is built, so deleted files never re-enter
                // the list.
                foreach (var data in sorted.Skip(500)) {
                    GameRecordHelper.DeleteRecord(data);
                }
            }
            
            // Keyed by file path; two headers with the same path would make ToDictionary throw.
            var dicFileHeader = list.ToDictionary(header => header.FilePath);
            // The list is created on first use, so the loops below always have a target.
            var recordList = DB.GameRecord.GetOrNew(username).GetOrNew(type);

            // Matches cached entries to files: matched entries get the fresh header and are
            // removed from the dictionary, so only unmatched files remain to be added.
            foreach (var d in recordList) {
                // Entries with no path or whose file vanished fall through to the checks below.
                if (d.FilePath != null && dicFileHeader.TryGetValue(d.FilePath, out var header)) {
                    d.Header = header.Header;
                    d.FilePath = header.FilePath;
                    // Removal is keyed by the path just assigned, which equals the matched key.
                    dicFileHeader.Remove(d.FilePath);
                    
                    continue;
                }

                // New-game videos can exist only on the server, so their missing file is not a
                // reason to drop them.
                var isNewGameVideo = d.Upload?.recordType == RecordDataType.NewGameVideo;
                //不存在文件且为本地录像（上传录像且录像文件被清理 || 本地）
                if (d.Upload is null || (!isNewGameVideo && type == RecordType.Recent && d.FilePath == null)) {
                    d.Header = default;
                    continue;
                }
            }

            //清理无文件失效数据
            recordList.RemoveAll(d => d.Header.GameSign == null);

            //将本地文件补充到录像数据库内
            recordList.AddRange(dicFileHeader.Select(kv => new GameRecordData {
                Type = type,
                Header = kv.Value.Header,
                FilePath = kv.Value.FilePath
            }));
        }

        /// <summary>
        /// 将服务器中的最近录像同步到本地缓存
        /// </summary>
        /// <param name="username">用户名</param>
        public async Task<List<GameRecordData>> SyncRecentRecords(string username) {
            // Merges the server's recent records into the cached Recent list and returns that
            // list.
            RecordData[] records = await GameRecordComm.GetRecentRecords(username);
            // Only supported new-game records are merged; others from the server are ignored.
            var recentRecords = DB.GameRecord.GetOrNew(username).GetOrNew(RecordType.Recent);
            // Local entries indexed by NewGameId; TryAdd keeps the first entry if two share an id.
            var dictGameVideo = new Dictionary<string, GameRecordData>();
            foreach (var recentRecord in recentRecords) {
                if (recentRecord.NewGameId != null)
                    dictGameVideo.TryAdd(recentRecord.NewGameId, recentRecord);
            }

            var newRecords = new List<GameRecordData>();
            // Records whose GameSign cannot be played as a new game are skipped.
            foreach (var record in records) {
                // A server record matching a local new-game entry only fills that entry's missing
                // server data, so no duplicate is added.
                if (GameSigns.CanSupportAsNewGame(record.GameSign)) {
                    // 是否有服务器上的recent对应本地的new_game
                    if (dictGameVideo.TryGetValue(record.gameId, out var vGameVideo)) {
                        // 顶替这个本地存储使用服务器数据, 因为本地有数据才会是NewGame
                        var vUpload = vGameVideo;
                        // An entry that already has server data keeps it.
                        if (vUpload.Upload == null) vUpload.Upload = record;
                    } else {
                        // Unmatched server records become new Recent entries whose header is built
                        // from the server data.
                        newRecords.Add(new GameRecordData {
                            Type = RecordType.Recent,
                            Upload = record,
                            Header = GameRecordHeader.FromRecordData(record)
                        });
                    }
                }
            }

            // New entries are appended after existing ones; nothing already cached is removed
            // here.
            recentRecords.AddRange(newRecords);

            return recentRecords;
        }

        /// <summary>
        /// 将服务器中的收藏列表同步到本地缓存，缓存保持和服务器一致
        /// </summary>
        /// <param name="username">用户名</param>
        public async Task<List<GameRecordData>> SyncCollectedRecord(string username) {
            // Makes the cached Collected list match the server's favorites: matched entries get
            // fresh data, entries gone from the server are removed, and new ones are appended.
            RecordData[] records =
                await GameRecordComm.GetRecordList(username, RecordLabelType.Favorite);

            // Entries are matched by upload id.
            var collectedRecords = DB.GameRecord.GetOrNew(username).GetOrNew(RecordType.Collected);
            // Duplicate ids in the server response would make ToDictionary throw.
            var recordsMap = records.ToDictionary(r => r.id);
            var emptyDataUploads = new List<GameRecordData>();

            // The index loop removes items while iterating, so i is stepped back after each
            // removal to avoid skipping the next entry.
            for (var i = 0; i < collectedRecords.Count; i++) {
                var record = collectedRecords[i];
                var id = record.UploadId;
                // Each matched id is removed from the map so it is not added again below.
                if (id != null && recordsMap.TryGetValue(id, out var r)) {
                    record.Upload = r;
                    recordsMap.Remove(id);
                } else {
                    // Entries without a server match, including those never uploaded, are dropped
                    // from the list.
                    record.Upload = null;
                    collectedRecords.Remove(record);
                    // Compensates for the shift caused by Remove.
                    i--;
                    // Only entries with a local file need their file deleted.
                    if (record.FilePath != null) {
                        emptyDataUploads.Add(record);
                    }
                }
            }

            // What is left in the map are favorites the client had not cached yet.
            var newRecords = recordsMap.Select(kv => new GameRecordData {
                Type = RecordType.Collected,
                Upload = kv.Value,
                Header = GameRecordHeader.FromRecordData(kv.Value)
            }).ToArray();

            collectedRecords.AddRange(newRecords);

            // File deletions happen after the list update, and a failed delete is logged without
            // stopping the rest.
            foreach (var emptyDataUpload in emptyDataUploads) {
                try {
                    GameRecordHelper.DeleteRecord(emptyDataUpload);
                } catch (Exception e) {
                    DebugWrapper.LogExceptionWithExtraMessage(e, "delete record file");
                }
            }

            return collectedRecords;
        }

        /// <summary>
        /// 将录像数据保存为本地录像文件
        /// </summary>
        /// <param name="record">录像数据</param>
        /// <param name="username">用户名</param>
        private async Task<GameRecordData> SaveAsRecordFile(GameRecordData record, string username) {
            // Makes sure a record has a local file, downloading video data and writing the file
            // when needed; records that already have a path are returned untouched.
            if (record.FilePath != null) {
                return record;
            }

            // With both ids missing, including when Upload is null, the record cannot be fetched
            // or named and is rejected; past this point Upload is non-null.
            if (record.Upload?.id is null && record.Upload?.gameId is null)
                throw new RecordException("录像快照数据异常");

            // Video data is fetched from the server only when missing.
            if (record.Upload?._videoData is null) {
                record.Upload._videoData = (await GameRecordComm.GetVideoData(record.Upload))._videoData;
            }

            // Directory follows the record type; Recent and any other type go to the temp path.
            var recordDir = record.Type switch {
                RecordType.Collected => GameRecordHelper.GetStorePath(username),
                RecordType.FromOther => GameRecordHelper.GetSharePath(username),
                _ => GameRecordHelper.GetTempPath(username),
            };

            // Records never uploaded are named from their header; uploaded ones from their upload
            // id, so the same upload maps to one file name.
            var localFileName = record.Upload.id is null
                ? GameRecordHelper.GetTempFileName(record.Header)
                : GameRecordHelper.GetFileNameByUploadId(record.Upload.id);

            var newRecordFile = Path.Combine(recordDir, localFileName);

            // New-game videos are converted into a GameRecord and saved through the helper, which
            // returns the path used.
            if (record.Upload.recordType == RecordDataType.NewGameVideo) {
                var gRecord = Components.GameRecord.GameRecord.FromNewGameRecord(record);
                record.FilePath = GameRecordHelper.SaveRecord(gRecord, newRecordFile);
            } else {
                // Other records write their raw data bytes; the directory is created first because
                // WriteAllBytesAsync does not create it.
                Directory.CreateDirectory(Path.GetDirectoryName(newRecordFile));
                await File.WriteAllBytesAsync(newRecordFile, record.Upload.data);
                
                record.FilePath = newRecordFile;
            }

            return record;
        }

        /// <summary>
        /// Ensures the record is on disk, then loads its full content from that file.
        /// </summary>
        public async Task<Components.GameRecord.GameRecord> LoadRecordContent(GameRecordData header) {
            header = await SaveAsRecordFile(header, DB.CurrentUsername);

            return GameRecordHelper.LoadRecord(header);
        }

        #endregion

        #region 标记

        /// <summary>
        /// 上传录像到服务器,录像保存为临时录像
        /// </summary>
        /// <param name="record">录像数据</param>
        /// <param name="labels">标记类型列表</param>
        public async Task<GameRecordData> UploadRecord(GameRecordData record, RecordLabelType[] labels = null) {
            // Uploads a record, or saves it by reference for new-game videos, then moves its local
            // file to the temp folder under the upload-id name.
            if (record == null) throw new ArgumentNullException(nameof(record));

            // An already uploaded record is returned unchanged, so repeated calls make no second
            // upload.
            if (record.UploadId != null) {
                return record;
            }

            // Without labels the upload is marked as a favorite.
            labels ??= new[] {RecordLabelType.Favorite};

            string id = null;

            //存为录像不能上传时直接使用id保存，不触发上传
            if (record is {Upload: {recordType: RecordDataType.NewGameVideo}}) {
                // New-game videos are stored on the server by id without uploading file content.
                id = await GameRecordComm.SaveRecord(record.Upload, labels);
            } else {
                // Other new-game records still syncing cannot be uploaded yet and throw.
                if (record.IsNewGame)
                    throw new RecordException("录像数据同步中，请稍后再试");
                // The server's id is stored below; a failure here throws before any local change.
                id = await GameRecordComm.UploadRecord(record, labels);
            }

            // The path is read first because Upload may be created on the next line.
            var fileName = record.FilePath;
            (record.Upload ??= new RecordData()).id = id;

            // Records without a local file only get the id; no file is moved.
            if (fileName != null) {
                //保存到本地为临时录像
                var newRecordFile = Path.Combine(GameRecordHelper.GetTempPath(DB.CurrentUsername),
                    GameRecordHelper.GetFileNameByUploadId(id));
                // Throws if the source file is missing, after the server upload already succeeded.
                MoveFile(fileName, newRecordFile);
                record.FilePath = newRecordFile;
            }

            return record;
        }

        /// <summary>
        /// Shares a record: not uploaded yet means upload with the Share label; otherwise the Share
        /// label is added when missing.
        /// </summary>
        public async Task<GameRecordData> ShareRecord(GameRecordData header) {
            if (header.UploadId == null) {
                return await UploadRecord(header, new[] {RecordLabelType.Share});
            }

            // Labels are compared by their string form; a null label list counts as not shared.
            if (header.Upload?.Labels?.Contains("label.type/share") != true) {
                UpdateLabel(header, RecordLabelType.Share, true);
            }
            return header;
        }

        /// <summary>
        /// 将录像转移到收藏
        /// </summary>
        /// <param name="header">录像数据</param>
        public async Task<GameRecordData> CollectRecord(GameRecordData header) {
            // Moves a record into Collected: uploaded records get the Favorite label, others are
            // uploaded as favorites, then the file and list entry move too.
            if (header.UploadId != null) {
                if (!(await UpdateLabel(header, RecordLabelType.Favorite, true)).Item1)
                    throw new RecordException("收藏请求失败");
            } else {
                // New uploads also clear the server's recent entry for a new-game record so it
                // does not appear in both lists.
                header = await UploadRecord(header, new[] {RecordLabelType.Favorite});
                // 用户上传且保存为本地录像的视频没有显示处理过Recent，需要清除
                if (!string.IsNullOrWhiteSpace(header.NewGameId)) {
                    await GameRecordComm.ClearRecentRecords(header.NewGameId);
                }
            }

            // The file moves into the store folder and is renamed to the upload-id name.
            if (header != null && header.FilePath != null) {
                var cFileName = GameRecordHelper.GetFileNameByUploadId(header.UploadId);
                var cFile = Path.Combine(GameRecordHelper.GetStorePath(DB.CurrentUsername), cFileName);
                MoveFile(header.FilePath, cFile);
                header.FilePath = cFile;
            }

            // The record leaves the list of its previous type and joins Collected, without
            // reloading from disk.
            var type = header.Type;
            var recentRecords = DB.GameRecord[DB.CurrentUsername][type];
            var collectedRecords = DB.GameRecord[DB.CurrentUsername].GetOrNew(RecordType.Collected);
            // 只操作缓存，列表顺序将不影响
            header.Type = RecordType.Collected;
            // Only the first reference-equal entry is removed.
            recentRecords.Remove(header);
            collectedRecords.Add(header);

            return header;
        }

        /// <summary>
        /// Moves a record file, creating the target directory; a move onto the same path does
        /// nothing.
        /// </summary>
        private static void MoveFile(string sourcePath, string newPath) {
            // Only identical strings count as the same path; differently written paths to one file
            // still go through File.Move.
            if (sourcePath == newPath) return;

            // A missing source throws before any directory is created.
            if (!File.Exists(sourcePath))
                throw new Exception("录像文件路径异常");

            // IO errors are rethrown wrapped, with the original as inner exception.
            try {
                Directory.CreateDirectory(Path.GetDirectoryName(newPath));
                File.Move(sourcePath, newPath);
            } catch (Exception e) {
                throw new Exception("录像文件处理异常", e);
            }
        }

        #endregion

        #region 下载

        /// <summary>
        /// 下载录像到临时录像（分享到收藏跳过临时录像所以Type=FromOther）
        /// </summary>
        /// <param name="uploadId">上传后的id</param>
        public async Task<GameRecordData> DownloadRecord(string uploadId) {
            // Downloads a shared record by upload id into the FromOther list, reusing a cached
            // entry that already has a file.
            string user = DB.CurrentUsername;
            List<GameRecordData> dataList = DB.GameRecord.GetOrNew(user).GetOrNew(RecordType.FromOther);
            var record = dataList.FirstOrDefault(d => d.UploadId == uploadId);
            // Cached with a file means no network call.
            if (record != null && record.FilePath != null) return record;
            // An entry that exists without a file is reused and filled in place rather than added
            // again.
            bool isNew = record == null;
            if (record == null) {
                record = new GameRecordData {
                    Type = RecordType.FromOther,
                    Upload = new RecordData {id = uploadId},
                };
            }

            // Download and file save run before the list is touched, so a failure leaves the list
            // unchanged.
            record = await DownloadRecord(user, record);
            if (isNew)
                dataList.Add(record);
            return record;
        }

        /// <summary>
        /// Fetches full record data, saves it as a file and sets its header, either from the server
        /// data or by parsing the saved file.
        /// </summary>
        private async Task<GameRecordData> DownloadRecord(string user, GameRecordData data) {
            var id = data.UploadId;
            // Replaces any existing server data with the full record.
            data.Upload = await GameRecordComm.GetFullRecord(id);
            bool isTableVideo;
            // The assignment inside the condition keeps the flag for the return check below.
            if (isTableVideo = data.Upload.recordType == RecordDataType.NewGameVideo) {
                data.Header = GameRecordHeader.FromRecordData(data.Upload);
            }

            // A record that already has a FilePath is not saved again.
            data = await SaveAsRecordFile(data, user);

            // Table videos already have their header from the server data.
            if (isTableVideo)
                return data;

            //分享到“我的收藏”后需要解析数据设置GameRecordHeader.GameName等数据
            var gr =
                GameRecordHelper.LoadRecordHeaderFromFile(data.FilePath);
            // Other records need a header parsed from the file to show game name and similar
            // fields; an unreadable file throws BadFormatException.
            if (gr != null && gr.FilePath != null) {
                data.Header = gr.Header;
            } else {
                throw new BadFormatException();
            }

            return data;
        }

        #endregion

        #region 同步标签

        /// <summary>
        /// 批量处理请求并等待所有任务完成
        /// </summary>
        /// <param name="source">数据源</param>
        /// <param name="batchSize">每批次数量</param>
        /// <typeparam name="TI">待处理数据，也是任务入参</typeparam>
        /// <typeparam name="TO">任务结果数据</typeparam>
        private static async Task RunBatchTask<TI, TO>(IEnumerable<TI> source, int batchSize,
            Func<TI, Task<TO>> task) {
            // Splits the source into consecutive groups by index; 7 items with batchSize 3 form
            // groups {0,1,2}, {3,4,5} and {6}. batchSize must be positive, since zero divides by
            // zero when the groups are enumerated.
            var batches = source.Select((id, idx) => (idx, id)).GroupBy(x => x.idx / batchSize, x => x.id);
            foreach (var list in batches) {
                // Each group runs in parallel and must finish completely before the next starts.
                await Task.WhenAll(list.Select(task));
            }
        }

        /// <summary>
        /// Refreshes labels, label counts and record type of the FromOther records from the server
        /// in one batch request.
        /// </summary>
        public async Task SyncRecordLabelInFromUser() {
            var username = DB.CurrentUsername;
            var data = DB.GameRecord.GetOrNew(username).GetOrNew(RecordType.FromOther);
            // Records not uploaded yet are left out of the request.
            var ids = data.Select(data => data.UploadId).Where(id => id != null);

            // An empty id list skips the request.
            if (!ids.Any()) return;

            var recordDatas = await GameRecordComm.BatchGetLabelInfo(ids);

            for (var index = 0; index < recordDatas.Length; index++) {
                var rd = recordDatas[index];
                // Matched by upload id; server entries without a local match are ignored.
                var gameRecordData = data.FirstOrDefault(d => d.UploadId == rd.id);
                if (gameRecordData != null) {
                    // Entries without server data take the whole response entry; others get only
                    // the three fields below copied.
                    if (gameRecordData.Upload == null) gameRecordData.Upload = rd;
                    else {
                        gameRecordData.Upload.recordType = rd.recordType;
                        gameRecordData.Upload.LabelCount = rd.LabelCount;
                        gameRecordData.Upload.Labels = rd.Labels;
                    }
                }
            }
        }

        /// <summary>
        /// 更新录像标签，如果什么都不更新并且认为和服务器不冲突则返回Success
        /// </summary>
        /// <param name="data">录像</param>
        /// <param name="label">标签类型</param>
        /// <param name="value">标签值</param>
        /// <param name="labelStr">标签文字</param>
        /// <returns>成功与否</returns>
        public async Task<(bool, GameRecordData)> UpdateLabel(GameRecordData data, RecordLabelType label,
            bool value, string labelStr = null) {
            // Sets or clears a label on the server, then mirrors the change in the cached labels
            // and star count; a record without an upload id throws.
            var id = data.UploadId ?? throw new Exception("label without upload");

            // An Unknown label is resolved from its text; only the star text maps to a known type.
            if (label == RecordLabelType.Unknown) {
                label = labelStr switch {
                    "label.type/star" => RecordLabelType.Star,
                    _ => RecordLabelType.Unknown
                };
            }

            try {
                // Without label text, the text is taken from the label type's bound name.
                labelStr ??= label.GetCommField().GetBindName();
                // When MarkRecord returns false, execution falls to the final return, which also
                // reports true.
                if (await GameRecordComm.MarkRecord(id, value, labelStr)) {
                    if (data.Upload != null) {
                        var labels = data.Upload.Labels ?? Array.Empty<string>();
                        // The local list changes only when the state actually flips; adding a
                        // present label or removing an absent one leaves both labels and counts as
                        // they were.
                        if (value ? !labels.Contains(labelStr) : labels.Contains(labelStr)) {
                            data.Upload.Labels =
                                value ? labels.Append(labelStr).ToArray() : labels.Where(l => l != labelStr).ToArray();
                            // Star count moves by one with the label: setting star on labels ["a"]
                            // gives ["a", star] and Star + 1.
                            var mod = value ? 1 : -1;
                            switch (label) {
                                case RecordLabelType.Star: {
                                    var recordData = data.Upload;
                                    recordData.LabelCount ??= new RecordLabelCount();
                                    data.Upload.LabelCount.Star += mod;
                                    break;
                                }
                            }
                        }
                    }

                    return (true, data);
                }
            } catch (Exception e) {
                // Any exception, from the request or the local update, yields false with the
                // unchanged data.
                DebugWrapper.LogExceptionWithExtraMessage(e, "update label");
                return (false, data);
            }

            // Reached when the server reported no change.
            return (true, data);
        }

        /// <summary>
        /// 删除录像
        /// </summary>
        public async Task<bool> DeleteRecord(GameRecordData data) {
            // Deletes a record: Collected records are unmarked as favorites on the server first;
            // FromOther ones are removed locally only.
            var id = data.ID;
            Map<RecordType, List<GameRecordData>> list = DB.GameRecord[DB.CurrentUsername];

            try {
                // Only FromOther and Collected can be deleted; any other type returns false
                // without touching anything.
                switch (data.Type) {
                    case RecordType.FromOther: // 临时的录像文件
                        break;
                    case RecordType.Collected: //同时删除收藏的录像文件
                        // A failed unmark stops here, so local files are kept while the server
                        // still lists the favorite.
                        if (!await GameRecordComm.MarkRecord(id, false, RecordLabelType.Favorite.GetCommField().GetBindName()))
                            return false;

                        break;
                    default: return false;
                }

                // Deletes the file, then removes the entry from its type list.
                GameRecordHelper.DeleteRecord(data);
                list[data.Type].Remove(data);
                return true;
            } catch (Exception e) {
                DebugWrapper.LogExceptionWithExtraMessage(e, "delete record");
                return false;
            }
        }

        #endregion

        /// <summary>
        /// 把录像文件保存为临时录像
        /// </summary>
        /// <param name="mRecord">录像数据</param>
        public GameRecordData SaveLocalTempRecord(Components.GameRecord.GameRecord mRecord) {
            // Saves a played game as a temp record file and inserts or updates its entry in the
            // current user's Recent list.
            var fileName = GameRecordHelper.GetTempFileName(mRecord.Header);

            var newRecordFile =
                Path.Combine(GameRecordHelper.GetTempPath(mRecord.Header.UserName), fileName);
            var path = GameRecordHelper.SaveRecord(mRecord, newRecordFile);
            // A failed save returns null and leaves the list unchanged.
            if (path is null) {
                return null;
            }

            var list = DB.GameRecord.GetOrNew(DB.CurrentUsername).GetOrNew(RecordType.Recent);
            // Matching by saved path means saving the same game again updates the existing entry
            // instead of adding one.
            var data = list.FirstOrDefault(d => d.FilePath == path);
            if (data == null) {
                data = new GameRecordData {
                    Type = RecordType.Recent,
                };
                list.Add(data);
            }

            data.Header = mRecord.Header;
            data.FilePath = path;
            return data;
        }

        #endregion

        #region 游戏记录

        //清除所有临时录像
        public void ClearAllTempRecord() {
            // Clears Recent records on disk, on the server and in memory.
            var name = DB.CurrentUsername;
            GameRecordHelper.ClearAllRecords(RecordType.Recent, name);
            // The server request runs without being awaited; local state is cleared whatever its
            // outcome.
            GameRecordComm.ClearRecentRecords(null).ForceRun();
            // The null-conditional steps skip users or types that have no list.
            DB.GameRecord[name]?[RecordType.Recent]?.Clear();
        }

        //清除所有分享录像
        public void ClearAllFromOtherRecord() {
            // Shared records are only local, so no server call is made.
            var name = DB.CurrentUsername;
            GameRecordHelper.ClearAllRecords(RecordType.FromOther, name);
            DB.GameRecord[name]?[RecordType.FromOther]?.Clear();
        }

        /// <summary>
        /// Unmarks all favorites on the server in one batch and, only on success, deletes the files
        /// and empties the list.
        /// </summary>
        public async Task<bool> ClearAllCollectedRecord() {
            var username = DB.CurrentUsername;
            List<GameRecordData> collectedRecords =
                DB.GameRecord.GetOrNew(username).GetOrNew(RecordType.Collected);

            var uploadIds = collectedRecords.Select(data => data.UploadId).Where(uploadId => uploadId != null)
                .ToArray();
            // With no uploaded favorites, nothing is called and success is reported, leaving any
            // local-only entries in place.
            if (uploadIds.Length == 0) return true;

            var ret = await GameRecordComm.BatchMarkRecord(uploadIds, false,
                RecordLabelType.Favorite.GetCommField().GetBindName());
            // On failure both files and list stay, so the client still matches the server.
            if (ret) {
                GameRecordHelper.ClearAllRecords(RecordType.Collected, username);
                collectedRecords.Clear();
            }

            return ret;
        }

        #endregion

        #region 服务器基础设置

        /// <summary>
        /// 与服务器同步系统信息
        /// </summary>
        /// <exception cref="Exception">同步失败</exception>
        public async Task<SystemInfo> SyncSystemInfoAsync(PropServiceId serviceId) {
            // Fetches the chosen service's system info and updates the clock offset from it;
            // request failures propagate to the caller.
            var svr = getPropService(serviceId);
            var token = await GetUserTokenAsync();
            var info = await CommMiddleware.StandardRequire<SystemInfo>(
                PropServiceDataSyncer.BuildSystemInfoRequest(svr, token),
                CommMiddleware.ShortTimeout, svr.MinGzipSize);

            // Only the time offset is stored; the info is returned to the caller.
            return SyncSystemInfoWithDB(info);
        }

        /// <summary>
        /// 与服务器同步系统信息
        /// </summary>
        public IObservable<SystemInfo> SyncSystemInfo(PropServiceId serviceId) {
            // Observable wrapper of SyncSystemInfoAsync delivered on the main thread.
            return SyncSystemInfoAsync(serviceId).ToObservable().ObserveOnMainThread();
        }

        /// <summary>
        /// Stores server time minus local time, so local time plus the offset approximates the
        /// service's clock; server 10,500 and local 10,000 give 500.
        /// </summary>
        private SystemInfo SyncSystemInfoWithDB(SystemInfo info) {
            // Uses DateTime.Now, so the offset also absorbs local-clock error.
            DB.DeltaMsWithPropSvr = info.systemNow - DateTime.Now.ToEpochTime();
            return info;
        }
        #endregion

        #region HOME任务栏

        /// <summary>
        /// Remembers the last task created on this device.
        /// </summary>
        public void UpdateLastLocalCreatedTask(PropTask propTask) {
            DB.LastLocalCreatedTask = propTask;
        }

        /// <summary>
        /// Stores or replaces one task's progress by its ID and publishes it as an update.
        /// </summary>
        public void UpdateSingleTaskProgress(TaskProgressEvent taskProgressEvent) {
            DB.TaskProgresses.Assoc(taskProgressEvent.ID, taskProgressEvent);
            // The false flag marks this as an update rather than an expiry.
            Topic.Publish(new TaskProgressUpdateTopic(taskProgressEvent, false));
        }

        /// <summary>
        /// Removes a task's progress and publishes it with the expired flag set.
        /// </summary>
        public void ExpireSingleTaskProgress(TaskProgressEvent taskProgressEvent) {
            DB.TaskProgresses.Dissoc(taskProgressEvent.ID);
            Topic.Publish(new TaskProgressUpdateTopic(taskProgressEvent, true));
        }

        /// <summary>
        /// Queries exchange, team and plain task lists in parallel, parses them and replaces every
        /// cached task progress with the combined result.
        /// </summary>
        public IObservable<TaskProgressEvent[]> SyncAllTaskProgresses() {
            // Each query swallows its own errors through CatchIgnore, so a failing query does not
            // become an error in this pipeline.
            return Observable.WhenAll(
                ServerEventComm.QueryExchangeTask(DB.CurrentUsername).CatchIgnore(),
                ServerEventComm.QueryTeamTask(DB.CurrentUsername).CatchIgnore(),
                ServerEventComm.QueryTask(DB.CurrentUsername).CatchIgnore()
            ).Select(
                jsonStr => {
                    var tasks = new List<TaskProgressEvent>();

                    // Empty strings are skipped; tasks keep the order exchange, team, plain.
                    jsonStr.ForEach(j => {
                        if (!string.IsNullOrEmpty(j))
                            tasks.AddRange(TaskProgressEvents(j));
                    });

                    // The cache is cleared before refilling, so tasks missing from the responses
                    // disappear; a duplicate ID keeps the later entry.
                    DB.TaskProgresses.Clear();

                    foreach (var task in tasks) {
                        DB.TaskProgresses.Assoc(task.ID, task);
                    }
                    Topic.Publish(new TaskProgressesSyncedTopic(tasks.ToArray()));
                    return tasks.ToArray();
                }
            );
        }

        /// <summary>
        /// Parses one task list string into progress events, choosing EDN in local-event mode and
        /// JSON otherwise.
        /// </summary>
        private TaskProgressEvent[] TaskProgressEvents(string jsonStr) {
            var tasks = Array.Empty<TaskProgressEvent>();

            // Empty input yields an empty array.
            if (string.IsNullOrEmpty(jsonStr)) {
                return tasks;
            }

            // In local-event mode the string is read as EDN, converted through LocalEventContext
            // and parsed back.
            if (App.localEvent) {
                var rawC = LocalEventContext.ReadString.invoke(jsonStr);
                var convertedC = LocalEventContext.Mapv.invoke(LocalEventContext.PreEdnData, rawC);
                tasks = _ednParser.Parse<TaskProgressEvent[]>(convertedC.ToString());
            } else {
                // Input that is not valid JSON throws from JsonMapper.
                var data = JsonMapper.ToObject(jsonStr);

                // A non-array or empty array gives an empty result.
                if (!data.IsArray || data.Count <= 0) {
                    return tasks;
                }

                // The first element decides the format: with an "event/type" key the array is read
                // as server task events and converted, otherwise as progress events directly.
                if (!data[0].ContainsKey("event/type")) {
                    tasks = JsonSmartParser.Parser.Parse<TaskProgressEvent[]>(data) ?? tasks;
                } else {
                    // A null parse falls back to the empty array.
                    tasks = JsonSmartParser.Parser.Parse<ServerTaskEventData[]>(data)
                        ?.Select(TaskEventConverter.Convert)
                        ?.ToArray() ?? tasks;
                }
            }

            return tasks;
        }
        #endregion

        /// <summary>
        /// Must run before other members: it stores the shared database and publisher, then starts
        /// initial syncs.
        /// </summary>
        public void Init(GlobalDataCenter database, PubSub topic) {
            DB = database;
            this.Topic = topic;

            // Subscribes before any sync, so user-info updates from the syncs below are handled.
            InitPropDB();
            // Started without awaiting; failures are handled inside SyncOperationConfig.
            SyncOperationConfig();
            
            // Runs the pay-channel pull immediately; its errors are logged inside
            // GetOrSyncSupportPayChannels.
            GetOrSyncSupportPayChannels().ForceRun();
        }

        /// <summary>
        /// Full login-time sync: each prop service gets one batch request for usable props and
        /// system info, seeds for sale are fetched alongside, and the results update the cache.
        /// </summary>
        public async Task SyncPropSystems() {
            var timeout = CommMiddleware.HugeTimeout;
            // The Select is lazy, so the requests start when Task.WhenAll enumerates it.
            var infoTasks = DB.PropServices.Instances.Select(service => SyncPropService(service, timeout));

            // Seeds run on their own and are not awaited here.
            SyncSeedsForSale().ForceRun();

            // Any failing service makes the whole await throw, skipping the two updates below.
            var rets = await Task.WhenAll(infoTasks);

            // Usable props from all services are flattened into one notification.
            OnUseablePropSynced(
                rets.SelectMany(r => r.Item3).ToArray());
            // The clock offset comes from the default service only; First throws if that service
            // is not among the instances.
            SyncSystemInfoWithDB(rets.First(r => r.Item1 == DB.PropServices.Default.ID).Item2);
        }

        /// <summary>
        /// Sends one batch request holding the usable-props and system-info requests and writes the
        /// props into the service's cache.
        /// </summary>
        private async Task<(PropServiceId, SystemInfo, Property[])> SyncPropService(
            PropService service,
            HttpTimeoutOption timeoutOption) {
            var token = await GetUserTokenAsync();
            // Order matters: the tuple below is read as (props, info) in the same order as these
            // requests.
            var requests = new IPullRequest[] {
                PropServiceDataSyncer.BuildPropUseableRequest(service, token),
                PropServiceDataSyncer.BuildSystemInfoRequest(service, token)
            };
            // The batch endpoint answers both requests in one round trip.
            var (props, info) = await CommMiddleware.StandardRequireWithType<(Property[], SystemInfo)>(
                new BatchRequest(service.Uri.WithSuffix("batch"), requests, token, service.AcceptType), timeoutOption,
                service.MinGzipSize);
            // Written before returning so later cache reads see the new package.
            PropServiceDataSyncer.WritePropPackageToDB(service, props);

            return (service.ID, info, props);
        }

        /// <summary>
        /// Logs an exception tagged with the calling member, unless the formatter handles it as an
        /// external exception.
        /// </summary>
        private void HandleException(Exception e, string extraMsg = null,
            [CallerMemberName] string caller = null) {
            var fullCaller = $"DataBaseUpdater.{caller}";
            // The extra message replaces the caller tag in the log when one is given.
            if (!ExceptionTrack.ExceptionFormatter.HandledAsExternalException(e, fullCaller)) {
                DebugWrapper.LogExceptionWithExtraMessage(e, extraMsg ?? fullCaller);
            }
        }

        #region 用户系统

        /// <summary>
        /// Shared EDN parser used for local-event task data.
        /// </summary>
        private static Nornerio.Bamboo.Parsers.EdnParser.Parser _ednParser = new Nornerio.Bamboo.Parsers.EdnParser.Parser();

        /// <summary>
        /// Current cached token, replaced on every successful authentication.
        /// </summary>
        private TokenCache _tokenCache;
        /// <summary>
        /// In-flight authentication, so concurrent requests for the same user share one token
        /// request.
        /// </summary>
        private (string username, Task<string> task, CancellationTokenSource cancellationTokenSource) _authingTask;

        /// <summary>
        /// Holds one user's token until it expires and schedules a re-authentication at expiry;
        /// Dispose cancels that schedule.
        /// </summary>
        private class TokenCache : IDisposable {
            private CancellationTokenSource _cancellationTokenSource;
            private TLoginInfo _loginInfo;
            private string _cachedToken;
            private DateTime _expiredAt;

            /// <summary>
            /// validTime both sets the expiry for Get and delays the onExpire callback.
            /// </summary>
            public TokenCache(TLoginInfo loginInfo, string token, TimeSpan validTime, Action<CancellationToken> onExpire) {
                _loginInfo = loginInfo;
                _cachedToken = token;
                _expiredAt = DateTime.Now.Add(validTime);
                _cancellationTokenSource = new CancellationTokenSource();
                // The continuation runs on Unity's context; a cancelled delay never reaches
                // onExpire.
                Task.Delay(validTime, _cancellationTokenSource.Token).ContinueWithUnityContext(t=> {
                    // The callback is skipped once play mode has stopped, so no auth runs after
                    // shutdown.
                    if (t.IsCompletedSuccessfully && Application.isPlaying) {
                        onExpire(_cancellationTokenSource.Token);
                    }
                });
            }
            
            /// <summary>
            /// Returns the token only for the same user before expiry; otherwise null, which makes
            /// the caller authenticate.
            /// </summary>
            public string Get(string user) {
                // Local time is compared, so changes to the device clock shift the effective
                // expiry.
                if (DateTime.Now < _expiredAt && _loginInfo. IsSameUser(user)) {
                    return _cachedToken;
                }

                return null;
            }

            /// <summary>
            /// Cancels the delay so a replaced cache does not trigger a second re-authentication.
            /// </summary>
            public void Dispose() => _cancellationTokenSource?.Cancel(throwOnFirstException:false);
        }

        /// <summary>
        /// True when user data comes from the local prop service, which switches URLs, formats and
        /// gzip settings below.
        /// </summary>
        public static bool IsLocalUserData =>
            UserRequester.TargetPropService == PropServiceId.Local;

        /// <summary>
        /// Builds a user-info request: the current user gets every field, others a reduced pull
        /// limited to the max set of store types.
        /// </summary>
        private UserPropertyRequest GetUserRequest(string username, string token) {
            // The comparison uses App.database, not the DB field.
            var pullGroup = username == App.database.CurrentUsername ? PullGroup.All : PullGroup.Max;
            var argPull = EdnHelper.GeneratePullStr<UserPropInfo>(true, pullGroup) as EVector;
            // The multi-arg set is null for full pulls, meaning no store-type restriction.
            var argMultiArg = pullGroup == PullGroup.All
                ? null
                : SetOf(StoredItemPattern.EdnStoreTypes(pullGroup)) as ESet;

            // Local data is answered in Clojure format, remote data as C# DTOs.
            var acceptType =
                IsLocalUserData ? AcceptType.Clojure : AcceptType.CsDto;
            return new UserPropertyRequest(
                new Uri(IsLocalUserData ? UserLocalUrl : UserUrl),
                username, argMultiArg, argPull,
                token,
                acceptType
            );
        }

        /// <summary>
        /// Exchanges credentials for a token at the auth service.
        /// </summary>
        public Task<string> SyncUserTokenAsync(Nornerio.CoreData.Authorization.ITokenRequest tokenRequest) =>
            CommMiddleware.StandardRequire<string>(new Nornerio.Protocol.API.Auth.TokenRequest(
                "https://auth.albeno.com/token",
                tokenRequest
            ));

        /// <summary>
        /// Authenticates a user, sharing an in-flight request for the same user and cancelling one
        /// running for a different user.
        /// </summary>
        public async Task<string> AuthUserAsync(TLoginInfo loginInfo) {
            // Any cached token is dropped first, so Get returns null until this succeeds.
            _tokenCache?.Dispose();
            _tokenCache = null;
            // A new task starts when none is running or the running one belongs to another user.
            if (_authingTask.task == null || _authingTask.username != loginInfo.userName) {
                // Cancellation only makes the old task return null before touching DB; its network
                // request still finishes.
                _authingTask.cancellationTokenSource?.Cancel();
                var cancellationTokenSource = new CancellationTokenSource();
                _authingTask = (loginInfo.userName, AuthUserInternal(loginInfo, cancellationTokenSource.Token), cancellationTokenSource);
            }

            // Every awaiting caller gets the same token.
            try {
                return await _authingTask.task;
            } finally {
                // Reset after each await so the next call authenticates afresh instead of reusing
                // a completed task.
                _authingTask = default;
            }
        }

        /// <summary>
        /// Gets a token, switches the logged-in user and cache state, announces the change and
        /// caches the token for 30 minutes with automatic renewal.
        /// </summary>
        private async Task<string> AuthUserInternal(TLoginInfo loginInfo, CancellationToken cancellationToken) {
            var token = await SyncUserTokenAsync(new AccountData() {
                Name = loginInfo.userName,
                PasswordMd5 = loginInfo.PasswordMD5,
            });

            // A cancelled attempt returns null and leaves login state alone.
            if (cancellationToken.IsCancellationRequested) return null;

            var oldLoginInfo = DB.LoginUser;
            // Only a real user change resets the sync flags for seeds and usable props.
            if (!oldLoginInfo.IsSameUser(loginInfo.userName)) {
                ResetPropDBIfUserChanged();
            }

            // Login info is set before the dispatch, so handlers see the new user in DB.
            DB.SetLoginInfo(loginInfo);
            
            // Announces old and new username with the token to the Clojure side as an auth-update
            // event.
            App.CljSystem.Dispatch(Clj.Map(Clj.Keyword("event-id"), Clj.Keyword("event-id", "auth-update"),
                Clj.Keyword("old-username"), oldLoginInfo.userName,
                Clj.Keyword("username"), loginInfo.userName,
                Clj.Keyword("token"), token));
            
            // Disposing cancels the previous renewal timer before a new one is set.
            _tokenCache?.Dispose();
            // At expiry the same login is authenticated again in the background with the cache's
            // token, so a later dispose makes that renewal return null.
            _tokenCache = new TokenCache(loginInfo, token, TimeSpan.FromMinutes(30), cancellationToken => {
                this.AuthUserInternal(loginInfo, cancellationToken).Ignore();
            });

            return token;
        }

        /// <summary>
        /// Returns a cached token for the logged-in user or authenticates to get a new one.
        /// </summary>
        public async Task<string> GetUserTokenAsync() {
            var loginInfo = DB.LoginUser;
            // Reads the username again from DB instead of the local loginInfo.
            var cachedToken = _tokenCache?.Get(DB.LoginUser.userName);
            if (cachedToken != null) return cachedToken;

            return await AuthUserAsync(loginInfo);
        }

        /// <summary>
        /// Fetches one user's info, the current user by default, and merges it into the cache.
        /// </summary>
        public async Task<UserPropInfo> SyncUserInfoAsync(string username = null) {
            var token = await GetUserTokenAsync();

            // A null username means the current user.
            username = username ?? DB.CurrentUsername;

            GA.Report(GADesigns.DB_SyncUserInfo);
            // The gzip threshold of -1 is passed for local data, 0 for remote.
            var u = await CommMiddleware.StandardRequire<UserPropInfo>(
                GetUserRequest(username, token),
                CommMiddleware.LongTimeout, IsLocalUserData ? -1 : 0);
            GA.Report(GADesigns.DB_SyncUserInfoSuccess);
            // Merged through UpdateUserPropInfo, which publishes the change.
            return UpdateUserPropInfo(u, UserRequester.TargetPropService);
        }

        /// <summary>
        /// Observable wrapper on the main thread.
        /// </summary>
        public IObservable<UserPropInfo> SyncUserInfo(string username = null) {
            return SyncUserInfoAsync(username).ToObservable().ObserveOnMainThread();
        }

        /// <summary>
        /// Returns cached info only when it is complete; partial or missing entries trigger a sync.
        /// </summary>
        public IObservable<UserPropInfo> GetOrSyncUserInfo(string username = null) {
            username = username ?? DB.CurrentUsername;
            var userData = DB.UserInfos[username];
            // A null entry compares as not true and also syncs.
            if (userData?.IsUserInfoContainsAll != true)
                return SyncUserInfo(username);

            return Observable.Return(userData.UserInfo);
        }

        /// <summary>
        /// Returns UserData for every name, batch-syncing only the users whose cached data is
        /// incomplete; null input gives an empty observable.
        /// </summary>
        public IObservable<UserData[]> GetOrSyncUsersStoredInfo(IEnumerable<string> usernames) {
            // The empty observable completes without emitting any array.
            if (usernames == null) return Observable.Empty<UserData[]>();

            // Materialised so the length check and the request see the same set.
            var unWatchedUser = usernames
                .Where(u => !(DB.UserInfos[u]?.IsUserInfoContainsAll ?? false))
                .ToArray();
            // All complete means no request.
            if (unWatchedUser.Length == 0) return Observable.Return(usernames.Select(u => DB.UserInfos[u]).ToArray());

            // Sync errors are ignored, so results come from whatever the cache holds, possibly
            // with null entries.
            return SyncUsersStoredInfo(unWatchedUser).CatchIgnore()
                .Select(_ => usernames.Select(u => DB.UserInfos[u]).ToArray());
        }

        /// <summary>
        /// Fetches several users in one batch request and merges each result into the cache.
        /// </summary>
        public async Task<UserData[]> SyncUsersStoredInfoAsync(params string[] usernames) {
            var token = await GetUserTokenAsync();
            var acceptType =
                IsLocalUserData ? AcceptType.Clojure : AcceptType.CsDto;
            var ret = await CommMiddleware.StandardRequireWithType<UserPropInfo[]>(
                new BatchRequest(new Uri(IsLocalUserData ? UserLocalUrl : UserBatchUrl),
                    usernames.Select(u => GetUserRequest(u, token)), token, acceptType),
                CommMiddleware.LongTimeout, IsLocalUserData ? -1 : 0);

            // A null response merges nothing.
            foreach (var info in ret ?? Enumerable.Empty<UserPropInfo>()) {
                UpdateUserPropInfo(info, UserRequester.TargetPropService);
            }

            // Results follow the input order and come from the cache, so users the server did not
            // return show as null or stale data.
            return usernames.Select(u => DB.UserInfos[u]).ToArray();
        }

        /// <summary>
        /// Observable wrapper on the main thread.
        /// </summary>
        public IObservable<UserData[]> SyncUsersStoredInfo(params string[] usernames) {
            return SyncUsersStoredInfoAsync(usernames).ToObservable().ObserveOnMainThread();
        }
        
        /// <summary>
        /// Merges user info into the cache with the service's current time and publishes old and
        /// new values.
        /// </summary>
        public UserPropInfo UpdateUserPropInfo(UserPropInfo info, PropServiceId updater) {
            // Info from services other than the target user service is returned without being
            // stored.
            if (updater != UserRequester.TargetPropService) {
                return info;
            }

            // Info without a username cannot be keyed and is only logged.
            if (info == null || info.userName == null) {
                DebugWrapper.LogException(new Exception("invalid user info"));
                return info;
            }
            
            // The previous PropInfo is captured before the update so the topic carries both
            // states.
            var oldInfo = DB.UserInfos[info.userName]?.PropInfo;
            var now = DB.NowMsInPropSvr;
            // The updater is stamped with the server-adjusted current time.
            DB.UserInfos.Update(info.userName, UserData.GetUpdater(info, now));

            // Triggers OnUserPropInfoUpdatedTopic among other listeners.
            App.Topics.Publish(new UserPropInfoUpdatedTopic(oldInfo, info));
            return info;
        }

        /// <summary>
        /// Write-only: stores the shown user, or null when it is the current user.
        /// </summary>
        public string CurrentShowUserName {
            // Null stands for "showing myself".
            set => DB.CurrentShowUserName = value != DB.CurrentUsername ? value : null;
        }

        /// <summary>
        /// For each stored user, queries the current location and stores it as activity; null
        /// UserData entries are dropped first.
        /// </summary>
        public IObservable<UserActivity> SyncUsersInfoAndActivity(IEnumerable<string> usernames) =>
            GetOrSyncUsersStoredInfo(usernames).SelectMany(ud => ud).Where(ud => ud != null)
                .Then(u => ServerEventComm.QueryUserLocation(u.Username))
                .Select(UpdateUserActivity);

        /// <summary>
        /// Merges an activity record into that user's cached data.
        /// </summary>
        public UserActivity UpdateUserActivity(UserActivity activity) {
            DB.UserInfos.Update(activity.UserName, UserData.GetUpdater(activity));
            return activity;
        }

        /// <summary>
        /// Converts coins to money and reports the result through onResp, updating the cached
        /// balance on success.
        /// </summary>
        public void ExchangeCoins(long amount, Action<ExchangeResp> onResp) {
            StoreComm.ExchangeCoinToMoney(amount)
                .Select(resp => {
                    // Failed responses are passed on without touching the cache.
                    if (resp.IsSuccess) {
                        DB.UserInfos.Update(DB.CurrentUsername,
                            UserData.GetUpdater(resp.balance.money, resp.balance.coins));
                    }

                    return resp;
                })
                .Subscribe(onResp, exp => {
                    // Errors are turned into a server-error response with a user-friendly message,
                    // so onResp is called on both paths.
                    onResp(new ExchangeResp() {
                        errorType = "server-error", errorMsg = ExceptionTrack.ExceptionFormatter.ToUserFriendlyString(exp)
                    });
                    App.Topics.Publish(
                        new ActionTopic.ExceptionTopic(ActionTopic.ExceptionTopic.Source.CoinToWuxing, exp));
                });
        }

        /// <summary>
        /// Creates or updates an address on the server, then stores the returned address list in
        /// the user's cached info.
        /// </summary>
        public async Task<UserPropInfo> UpdateAddress(string username, string contactName, string phone, string street,
            string addrId = null) {
            var token = await GetUserTokenAsync();
            var svr = getPropService(UserRequester.TargetPropService);
            // Each field is an EDN key/value pair from PullKeys.
            var addressValue = new List<Tuple<Edn, Edn>> {
                new Tuple<Edn, Edn>(PullKeys.KwAddressContactName, contactName.ToEString()),
                new Tuple<Edn, Edn>(PullKeys.KwAddressPhone, phone.ToEString()),
                new Tuple<Edn, Edn>(PullKeys.KwAddressStreet, street.ToEString())
            };
            // With an id the entry updates that address; without one a new address is created.
            if (addrId != null) {
                addressValue.Add(new Pair(EdnHelper.ToKw("address/id"), addrId.ToEUUID()));
            }

            // The pull asks only for the user name and addresses, so the response holds just
            // those.
            var addresses = (await CommMiddleware.StandardRequire<UserPropInfo>(
                new UserPropertyUpdateRequest(
                    svr.Uri.WithSuffix("user-update-property"),
                    username,
                    VecOf(MapOf(addressValue.ToArray())) as EVector,
                    null,
                    VecOf(EdnHelper.ToKw("user/name"),
                        MapOf(new Tuple<Edn, Edn>(PullKeys.KwUserAddresses, EdnHelper.GeneratePullStr<Address>(true)))) as
                        EVector,
                    token,
                    svr.AcceptType
                ),
                CommMiddleware.ShortTimeout, svr.MinGzipSize)).addresses;
            // The cached info is changed in place; an uncached user gets a minimal record with
            // only the name.
            var updatedInfo = DB.UserInfos[username]?.UserInfo ?? new UserPropInfo() {
                userName = username
            };
            updatedInfo.addresses = addresses;

            return UpdateUserPropInfo(updatedInfo, UserRequester.TargetPropService);
        }

        /// <summary>
        /// Sends a game-score item to the server and stores the returned game items in the user's
        /// cached info.
        /// </summary>
        public async Task<UserPropInfo> UpdateGameScore(string username, GameStoredItem scoreItem) {
            var token = await GetUserTokenAsync();
            var svr = getPropService(UserRequester.TargetPropService);

            // A null response leaves gameStoredItem null in the cached record.
            var storedItems = (await CommMiddleware.StandardRequire<UserPropInfo>(
                new UserPropertyUpdateRequest(
                    svr.Uri.WithSuffix("user-update-property"),
                    username,
                    null,
                    VecOf(StoredItemPattern.GameStoredItemToEdn(scoreItem)) as EVector,
                    VecOf(MapOf(new Tuple<Edn, Edn>(EdnHelper.ParseKw("user/games"), EdnHelper.GeneratePullStr<GameStoredItem>(true)))) as EVector,
                    token,
                    svr.AcceptType
                ),
                CommMiddleware.ShortTimeout, svr.MinGzipSize))?.gameStoredItem;

            // Same in-place merge as UpdateAddress.
            var updatedInfo = DB.UserInfos[username]?.UserInfo ?? new UserPropInfo() {
                userName = username
            };
            updatedInfo.gameStoredItem = storedItems;
            return UpdateUserPropInfo(updatedInfo, UserRequester.TargetPropService);
        }

        /// <summary>
        /// Stores the bound phone number in the current user's cache; an empty string marks "not
        /// bound".
        /// </summary>
        public void UpdateUserBoundPhoneNumber(string phoneNumber) {
            DB.UserInfos.Update(DB.CurrentUsername,
                UserData.GetBoundPhoneNumberUpdater(phoneNumber, DB.CurrentUsername));
        }

        /// <summary>
        /// Stores the real-name verification status in the current user's cache.
        /// </summary>
        public void UpdateUserRealnameStatus(VerifyStatus status) {
            DB.UserInfos.Update(DB.CurrentUsername,
                UserData.GetRealnameStatusUpdater(DB.CurrentUsername, status));
        }

        /// <summary>
        /// Returns the cached phone number or asks the third-party bind service, caching an empty
        /// string when unbound.
        /// </summary>
        public async Task<string> GetOrSyncUserBoundPhoneNumberAsync() {
            // An empty string is non-null, so the unbound answer is also served from the cache.
            if (DB.UserData?.BoundPhoneNumber != null)
                return DB.UserData.BoundPhoneNumber;

            var user = App.database.CurrentUsername;
            var bindResult =
                await ThirdServiceComm.IsBindThird(user, ThirdOauthType.PhoneNumber, await GetUserTokenAsync());
            // Caching the empty string prevents repeated lookups for unbound users.
            UpdateUserBoundPhoneNumber(bindResult.IsBound ? bindResult.PhoneNumber.Number : string.Empty);

            return DB.UserData?.BoundPhoneNumber;
        }

        /// <summary>
        /// An unbound user's empty string gives false.
        /// </summary>
        public async Task<bool> IsUserBoundPhoneNumberAsync() {
            return !string.IsNullOrEmpty(await GetOrSyncUserBoundPhoneNumberAsync());
        }

        #endregion

        #region 服务器事件

        /// <summary>
        /// Received server events keyed by GetEventDataKey.
        /// </summary>
        private EventBox EventBox => DB.ServerEventBox;

        /// <summary>
        /// The key is the data's hash code, so two events with equal hash codes share an entry.
        /// </summary>
        public int GetEventDataKey(ServerEventData data) => data.GetHashCode();

        /// <summary>
        /// 更新事件操作
        /// </summary>
        public void UpdateServerEventOperation(ServerEventData data, EventOperation operation) {
            // Records a user operation on an event; the first operation for unseen data creates
            // the entry with that operation.
            var eventKey = GetEventDataKey(data);
            // For a new event even Close is recorded instead of removing anything.
            if (!EventBox.TryGetValue(eventKey, out var eventData)) {
                EventBox.Add(eventKey, new EventBox.Event {
                    Data = data,
                    RecvTime = DateTime.Now,
                    Operations = new List<EventOperation> {operation}
                });
                return;
            }

            // Close on a known event removes it; any other operation is appended.
            if (operation == EventOperation.Close) {
                EventBox.Remove(eventKey);
            } else {
                eventData.Operations.Add(operation);
            }
        }

        /// <summary>
        /// Appends an operation by key; unknown keys are ignored and Close does not remove the
        /// entry here.
        /// </summary>
        public void UpdateServerEventOperation(int eventKey, EventOperation operation) {
            // No entry is created for an unknown key.
            if (EventBox.TryGetValue(eventKey, out var eventData)) {
                eventData.Operations.Add(operation);
            }
        }

        /// <summary>
        /// Lists events that may be shown again: replayable and never answered with a content or
        /// close button click.
        /// </summary>
        public IEnumerable<(int eventKey, ServerEventData data, DateTime recvTime)> GetReplayServerEvents() {
            // Events with null Show are excluded.
            return EventBox.Where(e =>
                    e.Value.Data.Show?.IsReplayable == true &&
                    !e.Value.Operations.Contains(EventOperation.ClickContentButton) &&
                    !e.Value.Operations.Contains(EventOperation.ClickCloseButton))
                .Select(e => (e.Key, e.Value.Data, e.Value.RecvTime));
        }

        /// <summary>
        /// Returns the stored data, or null for an unknown key.
        /// </summary>
        public ServerEventData GetEventData(int eventKey) {
            if (EventBox.TryGetValue(eventKey, out var eventData)) {
                return eventData.Data;
            }

            return null;
        }

        /// <summary>
        /// Drops all stored events and their operations.
        /// </summary>
        public void ClearServerEvents() => EventBox.Clear();
        #endregion

    }
}
