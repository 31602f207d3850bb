/*
 * Drives a Unity panel that shows one item (prop) or purchasable seed, configured entirely through
 * a Model of data plus callbacks. UpdateModel is the entry point: it checks the effect mode, hides
 * the panel or fills it in, and for non-task modes starts a one-second DOTween loop that re-runs
 * UpdatedUi so that countdowns and button states stay current. Buttons come from three sources:
 * fixed FlagView buttons, whose look can be overridden by server-side interactions; seed purchase
 * interactions; and extra prefab buttons built per interaction. Every close path goes through
 * Close, which stops both tweens, deactivates the panel and then fires the stored completion
 * callback before the caller's own close callback.
 */
using Components.Attributes;
using Components.Prop;
using Components.Prop.Extension;
using Components.Pay.View;
using Components.ServerEvent;
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using Nornerio.CoreData.Prop;
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using ViewComponents.Data;
using ViewComponents.Runtime.Script.Prop.ScrollRectMask;
using Components.UI;
using Components.Topic;
using Components.DataCenter;
using Nornerio.CoreData.StoredItem.Basic;
using Components.User;
using Components.QRCode;
using Nornerio.CoreData.Pay;
using Nornerio.CoreData.StoredItem;
using Nornerio.CoreData.StoredItem.Extends;
using Nornerio.CoreData.StoredItem.Hub;
using Nornerio.CoreData.StoredItem.UserItemSeed;
using ActionTopic = Components.Topic.ActionTopic;

namespace Components.Prop.View
{
    /// <summary>
    /// Each UpdateModel call replaces the whole Model, and the panel instance is reused between
    /// items, so per-item visual overrides are saved and restored in SetPropInteractions.
    /// </summary>
    public class PropPanel : ModelingViewObservable<PropPanel.Model>
    {
        /// <summary>
        /// UpdateModel ignores any model whose propEffectMode differs from this value, unless that
        /// model sets passEffectTypeCompare.
        /// </summary>
        public PropEffectMode supportPropEffectMode;
        
        public FlagView vClose;
        public FlagView vAutoCloseTip;
        /// <summary>
        /// A value of zero or less turns off the auto-close countdown and hides vAutoCloseTip;
        /// otherwise ShowAutoCloseTip closes the panel after about this many unpaused seconds.
        /// </summary>
        [Header("自动关闭界面冷却时间，单位秒")]
        public int autoCloseCountdownTime;

        public FlagView vName;
        public FlagView vDesc;
        [Header("奖励列表")]
        public PropRewardListView rewardList;
        public PropRewardListView selectableRewardList;
        [AllowNone]
        public FlagView vTip;
        [AllowNone]
        public FlagView vSeedValidFrom;
        [AllowNone]
        public FlagView vSeedValidTo;
        [AllowNone]
        public FlagView vValidFrom;
        [AllowNone]
        public FlagView vValidTo;

        [AllowNone]
        public FlagView vBuy;
        [SerializeField, AllowNone]
        private TipIconView tipIconView;
        [AllowNone]
        public SeedPriceDetailView vSeedPriceDetail;
        [AllowNone]
        public BuyBtnsView vBuyBtns;
        public FlagView vUse;
        [SerializeField, AllowNone]
        private FlagView goUseTips;
        public FlagView vRecycle;
        public FlagView vTransfer;
        [AllowNone]
        [SerializeField]
        private Animation vTransferAnimation;
        [AllowNone]
        public FlagView vReceiveFrom;

        public FlagView vCancelTransfer;
        [SerializeField]
        private Text cancelTransferTip;
        [AllowNone]
        public FlagView vAcceptTransfer;
        [AllowNone]
        public Text vAcceptTransferTip;
        public FlagView vReceiveRedPacket;
        
        [AllowNone]
        public Transform customizeBtnsRoot;
        [AllowNone]
        public BtnView btnPrefab;

        public GameObject updateTip;
        public FlagView vUpdate;

        public Animator animator;

        [AllowNone]
        public GameObject btnGroupView;

        [AllowNone]
        public GameObject rewardSelectTip;
        [AllowNone]
        public GameObject fixedRewardTip;
        [AllowNone]
        public GameObject rewardPreviewTip;
        [SerializeField, AllowNone]
        private FlagView rewardPreviewTipText;
        
        [SerializeField, AllowNone] private PropPanelVisualizationManager _visualizationManager;
        [SerializeField, AllowNone] private ScrollRectMask _scrollRectMask;
        
        [SerializeField, AllowNone]
        private PayChannelSelectView _payChannelSelectView;
        
        [SerializeField, AllowNone]
        private GameObject _buyView;

        /// <summary>
        /// Shown in vDesc when there is no prop or the prop has a null description.
        /// </summary>
        [SerializeField]
        private string emptyDescription = "";

        /// <summary>
        /// The {0} slot is filled by ShowAutoCloseTip with the remaining seconds followed by a
        /// seconds suffix.
        /// </summary>
        public string autoCloseTipFormat = "( <color=#FFF929FF>{0}</color> 后自动关闭)";
        
        /// <summary>
        /// When true, Close and UpdateModel skip the animator's Open and Close triggers, so showing
        /// and hiding happen instantly.
        /// </summary>
        [SerializeField]
        private bool fastAnim;
        
        private const string btnTxtReplacement = "置换";
        private const string btnTxtAbandon = "丢弃";

        private const string Tag = "PropPanel";
        
        /// <summary>
        /// Holds the onComplete passed to the most recent full UpdateModel. Close invokes it, so a
        /// later UpdateModel replaces whichever callback an earlier close would have fired.
        /// </summary>
        private Action _onCompleteAction;
        
        /// <summary>
        /// This is pure data plus callbacks. The panel reads the Can* properties and description
        /// strings from it, and it invokes the delegates when buttons are pressed. Callbacks left
        /// null hide the matching buttons.
        /// </summary>
        [Serializable]
        public class Model
        {
            /// <summary>
            /// When true, the model is accepted even if its propEffectMode does not match the
            /// panel's supportPropEffectMode.
            /// </summary>
            public bool passEffectTypeCompare;
            public PropEffectMode propEffectMode;

            /// <summary>
            /// Marks a partial update: UpdateModel only refreshes the task panel, and only when the
            /// PropID matches the model currently shown. The stored model is left in place.
            /// </summary>
            public bool updateTaskProgressModel;
            
            /// <summary>
            /// False asks the panel to close instead of show. UpdatedUi also stops refreshing for
            /// such a model.
            /// </summary>
            public bool isShow = true;
            public bool isShowUse = true;
            /// <summary>
            /// When set, the panel is moved to this world position before being shown; when null,
            /// it stays where it is.
            /// </summary>
            public Vector3? position = null;
            public Property prop;

            /// <summary>
            /// Takes precedence over the prop's own name as the panel title.
            /// </summary>
            public string customTitle;
            public Property Prop => prop;

