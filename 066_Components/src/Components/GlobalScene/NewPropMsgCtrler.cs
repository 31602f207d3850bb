/*
 * Reacts to new-prop events for the logged-in user. Props that can be auto-used are used once per
 * propId, and failed uses are retried on a growing delay. Props whose origin is a balance append
 * are republished once as AppendBalance. HandlePropEvent and GetPropBagOrPropEventModel turn a
 * prop into a view model, either a table-drop bag during play or a NewPropEventModel, whose
 * callbacks lead to ShowUsePanelDirectly and OnUseProp. After a successful use, RefreshEffects
 * pushes a reward-effect model and then refreshes user info and the related views. Init must run
 * before ShowUsePanelDirectly, because only Init creates propPanelCtrler.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Common;
using Components.DataCenter;
using Components.ServerEvent;
using Components.ServerEvent.Scripts.Handler;
using Components.Prop;
using Components.Prop.Extension;
using Components.Prop.View;
using Components.UserStoreInfo;
using Nornerio.Bamboo.PubSub;
using Components.User;
using Nornerio.CoreData.Events.Extends;
using Nornerio.CoreData.Events.Extends.Legacy;
using Nornerio.CoreData.Prop;
using Nornerio.CoreData.StoredItem.Extends;
using Nornerio.CoreData.StoredItem.UserItemSeed;
using Nornerio.CoreData.User;
using Components.GamePropsStore.Scripts.View;
using Components.GamePropsStore.Scripts.View.Halo;
using ViewComponents.Async;
using UniRx;
using UnityEngine;

namespace Components.GlobalScene {
    public class NewPropMsgCtrler : SubCtrler {
        /// <summary>
        /// PropIds already sent to auto-use. Nothing here removes entries, so a prop triggers
        /// auto-use at most once per controller instance, even if its event arrives again.
        /// </summary>
        private readonly HashSet<string> _autoUsedId = new HashSet<string>();

        /// <summary>
        /// PropIds whose AppendBalance has already been published, so a repeated event does not add
        /// the balance twice.
        /// </summary>
        private readonly HashSet<string> _generateOriginId = new HashSet<string>();

        /// <summary>
        /// A prop carrying either tag is hidden on arrival (see CanBeShow).
        /// </summary>
        private static PropertyShowTag[] _noShowingWhenGetTags = new[] {PropertyShowTag.NoShowing, PropertyShowTag.NoShowingWhenGet};
        
        /// <summary>
        /// A prop carrying either tag gets no reward-effect view after use, only a silent user-info
        /// refresh.
        /// </summary>
        private static PropertyShowTag[] _noShowingAfterUseTags = new[] {PropertyShowTag.NoShowing, PropertyShowTag.NoShowingAfterUse};
        
        /// <summary>
        /// HandlePropEvent only considers these two sources.
        /// </summary>
        private static bool IsInterestedNewPropEvent(NewPropEvent newPropEvent) => newPropEvent.PropSource == PropSource.Generate || newPropEvent.PropSource == PropSource.Reward;
        private const string TAG = "#prop#NewPropMsgCtrler";

        public Components.Prop.PropUseCtrler propUseCtrler;
        public Components.User.UserCtrler userCtrler;
        public FastPropPackageCtrler packageCtrler;
        public TaskListCtrler TaskListCtrler;
        private PropPanelCtrler propPanelCtrler;
        public FriendsViewCtrler friendsViewCtrler;
        public Components.Audio.Gramophones.Scripts.MusicBoxCtrl musicBoxCtrl;

        /// <summary>
        /// Forwards to ServerEventHandlerComm, so pushed view models go through the shared
        /// server-event channel.
        /// </summary>
        private System.Action<object> Push => ServerEventHandlerComm.Push;

        private Func<string, ModelPipe> GetPipe => ServerEventHandlerComm.GetPipe;

        /// <summary>
        /// Returns this so setup can chain the call.
        /// </summary>
        public NewPropMsgCtrler Init() {
            propPanelCtrler = new PropPanelCtrler();
            return this;
        }
        
        /// <summary>
        /// Yields two independent subscriptions, and both receive every NewPropEvent.
        /// </summary>
        protected override IEnumerable<IDisposable> SubscribeTopic(PubSub topics) {
            yield return topics.Subscribe<NewPropEvent>(pe => {
                var prop = pe.Prop;
                
                // The checks run in order: same user, owned by that user, auto-usable at
                // prop-server time, not yet handled. The id is recorded before OnAutoUse starts,
                // so a duplicate event that arrives while the use request is pending is ignored.
                if (!App.database.LoginUser.IsSameUser(pe.Username)) {return;}
                if (!App.database.IsOwnedByCurrentUser(prop)) {return;}
                if (!prop.CanBeAutoUse(App.database.NowMsInPropSvr)) {return;}
                if (_autoUsedId.Contains(prop.propId)) {return;}
                
                _autoUsedId.Add(prop.propId);
                OnAutoUse(prop, pe.GenerateOrigin);
            });
            
            yield return topics.Subscribe<NewPropEvent>(pe => {
                // Unlike the first subscription, this one does not check the user; it acts only on
                // AppendBalanceGenerateOrigin and dedups by propId.
                if (pe.GenerateOrigin is AppendBalanceGenerateOrigin ao) {
                    if (_generateOriginId.Contains(pe.Prop.propId)) {return;}
                    
                    _generateOriginId.Add(pe.Prop.propId);
                    App.Topics.Publish(new AppendBalance(ao.Type, ao.EffectUser, ao.Money, ao.GameId));
                }
            });
        }

        public static bool CanBeShow(Property prop) {
            // True when the prop's show tags contain neither NoShowing nor NoShowingWhenGet.
            return !prop.Appearance.ShowTags.Intersect(_noShowingWhenGetTags).Any();
        }

        /// <summary>
        /// Builds the model without a task event; called after a failed auto-use so the prop still
        /// reaches the user.
        /// </summary>
        private void OnNewPropEvent(Property prop) {
            Push(GetPropBagOrPropEventModel(prop, null));
        }

        /// <summary>
        /// Returns (null, false) unless the event comes from the server for the logged-in user, has
        /// a Generate or Reward source, an effect mode other than Hide, and cannot be auto-used,
        /// since auto-usable props are handled by the subscription. The model can still be null
        /// when GetPropBagOrPropEventModel declines.
        /// </summary>
        public (object model, bool showDirectly) HandlePropEvent(NewPropEvent e) {
            if (e.IsFromServer) {
                if (App.database.LoginUser.IsSameUser(e.Username)) {
                    if(IsInterestedNewPropEvent(e)) {
                        if(e.Prop.EffectMode((TaskProgressEvent)null) != PropEffectMode.Hide) {
                            if (!e.Prop.CanBeAutoUse(App.database.NowMsInPropSvr)) {
                                // evTask is null when the origin is not a task. The Hide check
                                // above used a null task, but the window decision below uses
                                // evTask, so the two modes can differ.
                                var evTask = e.GenerateOrigin as TaskGenerateOrigin;
                                
                                var model = GetPropBagOrPropEventModel(e.Prop, evTask);
                                var effectModel = e.Prop.EffectMode(evTask);
                                // showDirectly is true for NegativeWindow, Window,
                                // TaskRewardWindow and WindowLv1.
                                return (model, effectModel == PropEffectMode.NegativeWindow || effectModel == PropEffectMode.Window || effectModel == PropEffectMode.TaskRewardWindow || effectModel == PropEffectMode.WindowLv1);
                            }
                        }
                    }
                }
            }
            
            return (null, false);
        }                        
        
        private object GetPropBagOrPropEventModel(Property prop, TaskProgressEvent taskEvent) {
            // Props already recorded as shown produce no model.
            if (App.database.ShowedPropIds.Contains(prop.propId)) {
                return null;
            }

            // Hidden props only refresh their fast-package entry.
            if (!CanBeShow(prop)) {
                packageCtrler.RefreshFastPropPackage(prop.propId);
                return null;
            }

            var canUse = prop.CanBeUsedDirectly(App.database.NowMsInPropSvr);

            // fix for gameplay : new prop no bubble when playgame
            if (App.database.CurrentGameStatus == GameStatus.PlayingGame && prop.Appearance.ShowTags != null && prop.Appearance.ShowTags.Contains(PropertyShowTag.DropOnTable)) {
                GAImportProp.NotifyNewPropOnTable(canUse, prop.EffectMode((TaskProgressEvent)null));
                // Bag model for a prop dropped on the table: a click opens the use panel, and
                // completion refreshes the package entry.
                return new Components.GamePropsStore.Scripts.View.PropBagView.Model {
                    property = prop,
                    onClick = p => {
                        GAImportProp.NotifyNewPropOnTableShow();
                        ShowUsePanelDirectly(p);
                    },
                    onComplete = p => packageCtrler.RefreshFastPropPackage(p.propId)
                };
            }

            // propEffectMode uses the task event, while the window check below uses a null task.
            var model = new NewPropEventModel {
                propEffectMode = prop.EffectMode(taskEvent),
                Property = prop,
                TaskProgress = taskEvent,
                canUse = canUse,
                onClickProp = ShowUsePanelDirectly,
                onComplete = isPropUsed => {
                    // Check if propBag need to be updated status without other operation.
                    if (!isPropUsed) {
                        packageCtrler.RefreshFastPropPackage(prop.propId);
                    }
                }
            };

            // Only window-style modes get a no-op onClose, and they get onUseDirectly only when
            // the prop is usable now and passes IsValidToUse.
            if (prop.EffectMode((TaskProgressEvent)null) == PropEffectMode.Window || prop.EffectMode((TaskProgressEvent)null) == PropEffectMode.WindowLv1 || prop.EffectMode((TaskProgressEvent)null) == PropEffectMode.TaskRewardWindow) {
                if (canUse && PropUseCtrler.IsValidToUse(prop)) {
                    model.onUseDirectly = p => {
                        GAImportProp.UseInPropOutlineView(p.EffectMode((TaskProgressEvent)null), true);
                        
                        // Uses the captured prop rather than the callback argument p.
                        OnUseProp(prop, null);
                    };
                }

                model.onClose = () => { };
            }
            
            GAImportProp.NotifyNewProp(canUse, prop.EffectMode((TaskProgressEvent)null));

            return model;
        }

        private void ShowUsePanelDirectly(Property prop) {
            // If the package box can show the prop, no panel is built.
            if (packageCtrler.ShowPropViaBox(prop)) { return; }
            
            var model = new PropPanel.Model {
                prop = prop,
                propEffectMode = prop.EffectMode((TaskProgressEvent)null),
                getCurrentTime = () => App.database.NowMsInPropSvr,
                onUse = (p, option) => {
                    OnUseProp(p, option);
                    
                    GAImportProp.UseInPropOutlineView(p.EffectMode((TaskProgressEvent)null), false);
                },
                onShowStateClose = isCloseByUser => {
                    GAImportProp.CloseUsePropOutlineView(isCloseByUser);
                    
                    packageCtrler.RefreshFastPropPackage(prop.propId);
                },
                onCheckVersionUpdate = () => {
                    App.VersionUpdate.ManualCheck(true);
                    
                    GAImportProp.CheckVersionUpdateOnPropPanel(prop.EffectMode((TaskProgressEvent)null));
                },
                showUpdateBtn = App.VersionUpdate.IsAllowManualCheck,
            };
            
            // The model is pushed only when FillSeedReward calls back, while the outline-view
            // notification below fires at once.
            propPanelCtrler.FillSeedReward(model.Prop, () => Push(model));

            GAImportProp.ShowPropOutlineView();
        }

        private void RefreshEffects(PropUseEffect useEffect, string haloStoreId) {
            // Rewards and the wuxing and gem baselines are taken before any update. onGetReward
            // passes the captured locals by ref, so each reward shown adds to the same running
            // totals.
            var rewards = useEffect.PropUsed.GetPropRealRewards(useEffect.optionName);
            (long wuxing, long gem) = userCtrler.SaveUserInfoBeforeUpdate(rewards);

            TaskListCtrler.PullPropTaskList();

            var propTmp = useEffect.PropUsed;

            // Refreshes the package for the used prop's children; the null-conditionals pass null
            // when there is no prop or no children.
            packageCtrler.RefreshFastPropPackage(useEffect.PropUsed?.propChildren?.Select(x => x.propId).ToArray());

            // Suppressed props skip the effect view and refresh silently.
            if (useEffect.PropUsed.Appearance.ShowTags.Intersect(_noShowingAfterUseTags).Any()) {
                RefreshUserInfo(useEffect, true);
                return;
            }

            var em = propTmp.EffectMode(haloStoreId);
            // Strong halo modes go to the "center" pipe and all others to "task-and-task-reward".
            // The second argument runs RefreshUserInfo after the effect view.
            GetPipe(em == PropEffectMode.AriseFromHaloStrong || em == PropEffectMode.NegativeAriseFromHaloStrong ? "center" : "task-and-task-reward").ForcePush(
                new PropRewardEffectView.Model {
                    viewIdx = 0,
                    propEffectMode = em,
                    prop = propTmp,
                    OnGetDescSub = () => haloStoreId is null
                        ? null
                        : useEffect.NewUserPropInfo
                            .GetValidHaloItems(App.database)
                            ?.Select(item => item.Seed as UserHaloItemSeed)
                            .FirstOrDefault(item => item != null && item.Id == haloStoreId)?
                            .RawName,
                    onGetReward = (reward) => userCtrler.MakeAddUserReward(reward, ref wuxing, ref gem),
                    OnClickUse = p => packageCtrler.OnUseProp(p, null),
                    GetAppearTR = () => {
                        // Without a halo id there is no appear transform. Otherwise the halo list
                        // model is pushed first, so the hub can show the halo effect at index 0.
                        if (haloStoreId is null) { return null; }
                        
                        Push(new HaloListModel{ rewardHaloId = haloStoreId });

                        return HaloListViewHub.Instance?.ShowHaloEffect(0, haloStoreId);
                    },
                }, () => {
                RefreshUserInfo(useEffect);
            });
        }

        private void RefreshUserInfo(PropUseEffect useEffect, bool silent = false) {
            userCtrler.RefreshUserInfo();
            friendsViewCtrler.ShowChatRightRewardView(useEffect);
            musicBoxCtrl.ShowMusicDiscView(useEffect);
            // The trash-talk manager may not exist in the current scene.
            if (TrashTalkManager.Instance != null)
            {
                TrashTalkManager.Instance.UpdateTrashTalkEffect(useEffect);
            }
        }

        private void OnUseProp(Property propToUse, RewardSelectOption option) {
            // Props that fail IsValidToUse are ignored with no message.
            if (!PropUseCtrler.IsValidToUse(propToUse)) {
                return;
            }
            
            propUseCtrler.UseProperty(propToUse, option)
                .Subscribe(useEffect => RefreshEffects(useEffect, null),
                    exp => {
                        
                        // The failure message appears only outside RoomScene, but the package
                        // refresh and exception log always run.
                        if (SceneLoader.Instance.NowSceneName != SceneType.RoomScene) {
                            MessageBox.ShowMessage($"{propToUse.name}使用失败，请去道具包中尝试再次使用", null);
                        }
                        packageCtrler.RefreshFastPropPackage((string) null, propToUse.propId);
                        DebugWrapper.LogExceptionWithExtraMessage(exp, "使用道具失败");
                    });
        }

        /// <summary>
        /// A halo-reward origin supplies the halo id used by the effect view. Other origins leave
        /// it null.
        /// </summary>
        private void OnAutoUse(Property prop, IGenerateOrigin origin) {
            string haloStoreId = null;

            if (origin is HaloRewardGenerateOrigin hr) {
                haloStoreId = hr.HaloStoreId;
            }

            propUseCtrler.UseProperty(prop).Subscribe(effect => {
                GAImportProp.AutoUse(true, 0, prop.status);
                RefreshEffects(effect, haloStoreId);
            },
            
            exp => {
                packageCtrler.RefreshFastPropPackage((string) null, prop.propId);

                GAImportProp.AutoUse(false, 0, prop.status);

                // On failure, ok status triggers a user-info sync, any status other than ok or
                // used schedules a retry, and used does neither. The prop is then always pushed as
                // a new-prop model so the user can act on it.
                if (prop.status == PropertyStatus.ok) {
                    App.dataUpdater.SyncUserInfo().Subscribe(_ => userCtrler.RefreshUserInfo());
                } else if (prop.status != PropertyStatus.used) {
                    CheckToReAutoUse(prop, 0, haloStoreId);
                }
                
                OnNewPropEvent(prop);
            });
        }

        private async void CheckToReAutoUse(Property prop, int retryTimes, string haloStoreId) {
            // Delay in seconds: retry 0 waits 30, 1 waits 15, 2 waits 20, and so on. Retry 58
            // reaches exactly 300, and later retries are capped at 300.
            var interval = retryTimes == 0 ? 30 : 10 + (retryTimes * 5);
            
            if (interval > 300) { interval = 300; }
            
            await new WaitForSeconds(interval);
            
            // Re-reads the prop from the database to get its current status, falling back to the
            // old instance when it is missing.
            prop = App.database.GetProp(prop.propId) ?? prop;

            // Retrying stops once the stored status is ok.
            if (prop.status == PropertyStatus.ok) { return; }

            // Incremented before the attempt, so analytics report attempts starting at 1.
            retryTimes++;
            
            propUseCtrler.UseProperty(prop).Subscribe(effect => {
                GAImportProp.AutoUse(true, retryTimes, prop.status);
                RefreshEffects(effect, haloStoreId);
            },
            
            exp => {
                packageCtrler.RefreshFastPropPackage((string) null, prop.propId);
                
                GAImportProp.AutoUse(false, retryTimes, prop.status);
                
                if (prop.status == PropertyStatus.ok) {
                    App.dataUpdater.SyncUserInfo().Subscribe(_ => userCtrler.RefreshUserInfo());
                } else if (prop.status != PropertyStatus.used) {
                    // Unlike OnAutoUse, failures here do not push a new-prop model, and retries
                    // keep going with no count limit while the status is neither ok nor used.
                    CheckToReAutoUse(prop, retryTimes, haloStoreId);
                }
            });
        }
    }
}
