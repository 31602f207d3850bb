using System;
using System.Collections.Generic;
using System.Linq;
using Components.Localization;
using Components.Audio;
using Components.Authentication;
using Components.BindThirdSetting;
using Components.Cam;
using Components.DataCenter;
using Components.GamePropsStore.Scripts.Ctrler;
using Components.HighlightEffect.Scripts;
using Components.HomeScene;
using Components.HyperlinkOpeners;
using Components.InteractiveProp.Scripts;
using Components.PhoneNumber;
using Components.Prop;
using Components.Prop.Extension;
using Components.Prop3D.Scripts;
using Components.RankBoard;
using Components.RewardPreview;
using Components.ServerEvent;
using Components.Share;
using Components.Topic;
using Components.User;
using Common.Effects.Scripts;
using Nornerio.Bamboo.PubSub;
using Nornerio.Bamboo.UniReport;
using Nornerio.CoreData.Events;
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Prop;
using Nornerio.CoreData.StoredItem;
using UniRx;
using UnityEngine;

namespace Components.GlobalScene
{
    /// <summary>
    /// Builds and cross-wires the scene-wide sub-controllers; most are tied to this controller's
    /// lifetime through AddTo(this), so their topic subscriptions end with it.
    /// </summary>
    public class GlobalSceneController : QueuedModelingViewController
    {
        #region ModelingControllers

        public UserCtrler userCtrler;

        Components.Prop.PropPreProcessCtrler propPreProcessCtrler;
        public Components.Prop.PropUseCtrler propUseCtrler;
        Components.Prop.PropRecycleCtrler propRecycleCtrler;
        Components.Prop.PropTransferCtrler propTransferCtrler;
        Components.Prop.ShareRedPacketPropCtrler propRedPacketCtrler;

        GuideCtrler _guideCtrler;
        
        PropStoreCtrler _propStoreCtrler;
        public FastPropPackageCtrler packageCtrler { get; private set; }
        public ThemeAvatarCamCtrler _themeAvatarCamCtrler;
        public PropStoreCtrler PropStoreCtrler => _propStoreCtrler;
        FriendsViewCtrler _friendsViewCtrler;
        public FriendsViewCtrler FriendsViewCtrler => _friendsViewCtrler;
        public TaskListCtrler taskListCtrler { get; private set; }

        public Components.PhoneNumber.BindPhoneNumberCtrler BindPhoneCtrler;
        public Components.Authentication.AuthenticationController AuthCtrl;
        public Components.BindThirdSetting.BindThirdCtrler BindThirdCtrler;
        private Components.HomeScene.GameRecordCtrler _gameRecordCtrler;
        public Components.HomeScene.GameRecordCtrler GameRecordCtrler => _gameRecordCtrler;
        private PropLetterCtrler _propLetterCtrler;
        public PropLetterCtrler PropLetterCtrler => _propLetterCtrler;
        private SettingPanelCtrler _settingPanelCtrler;/* 系统设置控制器 */

        public HighlightCtrler HighlightCtrler;
        private Audio.Gramophones.Scripts.MusicBoxCtrl _musicBoxCtrl;
        public Audio.Gramophones.Scripts.MusicBoxCtrl MusicBoxCtrl => _musicBoxCtrl;

        public DailySignController DailySignController;
        //光环动画
        private HaloController _haloController;
        
        private RewardPreviewCtrler rewardPreviewCtrler;
        
        //服务器事件
        public ServerEventController ServerEventController;
        public InteractiveProp.Scripts.InteractiveCtrler InteractiveCtrler { get; private set; }
        //实时通讯
        public RealTimeCommunicationCtrler RealTimeCommunicationCtrler { get; private set; }
        //截图分享
        public ShareScreenShotCtrler ShareScreenShotCtrler;
        //排行榜
        public RankBoardCtrler RankBoardCtrler;
        #endregion

        #region Init