            public PropertySeed PropSeed => prop as PropertySeed;

            private Func<TimeType, long, string> ValidPeriodDesc => PropertyRewardExtension.GetValidPeriodDesc;

            /// <summary>
            /// Returns null when there is no seed, when the start is unset (long.MinValue or 0), or
            /// when startType is Unknown. A Duration start is phrased relative to purchase, and any
            /// other type as an absolute wait.
            /// </summary>
            public string SeedValidFrom
            {
                get
                {
                    if (PropSeed == null ||
                        PropSeed.seedValidStart == long.MinValue ||
                        PropSeed.seedValidStart == 0)
                    {
                        return null;
                    }

                    var seedValidPeriodDesc =
                        ValidPeriodDesc(PropSeed.startType, PropSeed.seedValidStart);
                    switch (PropSeed.startType)
                    {
                        case TimeType.Unknown:
                            return null;
                        case TimeType.Duration:
                            return $"购买后{seedValidPeriodDesc}可用";
                        default:
                            return $"{seedValidPeriodDesc}后可用";
                    }
                }
            }
            
            /// <summary>
            /// A non-null seedValidStopDescription always wins. Otherwise long.MaxValue means there
            /// is no end, and the text is built from stopType the same way as SeedValidFrom.
            /// </summary>
            public string SeedValidTo
            {
                get
                {
                    if (PropSeed == null) return null;
                    
                    {
                        var seedValidDescription = PropSeed.seedValidStopDescription;
                        if (seedValidDescription != null) return seedValidDescription;
                    }

                    if (PropSeed.seedValidStop == long.MaxValue) return null;
                    
                    {
                        var seedValidPeriodDesc = ValidPeriodDesc(PropSeed.stopType, PropSeed.seedValidStop);
                        switch (PropSeed.stopType)
                        {
                            case TimeType.Unknown:
                                return null;
                            case TimeType.Duration:
                                return $"请购买后{seedValidPeriodDesc}内使用";
                            default:
                                return $"请在{seedValidPeriodDesc}前使用";
                        }
                    }
                }
            }

            /// <summary>
            /// Returns null for no prop, an unset start, or a start already reached. For example,
            /// validFrom 1000 and timeNow 400 format the remaining 600 through
            /// TimeUtility.ToTimeString.
            /// </summary>
            public string ValidFrom(long timeNow)
            {
                if (prop == null) return null;
                if (prop.validFrom == long.MinValue) return null;
                if (prop.validFrom <= timeNow) return null;
                return $"{TimeUtility.ToTimeString(prop.validFrom - timeNow)}后可用";
            }
            
            /// <summary>
            /// long.MaxValue means no expiry and gives null. Any validTo at or before timeNow gives
            /// the fixed expired text; otherwise the remaining time is formatted as in ValidFrom.
            /// </summary>
            public string ValidTo(long timeNow)
            {
                if (prop == null) return null;
                if (prop.validTo == long.MaxValue) return null;
                if (prop.validTo <= timeNow) return "已过期";
                return $"请在{TimeUtility.ToTimeString(prop.validTo - timeNow)}内使用";
            }
            
            // 获取道具奖励列表
            public PropertyReward[] Rewards =>
                prop?.rewards.OrEmpty().Concat(taskRewards.OrEmpty())
                    .OrderByDescending((r) => r.sortIndex)
                    .ToArray();

            /// <summary>
            /// Rewards joins the prop's rewards with taskRewards and sorts them by descending
            /// sortIndex. It is rebuilt on every access and is null when prop is null, even if
            /// taskRewards exist. Tip returns a gender-restriction label only when no reward
            /// matches the current user's gender.
            /// </summary>
            public string Tip
            {
                get
                {
                    if (Rewards == null || Rewards.Length == 0) return null;
                    var gender = App.database.UserInfo.SafeGender();
                    if (Rewards.All((reward) => !AvatarHelper.IsAvatarRewardMatchGender(reward, gender)))
                    {
                        if (gender != StoredAvatarGenderType.Male)
                            return "男性角色专用";
                        return "女性角色专用";
                    }

                    return null;
                }
            }
            
            /// <summary>
            /// Required by UpdatedUi, which calls it every second without a null check. It supplies
            /// the timeNow used by ValidFrom and ValidTo.
            /// </summary>
            public Func<long> getCurrentTime;

            /// <summary>
            /// The argument is true only when the close button was pressed; the auto-close
            /// countdown and action buttons pass false.
            /// </summary>
            public Action<bool> onShowStateClose;

            // 购买类
            // 购买
            public Action<PropertySeed> onBuy;

            /// <summary>
            /// The arguments are the seed, the chosen pay channel and autoCloseAfterClickBuy. When
            /// this is set on a seed whose price type is None, ShowBuyView shows the pay-channel
            /// selector.
            /// </summary>
            public Action<PropertySeed, PayChannel, bool> onBuyWithMoney;

            /// <summary>
            /// Gates CanUse, CanRecycle, CanTransfer and CanCancelTransfer. When null, interaction
            /// is allowed.
            /// </summary>
            public Func<bool> canHandle;

            public Func<bool> canUse;
            
            public Action<Property, RewardSelectOption> onUse;

            /// <summary>
            /// These flags control whether the use and buy paths close the panel after their
            /// callback. Transfer, cancel, accept and red-packet actions always close it.
            /// </summary>
            public bool autoCloseAfterClickUse = true;
            public bool autoCloseAfterClickBuy = true;

            public Func<bool> canRecycle;

            public Action<Property> onRecycle;

            public Func<bool> canTransfer;
            
            public Action<Property> onTransfer;

            public Action<Property> onCancelTransfer;

            public Action<Property> onAcceptTransfer;

            public string ownerName;

            // 点击奖励，预览
            public Action<PropertyReward[]> onClickReward; // 点击奖励道具按钮
            public Action<Property> onReceiveRedPacket;    // 领取红包

            /// <summary>
            /// Checked once per countdown tick. While it returns true, the auto-close countdown
            /// holds its current value.
            /// </summary>
            public Func<bool> isPauseCountdown;

            public Action onCheckVersionUpdate;

            /// <summary>
            /// Shows the update button only when onCheckVersionUpdate is set and the prop fails its
            /// app-version check.
            /// </summary>
            public bool showUpdateBtn;

            public BuyAppearance[] supportPayChannels;

            /// <summary>
            /// Overrides the prop's own limit description in the text shown when the use button is
            /// unavailable.
            /// </summary>
            public string limitText;

            public TaskProgressModel taskProgressModel;

            /// <summary>
            /// Appended after the prop's own rewards in Rewards, then sorted together with them.
            /// </summary>
            public PropertyReward[] taskRewards;

