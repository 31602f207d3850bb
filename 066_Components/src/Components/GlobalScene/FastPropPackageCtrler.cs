/*
 * Keeps the prop shortcut bar and the packaged prop list in step with scene loads, app status
 * changes and prop syncs. It also routes taps, double taps and drags from those views into the
 * prop panel, treasure-box animations, and the use, recycle and transfer flows. Init wires the
 * scene, status and sync sources, and SubscribeTopic adds handlers for purchases, camera changes,
 * reconnects and game end. List refreshes funnel into PushPropRewardListModelToView, which sorts
 * the items, keeps the shown props for reward preview, and attaches the item callbacks. A
 * successful use or recycle ends in ShowRewardEffects, which refreshes the list again and plays
 * reward effects. Shared state is the scene-driven treasure-box flag, the panel countdown pause
 * flag and the set of highlighted purchase ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Components.Audio.Gramophones.Scripts;
using Components.Cam;
using Components.DataCenter;
using Components.GamePropsStore.Scripts;
using Components.GamePropsStore.Scripts.View;
using Components.Prop;
using Components.Prop.Extension;
using static Components.Prop.GAImportProp;
using Components.Prop.View;
using Components.PropSystem;
using Components.RewardPreview;
using Components.ServerEvent;
using Components.Share;
using Components.Topic;
using Components.UI.PlayerList;
using Components.User;
using GameBase.Http;
using Common;
using Nornerio.CoreData.Prop;
using Nornerio.CoreData.User;
using Nornerio.UI;
using UniRx;
using UnityEngine.Events;
using ActionTopic = Components.Topic.ActionTopic;

namespace Components.GlobalScene
{
	/// <summary>
    /// "全局道具包" 控制器：
    ///   刷新道具快捷栏与背包道具列表，显示道具面板与宝箱展示，处理道具的使用、回收与转赠。
    /// </summary>

	public class FastPropPackageCtrler : SubCtrler
    {
        private const string TAG = "#prop#FastPropPackageCtrler";

        /// <summary>
        /// These collaborator controllers are public and nothing in this class assigns them, so
        /// they must be set before any callback that reaches them runs; ShowPropPanel, for one,
        /// dereferences rewardPreviewCtrler and propRecycleCtrler without null checks.
        /// </summary>
        public PropUseCtrler propUseCtrler;
        public PropRecycleCtrler propRecycleCtrler;
        public PropTransferCtrler propTransferCtrler;
        public ShareRedPacketPropCtrler propRedPacketCtrler;
        public UserCtrler userCtrler;

        public TaskListCtrler TaskListCtrler;

        public PropStoreCtrler PropStoreCtrler;
        public FriendsViewCtrler friendsListViewCtrler;
        public RewardPreviewCtrler rewardPreviewCtrler;

        /// <summary>
        /// Ids of bought props that have already been highlighted; a repeated NewPropEvent for the
        /// same id is ignored, and nothing in this class removes entries.
        /// </summary>
        private readonly HashSet<string> _highlightPropIds = new HashSet<string>();

        /// <summary>
        /// Created in Init and used by ShowPropPanel, so Init must run before any panel is opened.
        /// </summary>
        private PropPanelCtrler propPanelCtrler;
        /// <summary>
        /// The props of the last list pushed to the view, in sorted order, handed to reward preview
        /// as its context list; it is a lazy query over that array, so the PropItem cast runs each
        /// time it is enumerated.
        /// </summary>
        private IEnumerable<Property> props;
        /// <summary>
        /// A second FriendsViewCtrler reference: friendsListViewCtrler opens the friend list while
        /// this one hides it in HideFriendListViewAndShareView, so both must be assigned.
        /// </summary>
        public FriendsViewCtrler friendsViewCtrler;
        public MusicBoxCtrl musicBoxCtrl;
        /// <summary>
        /// Holds only the login subscription; it is disposed before re-subscribing so a repeated
        /// Init replaces that handler instead of adding another.
        /// </summary>
        private IDisposable closeShowCaseDisposable;
        /// <summary>
        /// Read by the prop panel through isPauseCountdown at call time; set by reward preview and
        /// by the recycle panel, and cleared by CloseRecyclePanel and by closing reward preview.
        /// </summary>
        private bool isPausePropPanelCountDown;
        
        /// <summary>
        /// 进入消消乐场景时关闭宝箱展示，离开时恢复
        /// </summary>
        private bool _treasureBoxEnable = true;

        /// <summary>
        /// Props carrying any of these tags are filtered out of every list by CanBeShowed.
        /// </summary>
        private static PropertyShowTag[] _noShowingOnPropBarTags = { PropertyShowTag.NoShowingOnPropBar };

        /// <summary>
        /// 使用后不播放奖励特效的道具类型
        /// </summary>
        private static PropertyShowTag[] _noShowingAfterUseTags = { PropertyShowTag.NoShowingAfterUse };

        public FastPropPackageCtrler Init()
        {
            // A finished scene load refreshes both bar and list; the load and unload events feed
            // RefreshTreasureBoxEnable with true and false respectively.
            SceneLoader.Instance.OnSceneLoadFinish.Subscribe(sceneType =>
            {
                RefreshViews();
            });
            SceneLoader.Instance.OnSceneLoad.Subscribe(sceneType =>
            {
                RefreshTreasureBoxEnable(sceneType, true);
            });
            SceneLoader.Instance.OnSceneUnload.Subscribe(sceneType =>
            {
                RefreshTreasureBoxEnable(sceneType, false);
            });
            // Attached with += and no handle is kept, so this handler stays for the life of the
            // database object.
            App.database.OnAppStatusChanged += _ =>
            {
                RefreshViews();
            };

            // Initial refresh so the views reflect the current state before any event fires; no
            // openedPropId is passed, so it never reaches ShowPropPanel, which needs
            // propPanelCtrler created below.
            RefreshViews();

            // 道具包同步后刷新
            App.dataUpdater.PropPackageSyncedEvent.Subscribe(_ =>
            {
                RefreshFastPropPackage();
            });

            propPanelCtrler = new PropPanelCtrler();

            closeShowCaseDisposable?.Dispose();
            // When login reports a different user, the seed showcase left over from the previous
            // user is hidden.
            closeShowCaseDisposable = App.Topics.Subscribe<LoginSuccessTopic>(topic =>
            {
                if (topic.IsUserChanged)
                {
                    PushToViewNoBlocking(new SeedShowcaseModel { Show = false });
                }
            });
            return this;
        }

        protected override IEnumerable<IDisposable> SubscribeTopic(Nornerio.Bamboo.PubSub.PubSub topics)
        {
            // 购买的道具需要高亮
            yield return topics.Subscribe<NewPropEvent>(pe =>
            {
                // Only purchased props are highlighted, and each prop id only once; HighLightProps
                // then moves the bought prop to the front of the list.
                if (pe.PropSource == PropSource.Buy && !_highlightPropIds.Contains(pe.Prop.propId))
                {
                    _highlightPropIds.Add(pe.Prop.propId);
                    HighLightProps(new[] { pe.Prop });
                }
            });
            yield return topics.Subscribe<CameraStatus>(cameraStatus =>
            {
                // The return button is shown only while the camera uses the TreasureBox preset,
                // and closing it hides the treasure box view.
                PushToViewNoBlocking(new TreasureBoxReturnView.Model
                {
                    IsShow = cameraStatus.Preset.type == CameraPresetType.TreasureBox,
                    OnClose = () =>
                    {
                        PushToViewNoBlocking(new TreasureBoxView.Model
                        {
                            show = false
                        });
                    },
                });
                // Leaving the TreasureBox preset hides the box view but passes keepInWindow so the
                // view stays in its window.
                if (cameraStatus.Preset.type != CameraPresetType.TreasureBox)
                {
                    PushToViewNoBlocking(new TreasureBoxView.Model
                    {
                        show = false,
                        keepInWindow = true
                    });
                }
            });
            yield return topics.Subscribe<ReconnectServerEvent>(Handler);
            yield return topics.Subscribe<EndServerGameTopic>(() =>
            {
                // ForceRun starts the sync without awaiting it here, so the handler returns before
                // the sync finishes.
                App.dataUpdater.SyncUseableProps().ForceRun();
            });
        }


        /// <summary>
        /// After a reconnect the treasure box view is hidden, since any box interaction in progress
        /// is no longer tied to a live request.
        /// </summary>
        private void Handler(ReconnectServerEvent reconnectServerEvent)
        {
            PushToViewNoBlocking(new TreasureBoxView.Model
            {
                show = false
            });
        }


        private void RefreshViews()
        {
            RefreshPropPackageShortcutBarView();
            RefreshFastPropPackage();
        }

        /// <summary>
        /// Only the XiaoXiaoLe scene changes the flag: loading it (onload true) disables box
        /// animations, unloading it (onload false) enables them again, and every other scene leaves
        /// the flag untouched.
        /// </summary>
        private void RefreshTreasureBoxEnable(SceneType sceneType, bool onload)
        {
            if (sceneType == SceneType.XiaoXiaoLe)
            {
                _treasureBoxEnable = !onload;
            }
        }

        private void RefreshPropPackageShortcutBarView()
        {
            // The bar is unlocked without animation on every refresh, clearing a lock left by an
            // unfinished drag.
            PushToViewNoBlocking(new PropLockView.Model { IsLock = false, PlayLockAnim = false });
            // Defaults are shown and expanded; the branches below only fold or hide it. For
            // example, Idle in a scene other than Home, XiaoXiaoLe or CreateAvatarScene keeps it
            // expanded, and so does any status not listed.
            var model = new PropPackageShortcutBarView.Model(true, PropPackageShortcutBarView.ShowMode.Expand);

            // Replays never show the bar, whatever the game status is.
            if (AppController.Instance.IsReplay)
            {
                model.isShow = false;
            }
            else
            {
                switch (App.database.CurrentGameStatus)
                {
                    case GameStatus.Idle:
                        switch (SceneLoader.Instance.NowSceneName)
                        {
                            case SceneType.Home:
                            case SceneType.XiaoXiaoLe:
                                model.ShowMode = PropPackageShortcutBarView.ShowMode.Fold;
                                break;
                            case SceneType.CreateAvatarScene:
                                model.isShow = false;
                                break;
                        }
                        break;
                    case GameStatus.PlayingGame:
                        model.ShowMode = PropPackageShortcutBarView.ShowMode.Fold;
                        break;
                    case GameStatus.ShowBalance:
                        model.isShow = false;
                        break;
                }
            }

            PushToViewNoBlocking(model);
        }

        /// <summary>
        /// Yields a shell-mode panel model only for props tagged GodHandPropTag; otherwise, or on
        /// any failure, the result is null, so callers must handle null.
        /// </summary>
        public async System.Threading.Tasks.Task<PropPanel.Model> GetPropPanelModel(TaskProgressModel taskProgressModel)
        {
            PropPanel.Model model = null;
            try
            {
                var prop = await App.dataUpdater.GetOrSyncProp(taskProgressModel.PropID);
                // Because == binds tighter than ??, this reads as ShowTags-contains ?? false, so a
                // missing Appearance or tag list counts as no tag.
                if (prop.Appearance?.ShowTags?.Contains(PropertyShowTag.GodHandPropTag) ?? false == true)
                {
                    model = new PropPanel.Model
                    {
                        updateTaskProgressModel = true,
                        propEffectMode = PropEffectMode.Shell,
                        taskProgressModel = taskProgressModel,
                    };
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one thrown by a null prop on the line above, shows the
                // network message and is logged with the prop id.
                MessageBox.ShowMessage("网络错误，获取任务信息失败，请稍后再试试。");
                DebugWrapper.LogExceptionWithExtraMessage(ex, $"获取道具信息失败：{taskProgressModel.PropID}");
            }
            return model;
        }

        private bool CanBeShowed(Property prop)
        {
            // Props with no Appearance or no ShowTags are shown; a prop is hidden as soon as one
            // tag matches the no-bar list.
            if (prop.Appearance?.ShowTags != null && prop.Appearance.ShowTags.Intersect(_noShowingOnPropBarTags).Any())
            {
                return false;
            }
            return true;
        }
        
        private void OnClickShortPropStore()
        {
            App.Topics.Publish(ExtendGlobalDataCenter.BuildActionClickTopic(App.database, ActionTopic.ClickId.ClickPropStore));
            // The third LoadingViewModel argument is false on success and true only on the error
            // path below.
            PushToViewNoBlocking(new LoadingViewModel(LoadingViewType.StoreEntryInPackage, true, false));
            //进入全局道具包的商店界面
            PropStoreCtrler.Show().Subscribe(_ =>
            {
                PushToViewNoBlocking(new LoadingViewModel(LoadingViewType.StoreEntryInPackage, false, false));
            }, exp =>
            {
                PushToViewNoBlocking(new LoadingViewModel(LoadingViewType.StoreEntryInPackage, false, true));
                DebugWrapper.LogExceptionWithExtraMessage(exp, "刷新道具店数据失败");
            });
            // RequireShow runs right after subscribing, without waiting for the store data, using
            // the enum member's name as its key.
            PropStore.RequireShow(Enum.GetName(typeof(LoadingViewType), LoadingViewType.StoreEntryInPackage));
        }

        public void RefreshFastPropPackage(string newPropId = null, string failPropId = null, string openedPropId = null, bool usePreIdx = false)
        {
            // Wraps a single new id into a one-element array, or passes null when there is none.
            RefreshFastPropPackage(newPropId != null ? new[] { newPropId } : null, failPropId, openedPropId, usePreIdx);
        }

        /// <summary>
        /// 刷新背包道具列表：标记新获得的道具与使用失败的道具，并可打开指定道具的道具面板
        /// </summary>
        public void RefreshFastPropPackage(string[] newPropIds, string failPropId = null, string openedPropId = null, bool usePreIdx = false)
        {
			var properties = App.database.UseableProps.Where(CanBeShowed);
            // Groups the shown props by PropItemGroupKey, marking the new ids and the single
            // failed id (wrapped as a one-element array or null) on the resulting items.
            var propItems = properties.GroupToPropItems(ExtPropViewItem.PropItemGroupKey, newPropIds, failPropId != null ? new[] { failPropId } : null).ToArray();
            var resultItems = propItems;

            // No new-item count is passed, so the whole list is sorted.
            PushPropRewardListModelToView(resultItems, usePreIdx);

            if (!String.IsNullOrEmpty(openedPropId))
            {
                // The panel opens only if the id is among the items shown; a prop filtered out by
                // CanBeShowed or not in the package is skipped silently.
                var property = propItems.FirstOrDefault(p => p.prop.propId == openedPropId)?.prop;
                if (property != null)
                    ShowPropPanel(property, property.GetPropEffectModeOrDefault(PropEffectMode.Package), true);
            }
        }

        /// <summary>
        /// 过滤背包里的道具显示
        /// </summary>
        public void FliterPropPackageContent(Func<Property, bool> propFilter)
        {
            // Unlike the normal refresh, this groups by seed id and marks nothing as new or
            // failed; the filter runs on each group's representative prop after grouping.
            var propItems = App.database.UseableProps.Where(CanBeShowed).GroupToPropItems(p => p.propSeed?.seedId).Where(x => propFilter(x.prop)).ToArray();
            var resultItems = propItems;
            PushPropRewardListModelToView(resultItems, false);
        }



        /// <summary>
        /// Puts the highlighted props at the top, unsorted, followed by the rest in sorted order.
        /// For example, [A old, B new, C old] becomes [B, A, C] with a count of 1, so B stays first
        /// and only A and C are sorted.
        /// </summary>
        public void HighLightProps(IEnumerable<Property> highLightProps)
        {
            var propItems = App.database.UseableProps
                               .Where(CanBeShowed)
                               .GroupToPropItems(ExtPropViewItem.PropItemGroupKey,
                                                 highLightProps.Select(p => p.propId)).ToList();
            var brandNewItems = propItems.Where(x => x.isBrandNewProp);
            var oldItems = propItems.Where(x => !x.isBrandNewProp);

            // Each item is either brand-new or old, so the two passes below fill the array
            // exactly.
            var resultItems = new IPropViewItem[propItems.Count];
            var copyIndex = 0;
            TypeUtility.ForEach(brandNewItems, item =>
            {
                resultItems[copyIndex++] = item;
            });

            TypeUtility.ForEach(oldItems, item =>
            {
                resultItems[copyIndex++] = item;
            });

            PushPropRewardListModelToView(resultItems, false, brandNewItems.Count());
        }

        private void PushPropRewardListModelToView(IPropViewItem[] resultItems, bool usePreIdx = false, int newItemsCount = 0)
        {
            // Sorting happens before props is captured, so reward preview sees the same order as
            // the list view.
            resultItems = SortPropViewItems(resultItems, newItemsCount);
            // Every item must be a PropItem, or enumerating props throws an InvalidCastException.
            props = resultItems.Cast<PropItem>().Select(x=>x.prop);
            
            PushToViewNoBlocking(new PropRewardListModel
            {
                EffectMode = PropEffectMode.Package,
                isShow = true,
                datas = resultItems,
                clickItemCall = propRewardData =>
                {
                    // A single tap opens the panel in the prop's own effect mode, outlines the
                    // bar, then reports the click with the prop id.
                    var prop = (propRewardData as PropItem)?.prop;
                    ShowPropPanel(prop, prop.GetPropEffectModeOrDefault(PropEffectMode.Package), true);
                    PropPackageShortcutBarShowPropOutline();
                    App.Topics.Publish(ExtendGlobalDataCenter.BuildActionClickTopic(App.database, ActionTopic.ClickId.ClickProp, prop.propId));
                },
                onDoubleClickItem = item =>
                {
                    var prop = (item as PropItem)?.prop;
                    // The double tap is reported before any checks; the action record at the end
                    // is made only when neither the box path nor the validity check returns early.
                    App.Topics.Publish(ExtendGlobalDataCenter.BuildActionClickTopic(App.database, ActionTopic.ClickId.DoubleClickProp, prop.propId));
                    if(ShowPropViaBox(prop))
                    {
                        return;
                    }
                    if (!PropUseCtrler.IsValidToUse(prop))
                        // 不可使用
                        return;

                    DoubleClickAction doubleClickAction = DoubleClickAction.Use;
                    // Select rewards need the player to pick an option, and props invalid for this
                    // app version cannot be used, so both open the panel instead of using the
                    // prop.
                    if (prop.AnyReward(r => r.type == PropertyRewardType.select) || !prop.IsAppVersionValid())
                    {
                        // 显示道具面板
                        ShowPropPanel(prop, prop.GetPropEffectModeOrDefault(PropEffectMode.Package), true);
                        // ga
                        doubleClickAction = DoubleClickAction.ShowDetail;
                    }
                    else if (prop.AnyReward(r => r.type == PropertyRewardType.redPacket))
                    {
                        // Red-packet props are shared rather than used.
                        propRedPacketCtrler.ShowRedPacketPropShareView(prop);
                        doubleClickAction = DoubleClickAction.ShareRedPacket;
                    }
                    else
                    {
                        // 使用道具
                        OnClickUseInPackageOutline(prop, null, PropEffectMode.Package);
                    }

                    PropPackageDoubleClick(doubleClickAction);
                },
                onPressDragProp = () =>
                {
                    DragPropPress();
                    // Dragging locks the shortcut bar, opens the friend list as drop targets and
                    // hides the seed showcase; the lock is released in onDragPropToUser.
                    SetPropShortcutBarLockStatus(true);
                    friendsListViewCtrler.ShowFriendList(null, HideFriendListViewAndShareView, PlayerListLayoutType.ParentPlayerList);
                    PushToViewNoBlocking(new SeedShowcaseModel { Show = false });
                    App.Topics.Publish(new ActionTopic.ActionLongPressTopic(ActionTopic.LongPressId.DragProp, ExtendGlobalDataCenter.GetBasicContext(App.database)));
                },
                onDragPropToUser = (prop, user) =>
                {
                    // The drop unlocks the bar and hides the list even when there is no user;
                    // TransferPropToUser then returns without transferring.
                    DragPropEnd(!string.IsNullOrEmpty(user));
                    SetPropShortcutBarLockStatus(false);
                    TransferPropToUser(prop, user);
                    HideFriendListViewAndShareView();
                },
                usePreIdx = usePreIdx,
                ClickPropStore = OnClickShortPropStore,
                onPropExpired = () => RefreshFastPropPackage()
            });
        }

        /// <summary>
        /// Keeps the first newItemsCount items in place and sorts the rest with PropTypesSorter.
        /// The predicate is true when a type's topWhenMatch matches the current user scene, and a
        /// null type or condition counts as false. With 5 items and a count of 2, items 0 and 1
        /// stay put and items 2 to 4 are sorted.
        /// </summary>
        private IPropViewItem[] SortPropViewItems(IPropViewItem[] resultItems, int newItemsCount)
        {
            var beforeSort = resultItems.Skip(newItemsCount).ToList();
            // List.Sort is not stable, so props that compare equal may change their relative order
            // between refreshes.
            beforeSort.Sort((a, b) =>
                                new PropTypesSorter(type => type?.topWhenMatch?.IsMatchNowUserScene() ?? false)
                                    .SortPropByTypes((a as PropItem).prop, (b as PropItem).prop));

            // With a count of 0, Take yields nothing and the whole array comes back sorted.
            return resultItems.Take(newItemsCount).Concat(beforeSort).ToArray();
        }

        /// <summary>
        /// 设置道具快捷栏锁定状态
        /// </summary>
        private void SetPropShortcutBarLockStatus(bool isLock)
        {
            PushToViewNoBlocking(new PropShortcutBarLockView.Model { isLock = isLock });
        }

        /// <summary>
        /// 转赠道具给指定联系人；
        /// </summary>
        /// <param name="onTransferDone"></param>
        private void TransferPropToUser(Property prop, string userName, Action<bool> onTransferDone = null)
        {
            // A null or empty name transfers nothing and onTransferDone is never called.
            if (String.IsNullOrEmpty(userName))
            {
                return;
            }

            // The completion flag is forwarded, and the list is then refreshed keeping its
            // previous scroll index whatever the result was.
            propTransferCtrler.TransferPropToUser(prop, userName, a =>
                {
                    onTransferDone?.Invoke(a);
                    RefreshFastPropPackage(usePreIdx: true);
                });
        }

        /// <summary>
        /// 显示道具面板: 点击道具快捷栏、道具快捷栏双击或打开道具面板时调用
        /// </summary>
        /// <param name="onTransfer">点击道具转赠按钮并转赠后的回调</param>
        public void ShowPropPanel(Property prop, PropEffectMode mode = PropEffectMode.Package, bool showUseBtn = true, Action<Nornerio.CoreData.Prop.Property> onTransfer = null,
            string customTitle = null, bool autoCloseAfterClickUse = true, Action onClose = null, Action onUse = null)
        {
            // Box-capable props open the treasure box instead, and the panel is not built; onUse
            // is passed on so the box path also reports use.
            if(ShowPropViaBox(prop, mode, onUse))
            {
                return;
            }
            // Closing the recycle panel also clears the countdown pause; reward preview is closed
            // only when it was opened from a different mode.
            CloseRecyclePanel();
            if(rewardPreviewCtrler.Source != mode)
                rewardPreviewCtrler.Close();

            // Only the first task progress tied to this prop feeds the panel; its rewards are
            // built without a sync.
            var taskProgress = App.database.GetTaskProgressesByPropId(prop.propId);
            TaskProgressModel taskProgressModel = null;
            PropertyReward[] taskRewards = null;
            if (taskProgress.Any())
            {
                taskProgressModel = TaskListCtrler.GetTaskProgressModel(taskProgress.First(), false);
                taskRewards = TaskListCtrler.GetTaskRewardsWithoutSync(taskProgressModel.rewardSeeds).ToArray();
            }
            var model = new PropPanel.Model
            {
                prop = prop,
                customTitle = customTitle,
                propEffectMode = mode,
                isShowUse = showUseBtn,
                taskProgressModel = taskProgressModel,
                taskRewards = taskRewards,
                getCurrentTime = () => App.database.NowMsInPropSvr,
                canHandle = () => App.database.NowMsInPropSvr < prop.validTo // 现在的时间处于道具有效期内
                                  && App.database.IsOwnedByCurrentUser(prop), // 这个道具是当前用户的
                autoCloseAfterClickUse = autoCloseAfterClickUse,
                //使用道具回调
                onUse = (property, option) =>
                {
                    App.Topics.Publish(ExtendGlobalDataCenter.BuildActionClickTopic(App.database, ActionTopic.ClickId.ClickUsePropInPanel));
                    // The panel's mode, not the prop's own mode, is passed through to the use
                    // flow.
                    OnClickUseInPackageOutline(property, option, mode);
                    onUse?.Invoke();
                },
                // 只有满足使用条件的道具能使用（有有效期，在有效期内）
                canUse = () => prop.CanUsed(App.database.NowMsInPropSvr) && PropUseCtrler.IsValidToUse(prop),
                limitText = prop.limit != null ? prop.limit.Description : "",
                // 道具面板区域显示改变时触发的回调
                onShowStateClose = isCloseByUser =>
                {
                    ClosePropPackageShortcutBarPropOutlineView(isCloseByUser);
                    CloseRecyclePanel();
                    // Reward preview is closed only when it belongs to this panel's mode,
                    // mirroring the check at the top.
                    if(rewardPreviewCtrler.Source == mode)
                    {
                        rewardPreviewCtrler.Close();
                    }
                    onClose?.Invoke();
                },
                // 预览奖励时触发的回调
                onClickReward = rewards =>
                {
                    // Choosing a prop inside the preview reopens the panel for it; the pause flag
                    // is set after that call because ShowPropPanel clears it through
                    // CloseRecyclePanel. Closing the preview resumes the countdown.
                    rewardPreviewCtrler.Show(rewards, prop, props, mode, false,
                    p =>
                    {
                        ShowPropPanel(p, p.GetPropEffectModeOrDefault(PropEffectMode.Package), true);
                        isPausePropPanelCountDown = true;
                    },
                    () =>
                    {
                        isPausePropPanelCountDown = false;
                    });
                    // 道具奖励可预览时暂停倒计时
                    if (rewards.Any(x => x.IsPreviewable()))
                    {
                        isPausePropPanelCountDown = true;
                    }
                },
                isPauseCountdown = () => isPausePropPanelCountDown,
                onCheckVersionUpdate = () =>
                {
                    // A manual update check is started, then the check is recorded through
                    // CheckVersionUpdateOnPropPanel with the panel mode.
                    App.VersionUpdate.ManualCheck(true);
                    CheckVersionUpdateOnPropPanel(mode);
                },
                showUpdateBtn = App.VersionUpdate.IsAllowManualCheck,
            };

            // 转赠中的道具
            if (prop.transferring)
            {
                // 只有转赠方可以撤回
                if (App.database.IsOwnedByCurrentUser(prop))
                {
                    // 赠送方可以撤回
                    model.onCancelTransfer = p =>
                        {
                            App.Topics.Publish(ExtendGlobalDataCenter.BuildActionClickTopic(App.database, ActionTopic.ClickId.ClickCancelTransferPropInPanel));
                            // After cancelling, the list is refreshed keeping its previous index
                            // so the view does not jump.
                            propTransferCtrler.CancelTransfer(p, _=>
                            {
                                RefreshFastPropPackage(usePreIdx:true);
                            });
                        };
                }
                else
                {
                    var ownerName = model.prop.owner.userName;
                    // 如果当前 userInfo 包含了该用户的昵称，直接使用昵称，否则使用 userName 作为默认值；
                    model.ownerName = App.database.UserInfos[ownerName]?.UserInfo?.nickName ??
                                      ownerName;
                    // 接收方可以接收
                    model.onAcceptTransfer = p =>
                        {
                            App.Topics.Publish(ExtendGlobalDataCenter.BuildActionClickTopic(App.database, ActionTopic.ClickId.ClickAcceptTransferPropInPanel));
                            propTransferCtrler.AcceptTransfer(p)
                                              .Subscribe(accepted =>
                                               {
                                                   // The accepted prop is marked as new and its panel
                                                   // is opened straight away.
                                                   RefreshFastPropPackage(accepted.propId, openedPropId: accepted.propId);
                                               }, exp =>
                                               {
                                                   // A null exception message falls back to a generic
                                                   // network text.
                                                   ConfirmationBox.ShowMessage(exp.Message ?? "网络异常", null, ConfirmationBoxButtons.Yes);
                                                   DebugWrapper.LogExceptionWithExtraMessage(exp, "接收转赠道具失败");
                                               });
                        };
                }
            }
            else if (prop.canTransfer)
            {
                model.onTransfer = p =>
                    {
                        Transfer(p, onTransfer);
                    };
                // 道具使用中不能转赠
                model.canTransfer = () => prop.status != PropertyStatus.used;
            }

            if (propRecycleCtrler.couldPropBeRecycled(prop))
            {
                // Recycling is offered only when the recycle controller allows this prop;
                // canRecycle additionally requires the prop to be still in date.
                model.onRecycle = OnClickRecycleInPackageOutline;
                model.canRecycle = () => CanBeRecycle(prop);
                model.isPauseCountdown = ()=> isPausePropPanelCountDown;//道具面板的回收道具的计时器暂停条件
            }

            if (prop.AnyReward(r => r.type == PropertyRewardType.redPacket))
            {
                model.onReceiveRedPacket = propRedPacketCtrler.ShowRedPacketPropShareView;
                // Red-packet props get a receive action instead of use, so onUse is cleared after
                // being set above.
                model.onUse = null;
            }

            // 有定制展示需求的道具客制化展示
            propPanelCtrler.FillSeedReward<Property>(model.Prop, () =>
            {
                PushToViewNoBlocking(model);
            });
        }
        /// <summary>
        /// Returns true only after pushing a box view; on false the caller falls back to its normal
        /// flow. It expects Appearance.ShowTags to be non-null.
        /// </summary>
        public bool ShowPropViaBox(Property prop, PropEffectMode mode = PropEffectMode.Package, Action onUse = null)
        {
            // Box animations are off inside XiaoXiaoLe and under certain camera presets.
            if (!_treasureBoxEnable || DoNotShowBoxByCamera())
            {
                return false;
            }
            // All four conditions must hold: the UseViaBox tag, usable at the current server time,
            // valid to use now, and at least one lottery or select reward.
            if (!prop.Appearance.ShowTags.Contains(PropertyShowTag.UseViaBox) //可以用盲盒/宝箱动画表现
                || !prop.CanUsed(App.database.NowMsInPropSvr) //可以被用的
                || !PropUseCtrler.IsValidToUse(prop) //当前状态可以使用
                || !prop.rewards.Any(r => r.type == PropertyRewardType.lottery || r.type == PropertyRewardType.select))//包含 Lottery 或 CostumeEdit 类型的奖励
            {
                return false;
            }

            // 找到第一个与显示相关的奖励
            var reward = prop.rewards.FirstOrDefault(r => r.type == PropertyRewardType.lottery || r.type == PropertyRewardType.select);
            if (reward == null)
            {
                return false;
            }
            var model = new TreasureBoxView.Model()
            {
                show = true,
                activeInWindow = true,
                description = prop.name
            };
            if (reward.type == PropertyRewardType.lottery)
            {
                // A lottery becomes a blind box with one entry per prize, each showing that
                // prize's first reward.
                model.type = TreasureBoxView.Type.BlindBox;
                var modelB = new BlindBoxView.Model()
                {
                    rewards = reward.lotteryPrizes
                                    .Select(prize => new BoxRewardView.Model()
                                    {
                                        reward = prize.rewards.FirstOrDefault(),
                                        rewardName = prize.rewards.FirstOrDefault().GetName(),
                                    })
                                    .ToArray(),
                    onUse = (onBeforeUse, onAfterUse) =>
                    {
                        App.Topics.Publish(ExtendGlobalDataCenter.BuildActionClickTopic(App.database, ActionTopic.ClickId.ClickUsePropInBox));
                        OnClickUseInBox(prop, default, mode, onBeforeUse, onAfterUse);
                        onUse?.Invoke();
                    },
                    useBtnText = prop.interactions?.Where(i => i.scene == InteractionScene.Prop &&
                                                               i.onClick.GetType() == typeof(Nornerio.CoreData.Hyperlink.Extends.Types.PropUseHyperlink))
                                              .FirstOrDefault()?.title
                };
                PushToViewNoBlocking(modelB);
            }
            else
            {
                // A select reward becomes a choose box in which each option carries its own use
                // callback, so the chosen option is passed to the use request.
                model.type = TreasureBoxView.Type.ChooseBox;
                var modelC = new ChooseBoxView.Model()
                {
                    rewards = reward.rewardSelectOptions
                                    .Select(option =>
                                    {
                                        var animModel = new RingItemRewardView.Model()
                                        {
                                            reward = option.rewards.FirstOrDefault(),
                                            rewardName = option.rewards.FirstOrDefault().GetName(),
                                            OnUse = (onBeforeUse, onAfterUse) =>
                                            {
                                                App.Topics.Publish(ExtendGlobalDataCenter.BuildActionClickTopic(App.database, ActionTopic.ClickId.ClickUsePropInBox));
                                                OnClickUseInBox(prop, option, mode, onBeforeUse, onAfterUse);
                                                onUse?.Invoke();
                                            }
                                        };
                                        animModel.chooseBtnText = prop.interactions?.Where(i => i.scene == InteractionScene.Prop &&
                                                                                             i.onClick.GetType() == typeof(Nornerio.CoreData.Hyperlink.Extends.Types.PropUseHyperlink))
                                                                   .FirstOrDefault()?.title;
                                        return animModel;
                                    })
                                    .ToArray(),
                };
                // The content model is pushed before the container model that shows the box.
                PushToViewNoBlocking(modelC);
            }
            PushToViewNoBlocking(model);
            return true;
        }
        private bool DoNotShowBoxByCamera()
        {
            // With no camera manager present, the box is allowed.
            var cameraManager = CameraManager.FindInstance;
            if (cameraManager == null)
            {
                return false;
            }
            var cameraPresetType = cameraManager.CurrentCameraPreset.type;
            switch (cameraPresetType)
            {
                case CameraPresetType.FootWashing:
                case CameraPresetType.SilkDrawing:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Opens the friend list and also calls propTransferCtrler.Transfer at once, so either
        /// picking a friend or that controller's own completion can fire the transfer callback.
        /// </summary>
        public void Transfer(Property prop, Action<Nornerio.CoreData.Prop.Property> transfer = null)
        {
            App.Topics.Publish(ExtendGlobalDataCenter.BuildActionClickTopic(App.database, ActionTopic.ClickId.ClickTransferPropInPanel));
            friendsListViewCtrler.ShowFriendList(userPropInfo =>
            {
                // Only the first selected user receives the prop; the list is hidden whether or
                // not someone was picked.
                var users = userPropInfo.FirstOrDefault();
                if (users != null)
                {
                    TransferPropToUser(prop, users.userName, _ =>
                    {
                        transfer?.Invoke(prop);
                    });
                }
                HideFriendListViewAndShareView();
            }, HideFriendListViewAndShareView, PlayerListLayoutType.ParentPlayerList);
            // This completion refreshes the list with its previous index, hides the friend list
            // and reports the transfer.
            propTransferCtrler.Transfer(prop, _ =>
            {
                RefreshFastPropPackage(usePreIdx: true);
                HideFriendListViewAndShareView();
                transfer?.Invoke(prop);
            });
        }

        /// <summary>
        /// 关闭好友列表与分享界面
        /// </summary>
        public void HideFriendListViewAndShareView()
        {
            // 只在移动端关闭分享界面
            if (!FeatureConfig.IsPC && !FeatureConfig.IsInEditor)
            {
                PushToViewNoBlocking(new ShareSelectViewModel { close = true });
            }

            friendsViewCtrler.HideFriendList(PlayerListLayoutType.ParentPlayerList);
        }

        /// <summary>
        /// 关闭回收界面
        /// </summary>
        private void CloseRecyclePanel()
        {
            PushToViewNoBlocking(new PropRecyclePanel.Model
            {
                show = false
            });
            // Clearing the flag here means any path that closes the recycle panel, including
            // opening a new prop panel, resumes the countdown.
            isPausePropPanelCountDown = false;
        }

        private bool CanBeRecycle(Property prop)
        {
            // Recyclable only while still in date at prop-server time and allowed by the recycle
            // controller.
            if (App.database.NowMsInPropSvr < prop.validTo && 
                propRecycleCtrler.couldPropBeRecycled(prop))
            {
                return true;
            }
            return false;
        }

        private void RefreshUseEffects(PropUseEffect useEffect)
        {
            // Reports success on the bar before the reward effects run.
            UseResultInPropPackageShortcutBar(useEffect.PropUsed.name, true);
            ShowRewardEffects(useEffect);
        }

        private void RefreshRecycleEffects(PropUseEffect useEffect)
        {
            RecycleResultInPropPackageShortcutBar(useEffect.PropUsed.name, true);
            // Same as a use, but rewards are taken from the prop's recycle rewards.
            ShowRewardEffects(useEffect, true);
        }

        private void ShowRewardEffects(PropUseEffect useEffect, bool useRecycleReward = false)
        {
            // 刷新道具任务列表
            TaskListCtrler.PullPropTaskList();
 
            // Hides the panel that showed the used prop.
            PushToViewNoBlocking(new PropPanel.Model
                                 {
                                     propEffectMode = PropEffectMode.Package,
                                     isShow = false,
                                     prop = useEffect.PropUsed
                                 });
            
            // 将使用的道具的子道具标记为新道具
            RefreshFastPropPackage(newPropIds: useEffect.PropUsed?.propChildren?.Select(x=>x.propId)?.ToArray());

            // Recycles take recycle rewards; uses take the real rewards for the chosen option
            // name.
            var rewards = useRecycleReward ? useEffect.PropUsed.GetPropRecycleRealRewards()
                                           : useEffect.PropUsed.GetPropRealRewards(useEffect.optionName);

            // 使用后不显示的道具不播放奖励特效
            if (useEffect.PropUsed.Appearance.ShowTags.Intersect(_noShowingAfterUseTags).Any())
            {
                RefreshUserInfo(useEffect, true);
                return;
            }

            (long wuxing, long gem) = userCtrler.SaveUserInfoBeforeUpdate(rewards);

            // When the push task completes, user info is refreshed on the main thread.
            PushToViewNoBlocking(new PropRewardEffectView.Model
            {
                viewIdx = 0,
                propEffectMode = useEffect.PropUsed.PackageEffectMode(),
                prop = useEffect.PropUsed,
                useRecycleReward = useRecycleReward,
                onGetReward = reward =>
                {
                    userCtrler.MakeAddUserReward(reward, ref wuxing, ref gem);
                },
                optionName = useEffect.optionName,
                OnRewardShowEffect = () =>
                {
                    userCtrler.RefreshUserInfo();
                },
                OnClickUse = p =>
                {
                    // Using a prop from the effect view goes through OnUseProp with no option.
                    OnUseProp(p, null);
                }
            }).ToObservable().ObserveOnMainThread().Subscribe(_=>
            {
                RefreshUserInfo(useEffect);
            });
        }

        private void RefreshUserInfo(PropUseEffect useEffect, bool silent = false)
        {
            userCtrler.RefreshUserInfo();
            friendsViewCtrler.ShowChatRightRewardView(useEffect);
            musicBoxCtrl.ShowMusicDiscView(useEffect);
            // The trash talk effect updates only when that manager exists in the current scene.
            if(TrashTalkManager.Instance != null){
                TrashTalkManager.Instance.UpdateTrashTalkEffect(useEffect);
            }
        }

        /// <summary>
        /// 点击道具快捷栏道具使用
        /// </summary>
        /// <param name="propToUse">使用的道具</param>
        /// <param name="option">特殊使用选项</param>
        public void OnClickUseInPackageOutline(Property propToUse, RewardSelectOption option, PropEffectMode mode)
        {
            // Invalid props are dropped before anything is recorded or sent.
            if (!PropUseCtrler.IsValidToUse(propToUse))
                return;

            UseInPropPackageShortcutBar(propToUse.name);
            
            propUseCtrler.UseProperty(propToUse, option)
                         .Subscribe(RefreshUseEffects, exp =>
                          {
                              // A failure re-marks the prop as failed in the list and reports the
                              // failed use on the bar.
                              RefreshFastPropPackage(failPropId: propToUse.propId);
                              UseResultInPropPackageShortcutBar(propToUse.name, false);
                              DebugWrapper.LogExceptionWithExtraMessage(exp, "使用道具失败");
                          });
        }
        /// <summary>
        /// Runs the box animation hooks around the use request: onBeforeUse before sending, and on
        /// success onAfterUse with the first real reward, which is awaited before effects run and
        /// the box closes.
        /// </summary>
        private void OnClickUseInBox(Property propToUse, RewardSelectOption option, PropEffectMode mode, Action onBeforeUse, Func<PropertyReward, System.Threading.Tasks.Task> onAfterUse)
        {
            if (!PropUseCtrler.IsValidToUse(propToUse))
            {
                return;
            }
            if(onBeforeUse != null)
            {
                onBeforeUse();
            }
            UseInTreasureBox(propToUse.name);

            propUseCtrler.UseProperty(propToUse, option)
                         .Subscribe(async effect =>
                          {
                              // The async lambda awaits the box animation, so RefreshUseEffects
                              // and the box hide run only after it finishes.
                              if (onAfterUse != null)
                              {
                                var rewards = effect.PropUsed.GetPropRealRewards(effect.optionName);//数据奖励
                                await onAfterUse.Invoke(rewards.FirstOrDefault());
                              }

                              RefreshUseEffects(effect);
                              await PushToViewNoBlocking(new TreasureBoxView.Model()
                              {
                                  show = false
                              });
                          }, exp =>
                          {
                              // On failure the box is hidden only from the dialog callback, while
                              // the list and bar are updated at once.
                              ConfirmationBox.ShowMessage($"{propToUse.name}使用失败，请去道具包中尝试再次使用", (yes, obj) =>
                              {
                                  PushToViewNoBlocking(new TreasureBoxView.Model()
                                  {
                                      show = false
                                  });
                              }, ConfirmationBoxButtons.YesClose, "好的", "不了");
                              RefreshFastPropPackage(failPropId: propToUse.propId);
                              UseResultInPropPackageShortcutBar(propToUse.name, false);
                              DebugWrapper.LogExceptionWithExtraMessage(exp, "使用道具失败");
                          });
        }

        /// <summary>
        /// 使用道具
        /// </summary>
        /// <param name="propToUse">使用的道具</param>
        /// <param name="option">特殊使用选项</param>
        public void OnUseProp(Property propToUse, RewardSelectOption option, Action useCallback = null)
        {
            // The use is recorded before the validity check, so an invalid prop is still recorded
            // but never sent.
            UseInPropPackageShortcutBar(propToUse.name);//发送贴点事件

            if (!PropUseCtrler.IsValidToUse(propToUse))
                return;

            propUseCtrler.UseProperty(propToUse, option)
                         .Subscribe(e=>
                         {
                             RefreshUseEffects(e);
                             // useCallback runs only on success, after the effects have started.
                             useCallback?.Invoke();
                         }, exp =>
                          {
                              RefreshFastPropPackage(failPropId: propToUse.propId);
                              UseResultInPropPackageShortcutBar(propToUse.name, false);
                              DebugWrapper.LogExceptionWithExtraMessage(exp, "使用道具失败");
                          });
        }

        /// <summary>
        /// 点击道具回收按钮
        /// </summary>
        private void OnClickRecycleInPackageOutline(Property propToRecycle)
        {
            // ga
            RecycleInPropPackageShortcutBar(propToRecycle.name);

            App.Topics.Publish(ExtendGlobalDataCenter.BuildActionClickTopic(App.database, ActionTopic.ClickId.ClickRecyclePropInPanel));

            // 暂停道具面板计时器计时
            isPausePropPanelCountDown = true;

            PropEffectMode propEffectMode;
            // GodHand props close their panel in GodHand mode; all others use Package mode.
            if (propToRecycle.Appearance.ShowTags.Contains(PropertyShowTag.GodHandPropTag))
            {
                propEffectMode = PropEffectMode.GodHand;
            }
            else
            {
                propEffectMode = PropEffectMode.Package;
            }

            // 显示回收界面
            PushToView(new PropRecyclePanel.Model
            {
                show = true,
                prop = propToRecycle,
                onClose = () => isPausePropPanelCountDown = false,
                onConfirm = () =>
                {
                    // Confirming hides the prop panel before the request is sent, so the panel is
                    // gone even if recycling fails.
                    PushToViewNoBlocking(
                                         new PropPanel.Model
                                         {
                                             propEffectMode = propEffectMode,
                                             isShow = false,
                                             onShowStateClose = isCloseByUser =>
                                             {
                                                 ClosePropPackageShortcutBarPropOutlineView(isCloseByUser);
                                             }
                                         });

                    propRecycleCtrler.RecycleProperty(propToRecycle)
                                     .Subscribe(RefreshRecycleEffects, exp =>
                                      {
                                          // A failure marks the prop as failed in the list and
                                          // reports the failed recycle on the bar.
                                          RefreshFastPropPackage(failPropId: propToRecycle.propId);
                                          RecycleResultInPropPackageShortcutBar(propToRecycle.name, false);
                                          DebugWrapper.LogExceptionWithExtraMessage(exp, "接口调用失败：RecycleProperty");
                                      });
                }
            });
        }
    }
}
