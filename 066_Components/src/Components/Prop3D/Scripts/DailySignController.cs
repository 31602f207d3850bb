/*
 * Drives the daily sign-in calendar and the reward list that it opens. Init starts a poll about
 * once a second that rebuilds the calendar model from usable props tagged for daily sign-in. The
 * poll pushes that model only when its visibility or need-to-sign flag changes. Clicking the
 * calendar runs PushDailySignToView, which gathers those props plus the rewards reachable from
 * them, sorts them by start time, and pushes a list model and the sign-in dialog. _model caches
 * the last calendar model and is shared by the poll, HideTemporarily and RefreshView.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Components.DataCenter;
using Components.GlobalScene;
using Components.Prop;
using Components.Prop.View;
using Components.Topic;
using Nornerio.Bamboo;
using Nornerio.Bamboo.PubSub;
using Nornerio.CoreData.Prop;
using UniRx;

namespace Components.Prop3D.Scripts {
    public class DailySignController : SubCtrler {
        public FastPropPackageCtrler FastPropPackageCtrler;

        private IDisposable refreshTask;
        private Calendar3DView.Model _model;
        private IDisposable closeSigninDisposable;

        public void Init() {
            // Repeat resubscribes to the one-shot timer after each tick, so the refresh runs
            // roughly every second until refreshTask is disposed.
            refreshTask = Observable.Repeat(Observable.Timer(TimeSpan.FromMilliseconds(1000))).Subscribe(_ => {
                RefreshCalenderView();
            });
        }

        /// <summary>
        /// Stops the poll and hides both views; Init has to be called again to resume polling.
        /// </summary>
        public void HideTemporarily() {
            refreshTask?.Dispose();
            _model = null;
            PushToViewNoBlocking(new DailySignInView.Model() { isShow = false });
            PushToViewNoBlocking(new Calendar3DView.Model() { IsShow = false });
        }

        private void RefreshCalenderView() {
            if (!App.database.IsShowingSelf) {
                _model = new Calendar3DView.Model() {
                    IsShow = false,
                };
            } else {
                var group = GetDailySignInProps(App.database.UseableProps)
                    .GroupToPropItems(ExtPropViewItem.PropItemGroupKey);
                var firstProps = group as PropItem[] ?? group.ToArray();
                var isShow = firstProps.Any();
                // A prop needs signing once its validFrom is earlier than now in epoch time. For
                // example, a prop that starts an hour from now sets the flag only after that hour
                // has passed.
                var needSignFlag = firstProps.FirstOrDefault(f => f.prop.validFrom - EpochTime.ToEpochTime(DateTime.Now) < 0) !=
                                   null;
                // Unchanged flags skip the push, so the view is updated only on change. The
                // not-showing-self branch above has no such check and pushes on every tick.
                if (_model != null && _model.IsShow == isShow && _model.NeedSignFlag == needSignFlag) return;
                _model = new Calendar3DView.Model() {
                    ClickEvent = PushDailySignToView,
                    IsShow = isShow,
                    NeedSignFlag = needSignFlag,
                };
            }

            PushToViewNoBlocking(_model);
        }

        public async void PushDailySignToView() {
            App.Topics.Publish(ExtendGlobalDataCenter.BuildActionClickTopic(App.database, Topic.ActionTopic.ClickId.ClickSignInCalendar, null));
            RefreshCalenderView();

            var propItemList = new List<PropItem>();

            var propsInPackage = GetDailySignInProps(App.database.UseableProps).GroupToPropItems(ExtPropViewItem.PropItemGroupKey).ToList();
            // Fetches the nested daily-sign rewards of each prop in propsInPackage; the props
            // themselves are added below.
            foreach (var prop in propsInPackage) {
                var rewordProps = await GetPropRewardDeeply(prop, 3);
                propItemList.AddRange(rewordProps.Select(p => new PropItem(p, 1)));
            }

            propItemList.AddRange(propsInPackage);
            propItemList.Sort(CompareValidFrom);
            var propViewItems = new IPropViewItem[propItemList.Count];
            for (var i = 0; i < propItemList.Count; i++) {
                propViewItems[i] = propItemList[i];
            }

            var propRewardListModel = new PropRewardListModel() {
                EffectMode = PropEffectMode.DailySign,
                isShow = true,
                datas = propViewItems,
                onUse = (property, option) => {
                    // After a prop is used, PushDailySignToView is passed as the follow-up, so the
                    // list reopens with fresh data.
                    FastPropPackageCtrler.OnUseProp(property, option, PushDailySignToView);
                },
            };

            await PushToViewNoBlocking(propRewardListModel);
            await PushToViewNoBlocking(new DailySignInView.Model() {
                isShow = propViewItems.Length != 0,
                onClickCloseBtn = () => {
                    PushToViewNoBlocking(new DailySignInView.Model() {
                        isShow = false,
                    });
                }
            });
            
            // The previous subscription is disposed so that repeated calls keep only one handler,
            // which closes the dialog when a login changes the user.
            closeSigninDisposable?.Dispose();
            closeSigninDisposable = App.Topics.Subscribe<LoginSuccessTopic>(topic => {
                if(topic.IsUserChanged) PushToViewNoBlocking(new DailySignInView.Model(){isShow= false});
            });
        }

        /// <summary>
        /// Follows a chain of daily sign-in rewards from prop for at most deep steps. Each step
        /// takes the first reward tagged DailySignIn, syncs its seed, keeps the seed only if it is
        /// itself tagged, and continues from that seed. With deep 3, where A rewards B, B rewards C
        /// and C rewards D, the result is B, C and D. The walk stops early at the first property
        /// without such a reward.
        /// </summary>
        private async Task<List<Property>> GetPropRewardDeeply(PropItem prop, int deep) {
            var propertySeeds = new List<Property>();
            var property = prop.prop;
            for (var i = 0; i < deep; i++) {
                var reward = GetDailySignPropertyReward(property);
                if (reward != null) {
                    var seedId = reward.seed.seedId;
                    var seed = await App.dataUpdater.SyncSeed(seedId).ToTask();
                    var props = GetDailySignInProps(new PropertySeed[] { seed });
                    propertySeeds.AddRange(props);
                    property = seed;
                    continue;
                }

                return await Task.FromResult(propertySeeds);
            }
            
            return await Task.FromResult(propertySeeds);
        }

        private PropertyReward GetDailySignPropertyReward(Property prop) {
            return prop.rewards.FirstOrDefault(a => a.Appearance?.ShowTags != null &&
                                                    a.Appearance.ShowTags.Contains(PropertyShowTag.DailySignIn));
        }

        private int CompareValidFrom(PropItem x, PropItem y) {
            return x.prop.validFrom.CompareTo(y.prop.validFrom);
        }

        private static IEnumerable<Property> GetDailySignInProps(IEnumerable<Property> props) {
            return props.Where(p => p.Appearance?.ShowTags != null &&
                                    p.Appearance.ShowTags.Contains(PropertyShowTag.DailySignIn));
        }

        public void RefreshView() {
            // Setting IsShow to false makes the change check fail, so the model is pushed again;
            // _model must already exist from an earlier refresh.
            _model.IsShow = false; //强制刷新
            RefreshCalenderView();
        }
    }
}