            /// <summary>
            /// Matches only Seed-scene interactions. The Sale and NotSale conditions cast prop to
            /// PropertySeed, so they assume a seed model, and any unlisted visibleCondition hides
            /// the button.
            /// </summary>
            public bool SeedBtnVisible(PropertyInteraction interaction)
            {
                return prop != null && interaction.scene == InteractionScene.Seed
                    && interaction.InteractionCanBeShowed() && interaction.visibleCondition switch
                    {
                        InteractionVisibleCondition.Default => true,
                        InteractionVisibleCondition.Sale => ((PropertySeed)prop).seedSale,
                        InteractionVisibleCondition.NotSale => !((PropertySeed)prop).seedSale,
                        _ => false
                    };
            }

            /// <summary>
            /// Maps each Prop-scene visibility condition onto the matching Can* property, so a
            /// server interaction appears only when the underlying action is available; unlisted
            /// conditions give false.
            /// </summary>
            public bool PropBtnVisible(PropertyInteraction interaction)
            {
                var b = prop != null && interaction.scene == InteractionScene.Prop
                    && interaction.InteractionCanBeShowed() && interaction.visibleCondition switch
                    {
                        InteractionVisibleCondition.Default => true,
                        InteractionVisibleCondition.CanUse => CanUse,
                        InteractionVisibleCondition.CantUse => !CanUse,
                        InteractionVisibleCondition.CanRecycle => CanRecycle,
                        InteractionVisibleCondition.CanTransfer => CanTransfer,
                        InteractionVisibleCondition.CanAcceptTransfer => CanAcceptTransfer,
                        InteractionVisibleCondition.CanCancelTransfer => CanCancelTransfer,
                        _ => false
                    };
                return b;
            }

            /// <summary>
            /// Finds the first Prop-scene interaction whose onClick runtime type is exactly the
            /// given type. An interaction with a null onClick never matches.
            /// </summary>
            public PropertyInteraction PropInteraction(Type type)
            {
                var interaction = prop?.interactions?.Where(i => (i.scene == InteractionScene.Prop) && (i.onClick?.GetType() == type)).FirstOrDefault();
                return interaction;
            }
            
            /// <summary>
            /// Returns the visible Prop-scene interactions whose onClick type is not bound to a
            /// fixed button, sorted by descending sortIndex, then ascending priority. The result is
            /// null when prop or its interactions are null.
            /// </summary>
            public PropertyInteraction[] PropCustomizeInteractions(Type[] types)
            {
                var interactions = prop?.interactions?.Where(i => PropBtnVisible(i) && !types.Contains(i.onClick?.GetType()))
                    .OrderByDescending((i) => i.sortIndex).ThenBy((i) => i.priority).ToArray();
                return interactions;
            }

            /// <summary>
            /// The default is true, so the action buttons depend only on their callbacks unless a
            /// canHandle gate is given.
            /// </summary>
            public bool CanInteract => canHandle?.Invoke() ?? true;

            /// <summary>
            /// All conditions must hold: interaction is allowed, a use callback exists, isShowUse
            /// is set, the app version is valid, PropUseCtrler accepts the prop, and the optional
            /// canUse check passes.
            /// </summary>
            public bool CanUse => CanInteract && onUse != null && isShowUse && prop.IsAppVersionValid() && PropUseCtrler.IsValidToUse(prop) && (canUse?.Invoke() ?? true);

            public bool CanRecycle => CanInteract && onRecycle != null;

            public bool CanTransfer => CanInteract && onTransfer != null;

            public bool CanCancelTransfer => CanInteract && onCancelTransfer != null;

            /// <summary>
            /// Unlike the other actions, accepting a transfer and receiving a red packet ignore
            /// canHandle and depend only on their callback being set.
            /// </summary>
            public bool CanAcceptTransfer => onAcceptTransfer != null;

            public bool CanReceiveRedPacket => onReceiveRedPacket != null;
        }
        
        // custom
        [AllowNone] public Image topBgImage;
        [AllowNone] public GameObject levelRoot;
        [AllowNone] public Image levelTextBgImage;
        [AllowNone] public GameObject[] visualLevels;
        [SerializeField, AllowNone] private FlagView limitText;

        /// <summary>
        /// When unassigned, UpdateLevel does nothing, leaving the background colour and level icons
        /// unchanged.
        /// </summary>
        [AllowNone] [SerializeField] private PropAppearanceLevelConfig _levelConfig;

        [Header("二维码")]
        [SerializeField, AllowNone]
        private GameObject QRCodeRoot;
        [SerializeField, AllowNone]
        private FlagView QRCodeDescription;
        [SerializeField, AllowNone]
        private QRCodeView vQRCode;
        
        [Header("任务信息")]
        [SerializeField, AllowNone]
        private PropTaskPanel propTaskPanel;
        
        /// <summary>
        /// Captured in Awake so that UpdateLevel can restore the header colour for items without a
        /// level.
        /// </summary>
        private Color defaultTopBgColor;

        private bool _newEffectShowedFlag;
        private Sequence _propExpiredSequence;

        private Model model;
        /// <summary>
        /// These are rebuilt by every UpdateRewards call, so a reward option chosen for one item
        /// never carries over to the next.
        /// </summary>
        private PropRewardListModel rewardListModel;
        private PropRewardListModel selectableRewardListModel;

        /// <summary>
        /// Builds the table that binds each assigned fixed button to the hyperlink type whose
        /// server interaction may restyle it. Buttons left unassigned are absent from the table, so
        /// they are skipped both for restyling and for filtering out custom buttons.
        /// </summary>
        private void Awake()
        {
            defaultTopBgColor = topBgImage.color;
            
            _propCustomizeInteractions = new List<GameObject>();
            _propBtnTypes = new Dictionary<FlagView, Type>();
            if (vUse != null)
            {
                _propBtnTypes.Add(vUse, typeof(PropUseHyperlink));
            }
            if (vRecycle != null)
            {
                _propBtnTypes.Add(vRecycle, typeof(PropRecycleHyperlink));
            }
            if (vTransfer != null)
            {
                _propBtnTypes.Add(vTransfer, typeof(PropTransferHyperlink));
            }
            if (vCancelTransfer != null)
            {
                _propBtnTypes.Add(vCancelTransfer, typeof(PropCancelTransferHyperlink));
            }
            if (vAcceptTransfer != null)
            {
                _propBtnTypes.Add(vAcceptTransfer, typeof(PropAcceptTransferHyperlink));
            }
            if (vReceiveRedPacket != null)
            {
                _propBtnTypes.Add(vReceiveRedPacket, typeof(ReceiveRedPacketHyperlink));
            }
            // Starts empty. Entries are added only while a button carries a server override, and
            // they hold the button's original look.
            _propBtnDefaultInteractions = new Dictionary<FlagView, BtnInfo>();
        }

