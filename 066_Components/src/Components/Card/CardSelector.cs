/*
 * Lets the player pick cards in one card area and submit or pass. CardSelectModel carries the
 * area, the mode and the callbacks, wrapped so they act on ICardObject. CardSelector stores each
 * incoming model in UpdateModel and then runs UpdateByModel. UpdateByModel applies the advisor's
 * adds and removes, validates the selection, sets up the confirm and pass buttons, re-sorts the
 * area and positions the confirm button. World clicks arrive through the "Cards" input layer and
 * drag callbacks, and every hit card goes through OnCardClick. Confirm and pass hand the selected
 * cards, or an empty array, to the model's cardSelector and show a spinning busy indicator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ChinesePokerAI;
using Components.Attributes;
using Components.Cam;
using Components.Topic.Game;
using DG.Tweening;
using Nornerio.Bamboo.PubSub;
using PokerGames.BT.Script;
using PokerGames.Common.GameAssistant;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using ViewComponents.Runtime.Script.Ext;
using Action = System.Action;
using Assert = UnityEngine.Assertions.Assert;
using Object = UnityEngine.Object;

namespace Components.Card
{
    using CheckFunc = Func<TCardNo[], bool>;
    using CardSelectAction = Action<TCardNo[]>;
    using ObjCheckFunc = Func<object[], bool>;
    using ObjCardSelectAction = Action<object[]>;

    /// <summary>
    /// Selection settings for one card area, sent as a game message. Delegate setters convert
    /// between ICardObject and either card numbers (via Value) or card contexts.
    /// </summary>
    [GameBase.EventQueueMessage("", "game", Channel = "game")]
    public struct CardSelectModel
    {
        public CardAreaType cardArea;
        public int cardAreaIndex;

        public CardAction action;

        // 点击选中方式
        public bool clickMode;
        /// <summary>
        /// Called with the card's number in click mode, in place of the advisor and validator flow.
        /// </summary>
        public Action<TCardNo> clicker;
        

        public bool canSelect;
        public bool canPass;

        /// <summary>
        /// Assigned only through the advisor, advisorOfCancel and newAdvisor setters. In the
        /// number-based wrappers a null clicked card becomes number 0.
        /// </summary>
        Func<ICardObject[], ICardObject, AdvisorResult> Advisor;
        Func<ICardObject[], ICardObject, AdvisorResult> AdvisorOfCancel;

        public Advisor advisor
        {
            set {
                Advisor = (cards, card) =>
                    value(Array.ConvertAll(cards, x => (TCardNo) x.Value), (TCardNo) (card?.Value ?? 0));
            }
        }

        public Advisor advisorOfCancel
        {
            set {
                AdvisorOfCancel = (cards, card) =>
                    value(Array.ConvertAll(cards, x => (TCardNo) x.Value), (TCardNo) (card?.Value ?? 0));
            }
        }

        public NewAdvisor newAdvisor
        {
            set {
                // Context-based advisors are used for both selecting and cancelling.
                Advisor = (cards, card) => value(Array.ConvertAll(cards, x => x.CardContext), card);
                AdvisorOfCancel = Advisor;
            }
        }

        public Func<ICardObject[], ICardObject, AdvisorResult> GetAdvisor(bool isSelectAction)
        {
            // The cancel advisor serves a click that just deselected a card; every other case uses
            // the select advisor.
            return !isSelectAction ? AdvisorOfCancel : Advisor;
        }

        public CheckFunc validator
        {
            set { Validator = cards => value(Array.ConvertAll(cards, c => (TCardNo) c.Value)); }
        }

        public ObjCheckFunc newValidator
        {
            set { Validator = cards => value(Array.ConvertAll(cards, c => c.CardContext)); }
        }

        /// <summary>
        /// Receives the currently selected cards; UpdateByModel treats a missing validator as
        /// valid.
        /// </summary>
        public Func<ICardObject[], bool> Validator { readonly get; private set; }

        public CardSelectAction selector
        {
            set { cardSelector = cards => { value(Array.ConvertAll(cards, c => (TCardNo) c.Value)); }; }
        }

        public ObjCardSelectAction cardObjSelector
        {
            set { cardSelector = cards => { value(Array.ConvertAll(cards, c => c.CardContext)); }; }
        }

        /// <summary>
        /// Confirm passes the selected cards to it, and pass passes an empty array.
        /// </summary>
        public Action<ICardObject[]> cardSelector { readonly get; private set; }

        public bool banInteract;
        
        /// <summary>
        /// When set, UpdateModel copies only banInteract and keeps the rest of the stored model.
        /// </summary>
        public bool onlyRefreshBanInteract;

        public CardSelectModel(
            CardAreaType cardArea,
            int cardAreaIndex,
            Action<TCardNo> clicker)
        {
            // Clears every field first, so all fields not set below start at their defaults.
            this = default;
            this.cardArea = cardArea;
            this.cardAreaIndex = cardAreaIndex;
            this.clicker = clicker;
            clickMode = true;
        }

        /// <summary>
        /// Advisor-and-confirm mode: clicks toggle cards and the advisor and validator run after
        /// each change.
        /// </summary>
        public CardSelectModel(
            CardAreaType cardArea,
            int cardAreaIndex,
            bool canSelect,
            bool canPass,
            Advisor advisor,
            Advisor advisorOfCancel,
            CheckFunc validator,
            CardSelectAction selector)
        {
            this = default;
            this.cardArea = cardArea;
            this.cardAreaIndex = cardAreaIndex;
            this.canSelect = canSelect;
            this.canPass = canPass;
            this.advisor = advisor;
            this.advisorOfCancel = advisorOfCancel;
            this.validator = validator;
            this.selector = selector;
            clickMode = false;
        }

        // for extentioncs
        public PokerGames.Common.GameAssistant.ICardAssistant cardAssistant;
    }

    /// <summary>
    /// Stores the latest model and applies it to one CardArea. It also turns raw clicks, hovers and
    /// drags into selection changes and layout switches.
    /// </summary>
    public class CardSelector : ModelingViewInTime<CardSelectModel>, WorldInput.IClickListener
    {
        /// <summary>
        /// Until the first model arrives: hand area, index 0, not click mode, and no callbacks, so
        /// confirm and pass are hidden.
        /// </summary>
        CardSelectModel model = new CardSelectModel {cardArea = CardAreaType.Hand};

        #region Confirm

        [AllowNone, SerializeField] private Button btnConfirm;
        [AllowNone, SerializeField] private GameObject goConfirmDoing;
        [AllowNone, SerializeField] private Text txtConfirm;
        [AllowNone, SerializeField] private Button btnPass;
        [AllowNone, SerializeField] private GameObject goPassDoing;
        [SerializeField] private CardArea cardArea;

        // 一般情况下开局右边的切换按钮有强射线/选牌射线，会抢点击
        //1 点击事件只需要枚举所有的点中物，判断是否需要切换layout
        [AllowNone, SerializeField] Updater.LayoutSwitcher baseAreaSwitcher;
        [SerializeField] Updater.LayoutSwitcher[] areaSwitchers;

        [SerializeField] private bool autoMoveBtnConfirm;
        [SerializeField] private bool unselectByEmptyAreaClick;
        TCardNo[] CardsToNos(ICardObject[] cards) => Array.ConvertAll(cards, (c) => (TCardNo) c.Value);


        Vector2? _anchPosBtnConfirm;

        /// <summary>
        /// Anchored position of the confirm button as first read. MoveBtn uses it whenever
        /// auto-moving is off or nothing is selected.
        /// </summary>
        Vector2 anchPosBtnConfirm
        {
            get {
                if (_anchPosBtnConfirm == null)
                    _anchPosBtnConfirm = ((RectTransform) btnConfirm.transform).anchoredPosition;

                return _anchPosBtnConfirm.Value;
            }
        }

        /// <summary>
        /// Re-read in every OnEnable. Used when auto-moving is on but the camera is not the room
        /// main camera.
        /// </summary>
        Vector2 btnConfirmDefaultPos;

        IDisposable cardHoverDisposable;

        protected override void UpdateModel(CardSelectModel model, ref float timeTaken)
        {
            // Models that arrive while the object is inactive are dropped, not kept for later.
            if (!gameObject.activeInHierarchy)
            {
                return;
            }
            if (model.onlyRefreshBanInteract)
            {
                this.model.banInteract = model.banInteract;
            }
            else
            {
                this.model = model;
            }

            if (model.action == CardAction.PutBase && SDH.SDHAudioSourceMgr.Instance != null)
            { 
                SDH.SDHAudioSourceMgr.Instance.PlayPickingBaseCards(); 
            }

            // The assistant sees the area's cards before the selection is re-evaluated.
            model.cardAssistant?.Handle(cardArea.Cards);
            // 只会更新可选牌
            UpdateByModel(cardArea, null, true);
        }

        public void OnConfirmClick()
        {
            model.cardSelector?.Invoke(cardArea.selectingCards);
            SetDoing(goConfirmDoing, true);
        }

        public void OnPassClick()
        {
            model.cardSelector?.Invoke(Array.Empty<ICardObject>());
            SetDoing(goPassDoing, true);
        }
        

        /// <summary>
        /// Kills earlier tweens on the indicator and hides it. If active is true, it shows the
        /// indicator after delayDoing and spins it 180 degrees per second in an endless loop. The
        /// sequence ends 7 s after the indicator is shown, and its onKill hides it again, so an
        /// unanswered click clears itself.
        /// </summary>
        void SetDoing(GameObject doing, bool active)
        {
            if (doing == null) return;

            DOTween.Kill(doing, false);
            DOTween.Kill(doing.transform, false);
            doing.SetActive(false);
            if (active)
            {
                DOTween.Sequence()
                    .AppendInterval(delayDoing)
                    .AppendCallback(() => doing.SetActive(true))
                    .AppendInterval(7).SetId(doing)
                    .onKill = () => doing.SetActive(false);
                doing.transform.DOLocalRotate(new Vector3(0, 0, 180), 1, RotateMode.Fast)
                    .From(new Vector3(0, 0, 0))
                    .SetLoops(-1, LoopType.Incremental).SetId(doing.transform);
            }
        }

        [SerializeField] float delayDoing = .5f;

        #endregion

        [AllowNone, SerializeField] Canvas uiCanvas;
        [SerializeField] Vector2 offsetIfAuto;

        #region Card

        bool isCardValid(ICardObject card)
        {
            // A card counts only if it sits in the model's area type and index and reports itself
            // interactable.
            var cardArea = card.cardArea;
            return cardArea.areaType == model.cardArea && cardArea.areaIndex == model.cardAreaIndex &&
                   card.IsInteractable;
        }

        /// <summary>
        /// For each id, flips one card that is still in the opposite state. A TCardNo id matches on
        /// Value; any other id goes through ExtendPokerCard.HasId. Deselecting searches from the
        /// end of the list. A flipped card no longer matches, so duplicate ids hit different cards:
        /// needAdd [5, 5] selects two unselected cards of value 5. Returns true if any card
        /// flipped.
        /// </summary>
        bool ChangeCard<T>(IList<T> target, bool toSelected)
        {
            var changed = false;
            if (target != null && target.Count > 0)
            {
                var changedNumber = 0;
                for (var j = 0; j < target.Count; j++)
                {
                    var selected = !toSelected;
                    var cardId = target[j];

                    var card = this.FindCard(cardArea, selected, (c) => c.isSelected == selected &&
                                                                        (cardId is TCardNo no ? c.Value == (int) no : ExtendPokerCard.HasId(c, cardId)));
                    if (card != null)
                    {
                        card.isSelected = toSelected;
                        changedNumber++;
                    }
                }

                if (changedNumber > 0)
                {
                    changed = true;
                }
            }

            return changed;
        }

        static object[] GetContexts(ICardObject[] cards) => Array.ConvertAll(cards, c => c.CardContext);

        /// <summary>
        /// 会更新可选牌
        /// </summary>
        /// <param name="cardArea"></param>
        /// <param name="card"></param>
        /// <param name="needChange"></param>
        private void UpdateByModel(CardArea cardArea, ICardObject card = null, bool needChange = false)
        {
            var modelChanged = false;

            var selectingCards = cardArea.selectingCards;
            // OnCardClick toggles before calling, so isSelected here tells whether the click
            // selected or deselected. A null card counts as selecting.
            var isSelectAction = card == null || card.isSelected;
            Func<ICardObject[], ICardObject, AdvisorResult> advisor = model.GetAdvisor(isSelectAction);
            if (advisor != null)
            {
                var result = advisor(selectingCards, card);
                modelChanged |= ChangeCard(result.needAddObj, true);
                modelChanged |= ChangeCard(result.needRemoveObj, false);
                modelChanged |= ChangeCard(result.needAdd, true);
                modelChanged |= ChangeCard(result.needRemove, false);

                if (modelChanged)
                {
                    // Re-read so the validator, button text and MoveBtn see the advisor's changes.
                    selectingCards = this.cardArea.selectingCards;
                }
            }

            // Without a validator the selection is always treated as valid.
            bool validart = model.Validator?.Invoke(selectingCards) ?? true;
            var text = string.Empty;
            switch (model.action)
            {
                case CardAction.PutBase:
                    // When the selection is invalid the button shows the count against eight, e.g.
                    // 5 selected gives "5/8".
                    text = validart ? "扣底" : $"{selectingCards.Length}/8";
                    break;

                case CardAction.Out:
                    text = "出牌";
                    break;
            }

            if (txtConfirm != null) txtConfirm.text = text;

            if (btnConfirm != null)
            {
                // Confirm is disabled while invalid and hidden when selecting is not allowed. Both
                // cases also cancel the busy indicator.
                btnConfirm.interactable = validart;
                btnConfirm.gameObject.SetActive(model.canSelect);
                if (!model.canSelect || !validart)
                {
                    //确认中状态
                    SetDoing(goConfirmDoing, false);
                }
            }

            if (btnPass != null)
            {
                btnPass.gameObject.SetActive(model.canPass);
                if (!model.canPass)
                {
                    //要不起状态
                    SetDoing(goPassDoing, false);
                }
            }

            // Refreshes the card display only when the advisor changed something or the caller
            // asked. It uses the selection updater if one is assigned, and re-sorts the area
            // otherwise.
            if (modelChanged | needChange)
            {
                if (cardSelectionUpdater != null)
                {
                    cardSelectionUpdater.UpdateSelection(cardArea.Cards);
                }
                else
                {
                    cardArea.ReSort(true);
                }
            }

            // Auto-positioning applies only while at least one card is selected.
            MoveBtn(selectingCards.Length != 0, cardArea.Cards);
        }

        [AllowNone, SerializeField] private WorldInput.DragLineHitListener dragLineHitListener;
        [AllowNone, SerializeField] private CardSelectionUpdater cardSelectionUpdater;

        /// <summary>
        /// Last card a drag acted on, so staying over one card does not toggle it every frame.
        /// </summary>
        ICardObject draggingCard;
        /// <summary>
        /// Cards hit when the drag starts. They can include null when the hit object has no
        /// ICardObject; those are skipped later.
        /// </summary>
        HashSet<ICardObject> preDraggingCards = new HashSet<ICardObject>();

        private void OnEnable()
        {
            // Clicks come through the "Cards" world-input layer, and hover switching is subscribed
            // only on PC or in the editor.
            App.WorldInputManager.RegisterLayer("Cards", this);

            if (FeatureConfig.IsPC || FeatureConfig.IsInEditor)
            {
                cardHoverDisposable = App.Topics.Subscribe<ZipaiHoverTopic>(OnCardHover);
            }

            if (btnConfirm != null)
            {
                btnConfirmDefaultPos = (btnConfirm.transform as RectTransform).anchoredPosition;
            }

            if (dragLineHitListener)
            {
                dragLineHitListener.OnPreStart = PreSelectOnPreDrag;
                dragLineHitListener.OnDraging = SelectOnDraging;
                dragLineHitListener.OnStop = StopDrag;
            }

            // Handlers are attached in code only when HasPersistentListener reports them absent,
            // which avoids a second call per click.
            if (btnConfirm != null && !btnConfirm.onClick.HasPersistentListener(OnConfirmClick))
            {
                btnConfirm.onClick.SetListener(OnConfirmClick);
            }

            if (btnPass != null && !btnPass.onClick.HasPersistentListener(OnPassClick))
            {
                btnPass.onClick.SetListener(OnPassClick);
            }
        }

        private void OnDisable()
        {
            App.WorldInputManager.UnregisterLayer("Cards", this);
            cardHoverDisposable?.Dispose();
        }


        bool WorldInput.IClickListener.OnClick(bool hitted, RaycastHit hit, bool isOverUI)
        {
            // Clicks over UI, or while interaction is banned, are ignored. Otherwise the result is
            // true only when a card was hit, though empty clicks still reach OnCardClick.
            if (isOverUI || this.model.banInteract) return false;
            ICardObject card = null;
            if (hitted)
            {
                card = hit.collider.transform.GetComponentInParent<ICardObject>();
            }

            OnCardClick(card);
            return card != null;
        }

        private void OnCardClick(ICardObject card)
        {
            if (card == null)
            {
                // 点击空白如有需要取消选中
                if (unselectByEmptyAreaClick)
                {
                    UnselectAll(cardArea);
                }

                return;
            }

            // Layout switching runs before the validity check, so clicking a card in another area
            // can switch layouts without selecting it. The base switcher is checked on its own,
            // and at most one of areaSwitchers switches.
            if (baseAreaSwitcher != null && baseAreaSwitcher.CanSwitch(card.cardArea))
            {
                baseAreaSwitcher.Switch(false, false);
            }

            foreach (var switcher in areaSwitchers)
            {
                if (switcher != null && switcher.CanSwitch(card.cardArea))
                {
                    switcher.Switch(false, false);
                    break;
                }
            }

            if (!isCardValid(card))
            {
                return;
            }

            if (model.clickMode)
            {
                // In click mode the card is only marked selected and reported; the advisor,
                // validator and buttons are not updated.
                if (model.clicker != null)
                {
                    card.isSelected = true;
                    model.clicker((TCardNo) card.Value);
                }
            }
            else
            {
                // Toggles the card, then lets the advisor and validator react to the new
                // selection.
                card.isSelected = !card.isSelected;
                UpdateByModel(card.cardArea, card, true);
            }
        }

        public void OnCardHover(ZipaiHoverTopic cardTopic)
        {
            ICardObject card = cardTopic.card;
            if (card == null) return;
            // Moving between cards of the same area does nothing, so switching happens only when
            // the pointer enters a new area.
            if (cardTopic.lastHoverCard != null && cardTopic.lastHoverCard.cardArea == card.cardArea) return;

            if (baseAreaSwitcher != null && baseAreaSwitcher.CanSwitch(card.cardArea))
            {
                baseAreaSwitcher.HoverSwitch(false, false);
            }

            foreach (var switcher in areaSwitchers)
            {
                if (switcher != null && switcher.CanSwitch(card.cardArea))
                {
                    switcher.HoverSwitch(false, false);
                    break;
                }
            }
        }

        void UnselectAll(CardArea cardArea)
        {
            // Only a hand area is cleared; clicks on empty space leave other areas unchanged.
            if (cardArea.areaType != CardAreaType.Hand)
                return;
            foreach (var card in cardArea.Cards)
            {
                card.isSelected = false;
            }

            UpdateByModel(cardArea, null, true);
        }

        #endregion

        #region 像素滑选牌

        /// <summary>
        /// Returns the world position of the card with the largest local z, with x replaced by the
        /// mean x of the selected cards. Selected cards at x 1, 2 and 3 give x 2. MoveBtn calls it
        /// only after UpdateByModel found a non-empty selection.
        /// </summary>
        Vector3 TopPosition(List<ICardObject> cards)
        {
            var lastCard = cards[0];
            float sumX = 0;
            int selectCount = 0;
            foreach (var card in cards)
            {
                if (lastCard.transform.localPosition.z < card.transform.localPosition.z)
                {
                    lastCard = card;
                }

                if (card.isSelected)
                {
                    sumX += card.transform.position.x;
                    selectCount++;
                }
            }

            return lastCard.transform.position.WithNewX(sumX / selectCount);
        }

        /// <summary>
        /// Places the confirm button above the selected cards when auto-moving is on. It converts
        /// the top position to a viewport point relative to anchorMax, scales by the canvas pixel
        /// size, divides by scaleFactor to get canvas units, and adds offsetIfAuto. For example,
        /// viewport (0.5, 0.3) with anchorMax (0.5, 0.5) gives (0, -0.2). On a 1920x1080 canvas
        /// that is (0, -216), and at scale 2 it becomes (0, -108).
        /// </summary>
        void MoveBtn(bool auto, List<ICardObject> allCards)
        {
            if (btnConfirm == null) return;
            var rt = btnConfirm.transform as RectTransform;
            var newPos = anchPosBtnConfirm;
            if (autoMoveBtnConfirm & auto)
            {
                if (
                    CameraManager.HasInstance &&
                    CameraManager.CurrentInstance.CurrentCameraPreset.type == CameraPresetType.RoomMainCamera)
                {
                    var topPos = TopPosition(allCards);
                    newPos = CameraManager.main.WorldToViewportPoint(topPos).ToVector2() - rt.anchorMax;
                    newPos = newPos.WithMulX(uiCanvas.pixelRect.width).WithMulY(uiCanvas.pixelRect.height);
                    newPos /= uiCanvas.scaleFactor;
                    newPos += offsetIfAuto;
                }
                else
                {
                    newPos = btnConfirmDefaultPos;
                }
            }

            rt.anchoredPosition = newPos;
        }

        private void PreSelectOnPreDrag(RaycastHit hit)
        {
            if (this.model.banInteract) return;
            
            if (!hit.collider) return;
            var card = hit.collider.transform.GetComponentInParent<ICardObject>();
            // Recorded here and clicked on the first drag update.
            preDraggingCards.Add(card);
        }

        /// <summary>
        /// The first card of the area that matches; with reversed the search starts from the end.
        /// </summary>
        private ICardObject FindCard(CardArea cardArea, bool reversed, Predicate<ICardObject> match)
        {
            return reversed ? cardArea.Cards.FindLast(match) : cardArea.Cards.Find(match);
        }

        private void SelectOnDraging(RaycastHit hit)
        {
            if (this.model.banInteract) return;

            if (!hit.collider) return;
            // Each recorded start card gets one click, unless it is already the dragging card.
            foreach (var preCard in preDraggingCards.Where(preCard => preCard != null)
                .Where(preCard => draggingCard != preCard))
            {
                draggingCard = preCard;
                OnCardClick(preCard);
            }

            preDraggingCards.Clear();

            var card = hit.collider.transform.GetComponentInParent<ICardObject>();
            // A card is toggled each time the drag enters it. Going A, then B, then back to A
            // toggles A twice.
            if (card != null && draggingCard != card)
            {
                draggingCard = card;
                OnCardClick(card);
            }
        }

        private void StopDrag()
        {
            // Clears the drag state so the next drag starts fresh.
            draggingCard = null;
            preDraggingCards.Clear();
        }

        #endregion
    }
}