        public GlobalSceneController(PubSub pubSub) : base(pubSub)
        {
        }
        //插入相机控制
        public InsertCamLookCtrler InsertCamLookCtrler { get; private set; }
        //消息提示弹框
        public NewPropMsgCtrler NewPropMsgCtrler;
        public FeatureTipCtrl FeatureTipCtrl;
        /// <summary>
        /// Order matters: several controllers are handed to later ones as fields, so each must be
        /// constructed before the first object that stores it, or that object keeps null.
        /// </summary>
        public override void Init()
        {
            HighlightCtrler = new HighlightCtrler();
            HighlightCtrler.Init(App.viewModelPubsub);
            
            HighlightCtrler.SubscribeTopics(App.Topics).AddTo(this);
            BindThirdCtrler = new Components.BindThirdSetting.BindThirdCtrler
            {
                parent = this,
            };
            AuthCtrl = new Components.Authentication.AuthenticationController
            {
                parent = this,
            }.Init(App.Topics, App.viewModelPubsub, App.database, this);
            AuthCtrl.SubscribeTopics(App.Topics).AddTo(this);
            BindPhoneCtrler = new Components.PhoneNumber.BindPhoneNumberCtrler
            {
                parent = this,
            };
            // Assigned after both objects exist, because the bind-third controller is built before
            // the phone controller.
            BindThirdCtrler.BindPhoneNumberCtrler = BindPhoneCtrler;

            // The music box is created before the package and message controllers because both
            // receive it as a field.
            _musicBoxCtrl = new Audio.Gramophones.Scripts.MusicBoxCtrl().Init(App.viewModelPubsub, App.database, this);
            _musicBoxCtrl.SubscribeTopics(App.Topics).AddTo(this);

            userCtrler = new UserCtrler
            {
                parent = this
            };
            userCtrler.SubscribeTopics(App.Topics).AddTo(this);
            
            propPreProcessCtrler = new Components.Prop.PropPreProcessCtrler
            {
                parent = this,
            };
            _propLetterCtrler = new PropLetterCtrler
            {
                parent = this
            };
            // The letter controller is created first and passed in here; the back-reference from
            // letter to friends is set right after, since the two refer to each other.
            _friendsViewCtrler = new FriendsViewCtrler
            {
                parent = this,
                LetterCtrler = _propLetterCtrler
            }.Init();
            _friendsViewCtrler.SubscribeTopics(App.Topics).AddTo(this);

            _propLetterCtrler.FriendsViewCtrler = _friendsViewCtrler;
            
            propTransferCtrler = new Components.Prop.PropTransferCtrler
            {
                parent = this,
            };

            propUseCtrler = new Components.Prop.PropUseCtrler
            {
                parent = this,
                preProcessCtrler = propPreProcessCtrler,
            };

            propRecycleCtrler = new Components.Prop.PropRecycleCtrler
            {
                parent = this,
                preProcessCtrler = propPreProcessCtrler,
            };

            propRedPacketCtrler = new Components.Prop.ShareRedPacketPropCtrler
            {
                parent = this,
            };
            
            // The guide, reward preview and user controllers must exist before the store, which
            // takes them through its constructor.
            _guideCtrler = new GuideCtrler(App.database);
            rewardPreviewCtrler = new RewardPreviewCtrler{parent = this};
            _propStoreCtrler = new PropStoreCtrler(this, userCtrler, App.database, App.dataUpdater, _guideCtrler, rewardPreviewCtrler);
            taskListCtrler = new TaskListCtrler
            {
                FriendsListViewCtrler = _friendsViewCtrler,
                PropStoreCtrler = _propStoreCtrler,
            }.Init();
            taskListCtrler.SubscribeTopics(App.Topics)
                .AddTo(this);
            _themeAvatarCamCtrler = new ThemeAvatarCamCtrler()
            {
                parent = this
            }.Init();
            _themeAvatarCamCtrler.SubscribeTopics(App.Topics).AddTo(this);
      
            // The package controller is built after every prop controller, the task list and the
            // store, because it receives all of them at construction.
            packageCtrler = new FastPropPackageCtrler
            {
                parent = this,
                propUseCtrler = propUseCtrler,
                propRecycleCtrler = propRecycleCtrler,
                userCtrler = userCtrler,
                propTransferCtrler = propTransferCtrler,
                propRedPacketCtrler = propRedPacketCtrler,
                TaskListCtrler = taskListCtrler,
                PropStoreCtrler = _propStoreCtrler,
                friendsListViewCtrler = _friendsViewCtrler,
                rewardPreviewCtrler = rewardPreviewCtrler,
                friendsViewCtrler = _friendsViewCtrler,
                musicBoxCtrl = MusicBoxCtrl
            }.Init();
            
            packageCtrler.SubscribeTopics(App.Topics).AddTo(this);
            // Back-reference set only now, because the task list is created before the package
            // controller exists.
            taskListCtrler.FastPropPackageCtrler = packageCtrler;

            // The store reads its guide highlight ids from the package controller, so this must
            // follow the package Init.
            _propStoreCtrler.GuidePropIds = packageCtrler.HighLightProps;
            _propStoreCtrler.SubscribeTopics(App.Topics).AddTo(this);
            
            NewPropMsgCtrler = new NewPropMsgCtrler
            {
                parent = this,
                propUseCtrler = propUseCtrler,
                userCtrler = userCtrler,
                packageCtrler = packageCtrler,
                TaskListCtrler = taskListCtrler,
                friendsViewCtrler = _friendsViewCtrler,
                musicBoxCtrl = _musicBoxCtrl,

            }.Init();
            NewPropMsgCtrler.SubscribeTopics(App.Topics)
                .AddTo(this);

            _haloController = new HaloController
            {
                parent = this,
            };
            _haloController.SubscribeTopics(App.Topics)
                .AddTo(this);
            InsertCamLookCtrler = new InsertCamLookCtrler()
            {
                parent = this,
            }.Init();

            _gameRecordCtrler = new Components.HomeScene.GameRecordCtrler
            {
                parent = this,
                FriendsViewCtrler = _friendsViewCtrler,
            }.Init();
            _gameRecordCtrler.SubscribeTopics(App.Topics)
                .AddTo(this);

            // Needs the package controller, so it has to come after it.
            DailySignController = new DailySignController
            {
                parent = this,
                FastPropPackageCtrler = packageCtrler,
            };
            DailySignController.Init();

            // Openers capture the controllers given here, so each registration must follow the
            // creation of the controllers it uses.
            App.openerHub.RegisterOpener(new SeedHyperlinkOpener(_propStoreCtrler, App.dataUpdater));
            App.openerHub.RegisterOpener(new SeedStoreHyperlinkOpener(_propStoreCtrler, App.dataUpdater));
            App.openerHub.RegisterOpener(new PropBuyHyperlinkOpener(_propStoreCtrler, App.dataUpdater));
            App.openerHub.RegisterOpener(new PropHyperlinkOpener(packageCtrler, App.dataUpdater));
            App.openerHub.RegisterOpener(new PropPackageHyperlinkOpener(packageCtrler, App.dataUpdater));
            App.openerHub.RegisterOpener(new RecordHyperlinkOpener(_gameRecordCtrler, App.viewModelPubsub));
            App.openerHub.RegisterOpener(new RecordManagerHyperlinkOpener(_gameRecordCtrler));
            App.openerHub.RegisterOpener(new MessageSenderHyperlinkOpener(_friendsViewCtrler));
            App.openerHub.RegisterOpener(new MessageContentsHyperlinkOpener(_propLetterCtrler));
            App.openerHub.RegisterOpener(new InteractiveHyperlinkOpener(App.viewModelPubsub));
            App.openerHub.RegisterOpener(new InteractiveResponseHyperlinkOpener());
            App.openerHub.RegisterOpener(new EffectShowHyperlinkOpener(App.viewModelPubsub));
            App.openerHub.RegisterOpener(new CustomerServiceHyperlinkOpenner());
            // Takes the buy controller from the store, which must already exist.
            App.openerHub.RegisterOpener(new PayVerificationHyperlinkOpenner(_propStoreCtrler.GetPropBuyCtrler(), App.dataUpdater));
            App.openerHub.RegisterOpener(new DailySignHyperlinkOpener(DailySignController));
            ShareScreenShotCtrler = new ShareScreenShotCtrler
            {
                parent = this
            }.Init();
            // Share openers need the screenshot controller, so they are registered after it is
            // initialised.
            App.openerHub.RegisterOpener(new ShareHyperlinkOpener(ShareScreenShotCtrler, _friendsViewCtrler));
            App.openerHub.RegisterOpener(new ScoreBoardHyperlinkOpener(App.viewModelPubsub, ShareScreenShotCtrler));
            RankBoardCtrler = new RankBoardCtrler
            {
                parent = this,
                ShareScreenShotCtrler = ShareScreenShotCtrler
            };
            RankBoardCtrler.SubscribeTopics(App.Topics).AddTo(this);
            App.openerHub.RegisterOpener(new RankBoardHyperlinkOpener(RankBoardCtrler));
            App.openerHub.RegisterOpener(new ScannerHyperlinkOpenner(App.viewModelPubsub));

            // Disposed together with this controller through AddTo.
            ServerEventController = new ServerEventController(pub)
                .AddTo(this);
            
            _settingPanelCtrler = new SettingPanelCtrler
            {
                parent = this,
                BindThirdCtrler = BindThirdCtrler
            }.Init();
            
            FeatureTipCtrl = new FeatureTipCtrl();
            FeatureTipCtrl.SubscribeTopics(App.Topics).AddTo(this);
            InteractiveCtrler = new InteractiveProp.Scripts.InteractiveCtrler
            {
                parent = this
            };
            
            //初始化实时通讯控制器
            RealTimeCommunicationCtrler = new RealTimeCommunicationCtrler()
            {
                parent = this
            };
            RealTimeCommunicationCtrler.SubscribeTopics(App.Topics).AddTo(this);
            //购买后需要发送ws消息
            _propStoreCtrler.realTimeCommunicationCtrler = RealTimeCommunicationCtrler;
            // Local event messenger runs only on PC or in the editor.
            if(FeatureConfig.IsPC || FeatureConfig.IsInEditor)LocalEventMessenger.Init();
        }
        #endregion
    }