        /// <summary>
        /// Order matters: the button group is toggled before the mode check, partial task updates
        /// return early, and the model and callback are stored before the hide or show branch so
        /// that Close can fire onComplete.
        /// </summary>
        public override void UpdateModel(Model model, Action onComplete)
        {
            if (btnGroupView)
            {
                btnGroupView.SetActive(model.propEffectMode != PropEffectMode.TaskInfo);
            }
            // The completion callback fires immediately because the panel takes no part in a mode
            // it does not support.
            if (model.propEffectMode != supportPropEffectMode && !model.passEffectTypeCompare)
            {
                onComplete?.Invoke();
                return;
            }
            if (model.updateTaskProgressModel)
            {
                // The task panel is refreshed only when the update targets the item on screen.
                // onComplete is neither stored nor invoked on this path.
                if(this.model?.taskProgressModel?.PropID == model.taskProgressModel?.PropID)
                    UpdatePropTaskPanel(model);
                return;
            }
            var lastModel = this.model;
            this.model = model;
            _onCompleteAction = onComplete;
            // When hiding, the panel closes only for a null prop or the same prop or seed id as
            // before. A hide request for some other item leaves the panel as it is.
            if (!model.isShow)
            {
                if(QRCodeRoot != null) QRCodeRoot.SetActive(false);
                if (model.prop == null || model.prop.PropOrSeedId() == lastModel?.prop?.PropOrSeedId())
                    Close(() => {  model.onShowStateClose?.Invoke(false); });
                return;
            }

            if (model.position != null)
                gameObject.transform.position = model.position.Value;
            gameObject.SetActive(true);
            // If a parent is inactive, the panel cannot appear, so setup stops after the model is
            // stored.
            if (!gameObject.activeInHierarchy)
                return;
            
            // Pressing the close button reports true to onShowStateClose, which distinguishes it
            // from the other close paths.
            vClose.SetSingleListener(() =>
            {
                if(QRCodeRoot != null) QRCodeRoot.SetActive(false);
                Close(() => { model.onShowStateClose?.Invoke(true); });
            });
            // Rewards are built first because UpdatedUi reads selectableRewardListModel to decide
            // whether the use button can be pressed.
            UpdateRewards(model.Rewards);
            UpdateLevel(model.prop?.Appearance.Level ?? 0);
            ShowUI(model);

            if (model.propEffectMode != PropEffectMode.TaskInfo)
            {
                UpdatedUi(model);
                //道具按钮初始化
                SetPropInteractions(model);
                // Killing tweens with this id first stops the refresh loop from an earlier
                // UpdateModel, so only one loop runs. The new loop waits one second, re-runs
                // UpdatedUi, and repeats until Close kills it.
                DOTween.Kill(this, false);
                DOTween.Sequence().SetId(this).SetLoops(-1).AppendInterval(1)
                    .AppendCallback(() =>
                    {
                        UpdatedUi(model);
                    });
            }
            UpdatePropTaskPanel(model);
            // Restarts the auto-close countdown from the full time on every show.
            ShowAutoCloseTip(() => { model.onShowStateClose?.Invoke(false); }, model.isPauseCountdown);    
            
            if(!fastAnim)
                animator.SetTrigger("Open");
        }
        
        /// <summary>
        /// Looks up the configured real level. Zero or no config means the item has no level, so
        /// the default header colour comes back and the level root is hidden.
        /// </summary>
        public void UpdateLevel(long apprLevel)
        {
            if (!_levelConfig)
                return;
            var levelConfig = _levelConfig.GetConfig(apprLevel);
            if (levelConfig == null || levelConfig.realLevel == 0)
            {
                // Hide Level
                topBgImage.color = defaultTopBgColor;
                if (levelRoot != null) levelRoot.SetActive(false);
                return;
            }

            // Panel-specific colours are applied to the header and to the level text background.
            var colorConfig = _levelConfig.GetColorConfig(apprLevel, PropAppearanceLevelConfig.LevelConfigType.PropPanel);
            // Show Level
            if (levelRoot != null) levelRoot.SetActive(true);
            topBgImage.color = colorConfig.bgColor;
            if (levelTextBgImage != null)
                levelTextBgImage.color = colorConfig.bgColor;
            // visual level
            UpdateVisualLevel(levelConfig.realLevel);
        }

        /// <summary>
        /// Shows the first level icons and hides the rest; for example, level 3 with five icons
        /// turns on indices 0 to 2 and turns off 3 and 4.
        /// </summary>
        private void UpdateVisualLevel(int level)
        {
            for (var i = 0; i < visualLevels.Length; i++)
            {
                visualLevels[i].SetActive(i < level);
            }
        }

        /// <summary>
        /// Every caller passes a non-null onClose. The stored completion callback runs first and
        /// the caller's callback second, after the panel is already inactive.
        /// </summary>
        void Close(Action onClose)
        {
            if (!fastAnim)
                animator.SetTrigger("Close");
            // Stops both the per-second UI refresh and the auto-close countdown so that neither
            // keeps acting on the hidden panel.
            KillDotweenAnim();
            gameObject.SetActive(false);
            _onCompleteAction?.Invoke();
            onClose.Invoke();
        }

        private void KillDotweenAnim()
        {
            DOTween.Kill(vAutoCloseTip, false);
            DOTween.Kill(this, false);
        }

        /// <summary>
        /// The task panel is hidden whenever the prop can be used. It receives TryCreateQRCode so
        /// that its own links can fill the same QR code area.
        /// </summary>
        void UpdatePropTaskPanel(Model model)
        {
            if (propTaskPanel != null)
            {
                propTaskPanel.UpdateModel(new PropTaskPanel.Model()
                {
                    taskProgressModel = model.taskProgressModel,
                    hide = model.CanUse,
                    TryCreateQRCode = TryCreateQRCode
                });
            }
        }

        void ShowUI(Model model)
        {
            // With no prop, the version check counts as passed, so the update prompt stays hidden.
            var isAppropiate = model.prop?.IsAppVersionValid() ?? true;
            vName.Show(model.customTitle ?? model.Prop?.name);
            vDesc.Show(model.Prop?.description ?? emptyDescription);

            // 购买道具信息
            if (vSeedPriceDetail != null)
            {
                vSeedPriceDetail.ShowPriceDetail(model.PropSeed);
            }

            ShowSeedValidPeriod();
            
            ShowBuyView(model);

            // 赠送信息
            var content = model.prop?.formerOwners == null
                ? null
                : $"来自：{model.prop?.formerOwners?.FirstOrDefault()}";
            
            // The sender label uses only the first former owner and is null when the prop records
            // no former owners.
            if (vReceiveFrom != null)
            {
                vReceiveFrom.Show(content);
            }

            // With no prop, an empty tag list is passed, which resets the visualization instead of
            // leaving an earlier item's tags in place.
            if (_visualizationManager != null)
                _visualizationManager.ChangeVisualizationWithShowTags(model.Prop?.Appearance.ShowTags ?? Array.Empty<PropertyShowTag>());

            if (_scrollRectMask != null)
                _scrollRectMask.Setup();

            // Failures while setting up the update prompt are logged with a context message rather
            // than interrupting the rest of ShowUI.
            try
            {
                // The button hides itself after one click, while updateTip stays visible until the
                // next ShowUI.
                if (model.onCheckVersionUpdate != null && !isAppropiate)
                {
                    updateTip.SetActive(true);
                    vUpdate.Show(model.showUpdateBtn);
                    vUpdate.SetSingleListener(() =>
                    {
                        model.onCheckVersionUpdate.Invoke();
                        vUpdate.Show(false);
                    });
                }
                else
                {
                    updateTip.SetActive(false);
                    vUpdate.Show(false);
                }
            }
            catch (Exception e)
            {
                e.LogExceptionWithExtraMessage("道具最低版本号要求");
            }
        }
        
        /// <summary>
        /// Shows the buy area only when a buy callback exists, the version check passes, and
        /// _buyView is assigned. It then picks one of three layouts: server-defined seed buttons, a
        /// pay-channel selector for free-priced seeds with money payment, or a single buy button.
        /// </summary>
        private void ShowBuyView(Model model)
        {
            // 购买
            if ((model.onBuy != null || model.onBuyWithMoney != null) && (model.prop?.IsAppVersionValid() ?? true)
                && _buyView != null)
            {
                _buyView.SetActive(true);
                // receiveSeed is true only for a seed whose price type is None. Together with
                // onBuyWithMoney, it selects the pay-channel branch.
                var receiveSeed = model.PropSeed?.seedPriceType == SeedPriceType.None;
                var canBuyWithMoney = model.onBuyWithMoney != null;
                
                // Visible seed interactions are sorted like the custom prop buttons. Any
                // PropBuyHyperlink without a seedId is given the current seed's id, which changes
                // the interaction object itself.
                var interactions = model.PropSeed?.interactions?.Where(model.SeedBtnVisible)
                    .OrderByDescending((i) => i.sortIndex).ThenBy((i) => i.priority).Select((i) =>
                    {
                        // 自动传入seedId
                        if (i.onClick is PropBuyHyperlink propBuy && propBuy.seedId == null)
                        {
                            propBuy.seedId = model.PropSeed?.seedId;
                        }
                        return i;
                    }).ToArray();
                
                
                // Server-defined seed buttons take priority and replace both the single buy button
                // and the pay-channel selector.
                if (interactions.SafeLength() > 0)
                {
                    if (vBuy != null) vBuy.Show(false);

                    if (_payChannelSelectView != null)
                        _payChannelSelectView.Clear();

                    if (vBuyBtns != null)
                    {
                        vBuyBtns.Show(interactions.Select(interaction => new BtnView.Model()
                        {
                            interaction = interaction,
                            OnClick = () => {
                                if (interaction.onClick?.GetType() != null)
                                {
                                    // A click with a non-null onClick publishes an action-click
                                    // topic carrying the seed id and button title, then opens the
                                    // hyperlink. Buttons without an onClick do nothing.
                                    App.Topics.Publish(ExtendGlobalDataCenter.BuildActionClickTopic(App.database,
                                        ActionTopic.ClickId.ClickCustomizeSeedButton, model.PropSeed?.seedId, null, interaction.title));
                                    App.openerHub.OpenAsync(interaction.onClick);
                                    if (model.autoCloseAfterClickBuy)
                                        Close(() => { model.onShowStateClose?.Invoke(false); });
                                }
                            }
                        }).ToArray());
                    }
                }
                else if (receiveSeed && canBuyWithMoney)
                {
                    // The fixed buy button and the custom buttons are hidden, so the pay channels
                    // are the only purchase controls.
                    if (vBuy != null) vBuy.Show(false);

                    if (vBuyBtns != null)
                    {
                        vBuyBtns.gameObject.SetActive(false);
                    }

                    if (_payChannelSelectView != null)
                        _payChannelSelectView.Show(model.supportPayChannels, (c) =>
                        {
                            // The panel closes after the callback when autoCloseAfterClickBuy is
                            // set. The flag is also passed into the callback.
                            model.onBuyWithMoney(model.PropSeed, c, model.autoCloseAfterClickBuy);
                            if (model.autoCloseAfterClickBuy)
                                Close(() => { model.onShowStateClose?.Invoke(false); });
                        });
                }
                else
                {
                    if (vBuyBtns != null)
                    {
                        vBuyBtns.gameObject.SetActive(false);
                    }

                    // This is the fallback layout: a single button, visible only for a seed with
                    // onBuy set, whose label depends on whether seedPrice is zero.
                    if (vBuy != null)
                        vBuy.Show(model.PropSeed != null && model.onBuy != null)
                            .Show(model.PropSeed?.seedPrice == 0 ? "领  取" : "购  买", false)
                            .SetSingleListener(() =>
                            {
                                model.onBuy(model.PropSeed);
                                if (model.autoCloseAfterClickBuy)
                                    Close(() => { model.onShowStateClose?.Invoke(false); });
                            });
                    
                    if (_payChannelSelectView != null)
                        _payChannelSelectView.Clear();
                    // The tip icon receives the first supported channel whose PayChannel is Sp, or
                    // null when there is none.
                    if (tipIconView != null)
                        tipIconView.UpdateModel(model.supportPayChannels?.FirstOrDefault(s => s.PayChannel == PayChannel.Sp));
                }
            }
            else
            {
                // Without a buy path, the whole buy area is hidden so that an earlier item's
                // buttons are not left showing.
                if (_buyView != null)
                {
                    _buyView.SetActive(false);
                }
            }            
        }