    /// <summary>
    /// Outcome of a shortage check: which resource is short, usable props that yield it, and seeds
    /// worth suggesting.
    /// </summary>
    public struct GuidePropResult
    {
        public PropertyRewardType NeedResource;
        public IEnumerable<Property> SuggestProps;
        public IEnumerable<PropertySeed> SuggestSeeds;

        /// <summary>
        /// Message depends on whether any usable prop was found; SuggestProps is enumerated again
        /// on each read because it is a deferred query.
        /// </summary>
        public string Tips => string.Format(SuggestProps.Any() ? "{0}不足，请使用已拥有的悟性道具" : "您的{0}不足，请前往购买", NeedResource.GetRewardName());
    }

    public class GuideCtrler
    {
        private Components.DataCenter.GlobalDataCenter _database;

        public GuideCtrler(GlobalDataCenter database)
        {
            _database = database;
        }

        /// <summary>
        /// Finds owned props and for-sale seeds whose rewards cover needAmount of the needed
        /// resource.
        /// </summary>
        public GuidePropResult GuideProp(PropertyRewardType needReward, long needAmount)
        {
            // Deferred query: usability is evaluated when the result is enumerated, not now.
            var useable = _database.UseableProps
                .Where(GetIsHelpfulProp<Property>(needReward, needAmount))
                .Where(p => p.CanUsed(_database.NowMsInPropSvr));
            var useableSeeds = _database.SeedsForSale.Where(GetIsHelpfulProp<PropertySeed>(needReward, needAmount)).ToArray();
            var canBuySeeds = useableSeeds.Where(IsAffordSeed).ToArray();

            // When no seed is affordable, fall back to RMB-priced seeds, which IsAffordSeed never
            // counts as affordable.
            if (!canBuySeeds.Any())
            {
                canBuySeeds = useableSeeds.Where(s => s.seedPriceType == SeedPriceType.Money).ToArray();
            }

            return new GuidePropResult
            {
                NeedResource = needReward,
                SuggestProps = useable,
                SuggestSeeds = canBuySeeds
            };
        }