        /// <summary>
        /// Runs on show, once per second from the refresh loop, and after a reward option is
        /// picked, so everything here must be safe to repeat. Each listener is replaced, not added.
        /// </summary>
        void UpdatedUi(Model model)
        {
            if (!model.isShow) return;
            
            ShowSeedValidPeriod();
            if (vTip != null)
                vTip.Show(model.Tip);

            // The same timeNow feeds both validity lines, so they agree within one refresh.
            long timeNow = model.getCurrentTime();
            
            if (vValidFrom != null)
                vValidFrom.Show(model.ValidFrom(timeNow));
            
            // A used prop shows a fixed "used" label in place of its expiry countdown.
            string validTo = model.prop?.status == PropertyStatus.used ? "已使用" : model.ValidTo(timeNow);
            if (vValidTo != null)
                vValidTo.Show(validTo);

            // 按钮
            // 使用道具的按钮点击事件
            //如果道具有则不能点击
            bool hadMultiSelect = selectableRewardListModel?.datas.SafeLength() > 0;
            // When the reward list offers choices and none is picked, the use button is disabled.
            // Otherwise the optional canUse check decides.
            if (hadMultiSelect && selectableRewardListModel.selectedOption == null)
            {
                vUse.btn.interactable = false;
            }
            else
            {
                vUse.btn.interactable = model.canUse?.Invoke() ?? true;    
            }
            
            // The use button is shown only when it is both pressable and CanUse holds. A disabled
            // use button is therefore hidden rather than greyed out.
            var useBtnInteractable = vUse.btn.interactable && model.CanUse;
            if(limitText != null)
            {
                // The limit text appears only when the use button is hidden and a limit string
                // exists; the model's limitText takes precedence over the prop's limit
                // description.
                var limitStr = model.limitText ?? model.prop?.limit?.Description;
                limitText.Show(!useBtnInteractable && !String.IsNullOrEmpty(limitStr));
                limitText.txtInfo.text = limitStr;
            }
            // The selected reward option, or null when nothing is selected, is passed to onUse.
            vUse.Show(useBtnInteractable)
                .SetSingleListener(() =>
                {
                    model.onUse(model.Prop, selectableRewardListModel?.selectedOption);   
                    if (model.autoCloseAfterClickUse)
                        Close(() => { model.onShowStateClose?.Invoke(false); });
                });
            // The use hint applies only in Package mode. It is hidden whenever reward options are
            // offered, because the selection tip takes its place.
            if (goUseTips != null && model.propEffectMode == PropEffectMode.Package)
            {
                var showTip = !hadMultiSelect;
                goUseTips.gameObject.SetActive(useBtnInteractable && showTip);
            }
            // Pressability comes from the model's canRecycle check, and visibility from
            // CanRecycle. Recycling does not close the panel.
            vRecycle.btn.interactable = model.canRecycle?.Invoke() ?? true;
            vRecycle.Show(model.CanRecycle)
                .SetSingleListener(() =>
                {
                    model.onRecycle(model.Prop);
                });
            // vTransferAnimation may be left unassigned, so it is only driven when present.
            var canAcceptTransfer =  model.canTransfer?.Invoke() ?? true;
            // canTransfer sets the button's pressability and also starts or stops its attention
            // animation.
            vTransfer.btn.interactable = canAcceptTransfer;
            if (vTransferAnimation != null)
            {
                if (canAcceptTransfer)
                {
                    vTransferAnimation.Play("winwinbutton");
                }
                else
                {
                    vTransferAnimation.Stop();
                }
            }
            // Transfer, cancel transfer, accept transfer and red packet all close the panel after
            // their callback, whatever the auto-close flags say.
            vTransfer.Show(model.CanTransfer)
                .SetSingleListener(() =>
                {
                    model.onTransfer(model.Prop);
                    Close(() => { model.onShowStateClose?.Invoke(false); });
                });
            vCancelTransfer.Show(model.CanCancelTransfer)
                .SetSingleListener(() =>
                {
                    model.onCancelTransfer(model.Prop);
                    Close(() => { model.onShowStateClose?.Invoke(false); });
                });
            if (vAcceptTransfer != null)
            {
                vAcceptTransfer.Show(model.CanAcceptTransfer)
                    .SetSingleListener(() =>
                    {
                        model.onAcceptTransfer(model.Prop);
                        Close(() => { model.onShowStateClose?.Invoke(false); });
                    });
            }
            
            // The sender text is written only when accepting is possible. Otherwise the label
            // keeps whatever text it already had.
            if(vAcceptTransferTip != null)
                if (model.CanAcceptTransfer)
                    vAcceptTransferTip.text = "来自：" + model.ownerName;
            vReceiveRedPacket.Show(model.CanReceiveRedPacket)
                .SetSingleListener(() =>
                {
                    model.onReceiveRedPacket(model.Prop);
                    Close(() => { model.onShowStateClose?.Invoke(false); });
                });
        }

        /// <summary>
        /// Shared by ShowUI and UpdatedUi. It reads the stored model field, not a parameter, so it
        /// always shows the latest model.
        /// </summary>
        private void ShowSeedValidPeriod()
        {
            if (vSeedValidFrom != null)
            {
                vSeedValidFrom.Show(model.SeedValidFrom);
            }

            if (vSeedValidTo != null)
            {
                vSeedValidTo.Show(model.SeedValidTo);
            }
        }

        /// <summary>
        /// Keys are the fixed buttons and values are the hyperlink types that restyle them; filled
        /// once in Awake.
        /// </summary>
        private Dictionary<FlagView, Type> _propBtnTypes;
        /// <summary>
        /// Holds each fixed button's original look while a server interaction overrides it, so the
        /// next item can restore it.
        /// </summary>
        private Dictionary<FlagView, BtnInfo> _propBtnDefaultInteractions;
        /// <summary>
        /// Holds the custom button instances from the previous SetPropInteractions call; they are
        /// destroyed before new ones are built.
        /// </summary>
        private List<GameObject> _propCustomizeInteractions;

        /// <summary>
        /// A snapshot of a fixed button's title, gradient colours, colour block and description
        /// text.
        /// </summary>
        private class BtnInfo
        {
            public string title;
            public Color titleColorBottom;
            public Color titleColorTop;
            public ColorBlock btnColorBlock;
            public string description;
        }

        /// <summary>
        /// Not applied to seeds, whose buttons come from ShowBuyView. For each fixed button that is
        /// active, a matching server interaction restyles it, and the original look is restored
        /// when no interaction matches. Custom buttons are then rebuilt.
        /// </summary>
        void SetPropInteractions(Model model)
        {
            if (_propBtnTypes == null || model.Prop is PropertySeed)
                return;
            Color bottomColor = default, topColor = default;
            foreach (var keyValue in _propBtnTypes)
            {
                // Buttons that are inactive at this moment are skipped, so their override state is
                // left until a later call finds them active.
                if (keyValue.Key.gameObject.activeSelf)
                {
                    var interaction = model.PropInteraction(keyValue.Value);
                    var vpTextGradient = keyValue.Key.txtInfo.GetComponent<TextVerticalGradientColor>();
                    var descriptionTip = keyValue.Key.GetComponent<HoverTip>();
                    if (interaction == null)
                    {
                        // The saved look is restored only once and then removed, so a button never
                        // overridden is left untouched.
                        if (_propBtnDefaultInteractions.ContainsKey(keyValue.Key))
                        {
                            var info = _propBtnDefaultInteractions[keyValue.Key];
                            keyValue.Key.Show(info.title, false);
                            vpTextGradient.colorBottom = info.titleColorBottom;
                            vpTextGradient.colorTop = info.titleColorTop;
                            keyValue.Key.btn.colors = info.btnColorBlock;
                            if (info.description != null)
                            {
                                if (keyValue.Value == typeof(PropUseHyperlink))
                                {
                                    if (goUseTips != null)
                                    {
                                        goUseTips.Show(info.description, false);
                                    }
                                }
                                else if (keyValue.Value == typeof(PropCancelTransferHyperlink))
                                {
                                    cancelTransferTip.text = info.description;
                                }
                                else if (descriptionTip != null)
                                {
                                    descriptionTip.tipText = info.description;
                                }
                            }
                            
                            // Dropping the entry means the next override will take a fresh
                            // snapshot of the restored look.
                            _propBtnDefaultInteractions.Remove(keyValue.Key);
                        }
                    }
                    else
                    {
                        // A snapshot is taken only on the first override. Repeated overrides must
                        // not capture an already overridden look as the default.
                        if (!_propBtnDefaultInteractions.ContainsKey(keyValue.Key))
                        {
                            string desc = null;
                            // Descriptions live in different places per button: the use hint for
                            // use, the cancel-transfer label for cancel transfer, and the button's
                            // HoverTip for the rest.
                            if (keyValue.Value == typeof(PropUseHyperlink))
                            {
                                if (goUseTips != null)
                                {
                                    desc = goUseTips.txtInfo.text;
                                }
                            }
                            else if (keyValue.Value == typeof(PropCancelTransferHyperlink))
                            {
                                desc = cancelTransferTip.text;
                            }
                            else if (descriptionTip != null)
                            {
                                desc = descriptionTip.tipText;
                            }
                            _propBtnDefaultInteractions[keyValue.Key] = new BtnInfo()
                            {
                                title = keyValue.Key.txtInfo.text,
                                titleColorBottom = vpTextGradient.colorBottom,
                                titleColorTop = vpTextGradient.colorTop,
                                btnColorBlock = keyValue.Key.btn.colors,
                                description = desc
                            };
                        }
                        // Each part of the override is applied only when the interaction defines
                        // it, so unset fields keep the button's current value.
                        if (interaction.title != null)
                        {
                            keyValue.Key.Show(interaction.title ?? "", false);
                        }
                        if (keyValue.Key.txtInfo != null)
                        {
                            // Hex colour strings are converted one by one, so an interaction can
                            // change just the bottom or just the top of the title gradient.
                            if (interaction.titleColorBottom != null || interaction.titleColorTop != null)
                            {
                                if (interaction.titleColorBottom != null)
                                {
                                    ColorString.Hex2Color(interaction.titleColorBottom, out bottomColor);
                                    vpTextGradient.colorBottom = bottomColor;
                                }

                                if (interaction.titleColorTop != null)
                                {
                                    ColorString.Hex2Color(interaction.titleColorTop, out topColor);
                                    vpTextGradient.colorTop = topColor;
                                }
                            }
                        }
                        // BtnView.ChangeColorBlock merges the interaction's colours into the
                        // button's current colour block.
                        keyValue.Key.btn.colors = BtnView.ChangeColorBlock(keyValue.Key.btn.colors, interaction);
                        if (interaction.description != null)
                        {
                            if (keyValue.Value == typeof(PropUseHyperlink))
                            {
                                if (goUseTips != null)
                                {
                                    goUseTips.Show(interaction.description, false);
                                }
                            }
                            else if (keyValue.Value == typeof(PropCancelTransferHyperlink))
                            {
                                cancelTransferTip.text = interaction.description;
                            }
                            else if (descriptionTip != null)
                            {
                                descriptionTip.tipText =interaction.description;
                            }
                            
                        }
                    }
                }
            }

            // The custom buttons need both a parent and a prefab; without either, only the fixed
            // buttons are configured.
            if (customizeBtnsRoot == null || btnPrefab == null)
                return;
            
            foreach (var i in _propCustomizeInteractions)
            {
                Destroy(i);
            }
            _propCustomizeInteractions.Clear();
            // Interactions already handled by fixed buttons are excluded by passing their
            // hyperlink types.
            var interactions = model.PropCustomizeInteractions(_propBtnTypes.Values.ToArray());
            if (interactions == null)
                return;
            foreach (var interaction in interactions)
            {
                // QR-code URL links fill the QR area instead of producing a button. When several
                // such links exist, the last one shown remains.
                if (TryCreateQRCode(interaction.onClick, interaction.description))
                {
                    continue;
                }
                var instance = Instantiate(btnPrefab, customizeBtnsRoot);
                // A button whose interaction has no onClick is shown but cannot be pressed.
                instance.SetInteractable(interaction.onClick?.GetType() != null);
                instance.Show(new BtnView.Model(){interaction = interaction, OnClick = () =>
                {
                    if (interaction.onClick?.GetType() != null)
                    {
                        // The click publishes an action-click topic with the prop id and button
                        // title, then opens the hyperlink.
                        App.Topics.Publish(ExtendGlobalDataCenter.BuildActionClickTopic(App.database,
                            ActionTopic.ClickId.ClickCustomizePropButton, model.Prop?.propId, null, interaction.title));
                        App.openerHub.OpenAsync(interaction.onClick);
                        // Custom prop buttons use autoCloseAfterClickBuy, not
                        // autoCloseAfterClickUse, to decide whether to close.
                        if (model.autoCloseAfterClickBuy)
                            Close(() => { model.onShowStateClose?.Invoke(false); });
                    }
                }});
                _propCustomizeInteractions.Add(instance.gameObject);
            }
        }

        /// <summary>
        /// Succeeds only when the QR view is assigned and the link is a UrlHyperlink with the
        /// QRCode show type. It then fills the code, its description and the root, and returns true
        /// so that the caller skips making a button.
        /// </summary>
        private bool TryCreateQRCode(IHyperlink hyperlink, string description = null)
        {
            if (vQRCode == null || 
                !(hyperlink is UrlHyperlink urlInteraction) ||
                urlInteraction.showType != HyperlinkShowType.QRCode)
            {
                return false;
            }
            
            vQRCode.Show(ReplaceUrl(urlInteraction.url));
            if(QRCodeDescription != null)
                QRCodeDescription.Show(description);
            if (QRCodeRoot != null) QRCodeRoot.SetActive(true);

            return true;
        }

        /// <summary>
        /// Substitutes the current username into every {username} placeholder in the URL. A null
        /// URL stays null.
        /// </summary>
        private string ReplaceUrl(string original)
        {
            return original?.Replace("{username}", App.database.CurrentUsername);
        }

        /// <summary>
        /// The sequence runs its callback at once and then once per second. Starting from 5, it
        /// shows 5, 4, 3, 2 and 1 on successive ticks, and it closes on the sixth tick when the
        /// count reaches 0.
        /// </summary>
        void ShowAutoCloseTip(Action onClose, Func<bool> isPauseCountdown)
        {
            vAutoCloseTip.Show(autoCloseCountdownTime > 0);
            if (autoCloseCountdownTime > 0)
            {
                var duration = (float)autoCloseCountdownTime;
                // Killing the previous countdown first means each call restarts the countdown from
                // the full time, for example after a reward option is picked.
                DOTween.Kill(vAutoCloseTip, false);
                DOTween.Sequence().SetId(vAutoCloseTip).AppendCallback(() =>
                {
                    // The close happens from inside the sequence. Close kills this sequence by its
                    // id, so the loop ends.
                    if (duration > 0)
                    {
                        vAutoCloseTip.Show(string.Format(autoCloseTipFormat, $"{duration}秒"), false);
                    }
                    else
                    {
                        Close(onClose);
                    }

                    // The decrement is skipped while paused, so the same number keeps showing
                    // until isPauseCountdown returns false.
                    if (isPauseCountdown == null || !isPauseCountdown())
                    {
                        duration -= 1f;
                    }
                }).AppendInterval(1f).SetLoops(-1);
            }

        }