        /// <summary>
        /// it will check whether an prop can produce reward
        /// </summary>
        private Func<T, bool> GetIsHelpfulProp<T>(PropertyRewardType needResource, long needAmount) where T : Property =>
            p =>
            {
                var fixedNeedAmount = needAmount;

                if (p is PropertySeed productSeed)
                {
                    if ((productSeed.seedPriceType == SeedPriceType.Wuxing && needResource == PropertyRewardType.wuxing)
                        || (productSeed.seedPriceType == SeedPriceType.Gem && needResource == PropertyRewardType.gem))
                    {
                        // A seed paid in the same resource must also refund its own price, e.g.
                        // need 100 Wuxing with a 30 Wuxing price requires a reward of at least
                        // 130.
                        fixedNeedAmount += productSeed.seedPrice;
                    }
                }

                // Tower rewards count; circulate rewards and cost-times do not.
                return p.GetRewards(directRewards: true, nestedRewardsInLottery: false, nestedRewardsInSelect: false).Any(r =>
                    {
                    switch (needResource)
                    {
                        case PropertyRewardType.wuxing:
                            // Equal to the required amount counts as enough.
                            return r.type == PropertyRewardType.wuxing && !(r.wuxingAmount < fixedNeedAmount);
                        case PropertyRewardType.gem:
                            return r.type == PropertyRewardType.gem && !(r.gemAmount < fixedNeedAmount);
                        // Only Wuxing and Diamond shortages can be covered; any other type yields
                        // no suggestion.
                        default:
                            return false;
                    }
                });
            };

        private bool IsAffordSeed(PropertySeed seed)
        {
            switch (seed.seedPriceType)
            {
                case SeedPriceType.Wuxing:
                    return _database.Wuxing >= seed.seedPrice;
                case SeedPriceType.Gem:
                    return _database.Gem >= seed.seedPrice;
                // RMB seeds are paid in real money, so they never count as affordable from in-game
                // balances.
                case SeedPriceType.Money:
                    return false;
                default:
                    return false;
            }
        }
    }
    /// <summary>
    /// On successful auth, force-hides particle effects and clears any effect display.
    /// </summary>
    public class HighlightCtrler : SubCtrler
    {
        private PubSub _viewPubSub;

        public void Init(PubSub viewPubSub)
        {
            _viewPubSub = viewPubSub;
        }
        
        protected override IEnumerable<IDisposable> SubscribeTopic(PubSub topics)
        {
            yield return topics.Subscribe<AuthSuccessTopic>(Handle);
        }

        private void Handle()
        {
            _viewPubSub.Publish(new ParticleShowView.Model{ForceModel = true, IsShow = false});
            _viewPubSub.Publish(new EffectShowView.Model{IsForce = true, Duration = 0});
        }
    }
}