        /// <summary>
        /// Wraps each reward with weight 1 and builds one fixed and one selectable list model from
        /// the same items, both reporting clicks to OnClickReward. A null array gives empty lists.
        /// </summary>
        void UpdateRewards(PropertyReward[] rewards)
        {
            List<RewardItem> itemList = new List<RewardItem>();
            if (rewards != null)
            {
                itemList.AddRange(rewards.Select((PropertyReward reward) => new RewardItem() { reward = reward, weight = 1 }));
            }
            rewardListModel = new PropRewardListModel()
            {
                isShow = true, 
                datas = itemList.ToArray(),
                isSelectable = false, 
                clickItemCall = OnClickReward
            };
            selectableRewardListModel = new PropRewardListModel()
            {
                isShow = true, 
                isSelectable = true, 
                datas = itemList.ToArray(),
                clickItemCall = OnClickReward
            };

            if (rewardList != null)
            {
                rewardList.UpdateModel(rewardListModel);
            }

            if (selectableRewardList != null)
            {
                selectableRewardList.UpdateModel(selectableRewardListModel);
            }

            // The selection tip follows the selectable list, and the fixed-reward tip appears only
            // when both lists have entries.
            if (rewardSelectTip != null)
            {
                rewardSelectTip.SetActive(selectableRewardListModel.datas.SafeLength() > 0);
            }
            if (fixedRewardTip != null)
            {
                fixedRewardTip.SetActive(selectableRewardListModel.datas.SafeLength() > 0 && rewardListModel.datas.SafeLength() > 0);
            }
            if (rewardPreviewTip != null)
            {
                rewardPreviewTip.SetActive(IsContainsPreviewableReward());
            }

            // The preview hint depends on the first reward: an audio-right reward with a region id
            // gets a different message from one without a region, and every other type gets the
            // generic preview text.
            if (rewardPreviewTipText != null){
                var type = PreviewRewardType();
                var regionId = PreviewReginId();
                if (type == StoredItemType.audioRight)
                {
                    rewardPreviewTipText.txtInfo.text = regionId == null ? "点击奖励可试听" : "方言暂不支持试听";
                }
                else
                {
                    rewardPreviewTipText.txtInfo.text = "点击奖励可预览";
                }
            }
        }
        
        /// <summary>
        /// The fixed list is checked first. The selectable list is consulted only when the fixed
        /// list is empty, and then only the first reward of each option.
        /// </summary>
        private bool IsContainsPreviewableReward()
        {
            // 固定
            if (rewardListModel.datas.SafeLength() > 0)
            {
                if (rewardListModel.datas.FirstOrDefault((x) => ((RewardItem)x).reward.IsPreviewable()) != null)
                {
                    return true;
                }
            } 
            // 可选
            else if (selectableRewardListModel.datas.SafeLength() > 0)
            {
                if (selectableRewardListModel.datas.FirstOrDefault((x) => ((SelectableRewardItem)x).option.rewards[0].IsPreviewable()) != null)
                {
                    return true;
                }
            }
            return false;
        }

        
        /// <summary>
        /// Returns the stored-item type of the first reward, or StoredItemType.Null when neither
        /// list has entries.
        /// </summary>
        private StoredItemType PreviewRewardType()
        {
            if (rewardListModel.datas.SafeLength() > 0)
            {
                if (rewardListModel.datas.FirstOrDefault() is RewardItem rewardItem)
                {
                    return rewardItem.reward.GetStoredItemType();
                }
            } 
            else if (selectableRewardListModel.datas.SafeLength() > 0)
            {
                if (selectableRewardListModel.datas.FirstOrDefault() is RewardItem rewardItem)
                {
                    return rewardItem.reward.GetStoredItemType();
                }
            }
            return StoredItemType.Null;
        }

        /// <summary>
        /// Reads the region id from the first item seed of the first reward when that seed is an
        /// audio-right seed; otherwise null.
        /// </summary>
        private string PreviewReginId()
        {
            if (rewardListModel.datas.SafeLength() > 0)
            {
                if (rewardListModel.datas.FirstOrDefault() is RewardItem rewardItem)
                {
                    var hub = (StoredItemSeedHub)rewardItem.reward;
                    var itemSeed = hub?.itemSeeds?.FirstOrDefault();
                    if (itemSeed is UserAudioRightItemSeed audioRightItemSeed)
                        return audioRightItemSeed.RegionId;
                }
            } 
            else if (selectableRewardListModel.datas.SafeLength() > 0)
            {
                if (selectableRewardListModel.datas.FirstOrDefault() is RewardItem rewardItem)
                {
                    var hub = (StoredItemSeedHub)rewardItem.reward;
                    var itemSeed = hub?.itemSeeds?.FirstOrDefault();
                    if (itemSeed is UserAudioRightItemSeed audioRightItemSeed)
                        return audioRightItemSeed.RegionId;
                }
            }
            return null;
        }

        /// <summary>
        /// A selectable item records its option for the use button and the onUse call, refreshes
        /// the buttons, and restarts the countdown. A plain item only forwards its single reward
        /// for preview.
        /// </summary>
        void OnClickReward(IPropViewItem item)
        {
            //判断点击的是选择第几都绅士物品
            if (item is SelectableRewardItem)
            {
                selectableRewardListModel.selectedOption = ((SelectableRewardItem) item).option;
                // An immediate refresh lets the use button turn pressable right away instead of
                // waiting for the next loop tick.
                UpdatedUi(model);
                ShowAutoCloseTip(() => { model.onShowStateClose?.Invoke(false); }, model.isPauseCountdown);
                var selectRewards = selectableRewardListModel.selectedOption.rewards;
                model.onClickReward?.Invoke(selectRewards);
                
            }else if (item is RewardItem rewardItem)
            {
                model.onClickReward?.Invoke(new PropertyReward[] {rewardItem.reward});
            }
        }
        
        /// <summary>
        /// Redraws both reward lists from their current models without rebuilding them, so a
        /// selected option is kept.
        /// </summary>
        public void RefreshRewardList()
        {
            if(rewardList != null)
            {
                rewardList.Refresh();
            }
            if(selectableRewardList != null)
            {
                selectableRewardList.Refresh();
            }
        }
    }
}
