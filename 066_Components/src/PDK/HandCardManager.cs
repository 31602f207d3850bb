/*
 * Drives the local player's hand: which cards are selected, the play button, and the events that
 * report both. Init subscribes to taps on the cards already in HandCardList and creates the
 * selection list, so it has to run before RequestPlayCards or any tap. RequestPlayCards stores the
 * combinations allowed this turn and preselects a hand. Each tap toggles a card, may extend the
 * selection automatically and rechecks whether the play button is enabled; the button raises
 * OutCardEvent with the selected cards. FindAndRemoveCards later takes played cards out of the
 * hand and recomputes the spacing, and GameOver detaches the taps.
 */
using Components.Card;
using ChinesePokerAI;
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using System.Collections.Generic;

namespace PDK
{
    public class HandCardManager : MonoBehaviour
    {
        /// <summary>
        /// Horizontal card spacing for MinCount cards or fewer; MinMargin is the spacing for a full
        /// hand.
        /// </summary>
        [SerializeField]
        public float MaxMargin = 0.8f;
        [SerializeField]
        public float MinMargin = 0.5f;
        [SerializeField]
        public float MaxScale = 5f;
        [SerializeField]
        public float MinScale = 4.2f;
        /// <summary>
        /// Hand size at or below which the spacing stays at MaxMargin.
        /// </summary>
        [SerializeField]
        public int MinCount = 5;

        #region Event

        [Serializable]
        public class TOutCardEvent : UnityEvent<TCardNo[]> { }
        
        [Serializable]
         public class THandCardsInitializedEvent : UnityEvent<CardListSprite> { }
        
        [Serializable]
        public class TGameOverEvent : UnityEvent<CardListSprite> { }

        [Serializable]
        public class TCanOutCardEvent : UnityEvent<CardListSprite, TCanOutCardEvent.EventData>
        {
            [Serializable]
            public class EventData
            {
                public bool canOut;
                /// <summary>
                /// The same list instance as m_justHitCardsSet, so later clears of that field also
                /// empty this one.
                /// </summary>
                public List<List<TPDKUCardNo>> justHitCards;
                public bool mustOutSpade3;
            }
        }

        public TOutCardEvent OutCardEvent;

        public THandCardsInitializedEvent OnHandCardsInitialized;

        public TGameOverEvent OnGameOver;

        public TCanOutCardEvent OnCanOutCardChanged;

        #endregion
        // End of Event

        // 手牌列表
        public CardListSprite HandCardList;

        // 操作按钮
        public Button SortButton;
        public Button OutCardButton;
        public GameObject UnselectButton;

        // 待出牌列表
        public List<CardSpriteBase> RequestOutCards { get; private set; }

        /// <summary>
        /// Cards preselected for the player this turn, either from the server or from the automatic
        /// choice.
        /// </summary>
        ChinesePokerAI.TCardNo[] m_mustHitCards = null;
        /// <summary>
        /// Combinations the player may play this turn. RequestPlayCards refills it, and it is
        /// cleared after cards are removed.
        /// </summary>
        List<List<TPDKUCardNo>> m_justHitCardsSet = new List<List<TPDKUCardNo>>();

        //当前要求出牌的时候，是否必须出方块3
        bool m_mustOutSpade3 = false;

        private RectTransform m_cardListRectTransform;
      
        void Awake()
        {
            // Hides the play button at load. This already raises OnCanOutCardChanged with canOut
            // false and an empty combination list.
            SetOutCardBtnVisible(false);
            m_cardListRectTransform = HandCardList.GetComponent<RectTransform>();
        }

        public AspectRatio SuitableAspectRatio
        {
            get
            {
                return AspectRatio.Default;
            }
        }

        void Start()
        {
            SetCardScale(RoomCoord.Instance.BottomHandCardCoord.Scale);
        }

        /// <summary>
        /// Interpolates MinMargin toward MaxMargin by the aspect ratio clamped to 4:3..16:9. A 4:3
        /// screen keeps 0.5 and a 16:9 screen gives 0.8. The result overwrites MinMargin, so a
        /// second call starts from the new value.
        /// </summary>
        void CalcMinMargin()
        {
            float aspectRatio = (float)Screen.width / Screen.height;
            float maxRatio = 16f / 9f;
            float minRatio = 4f / 3f;
            aspectRatio = Mathf.Clamp(aspectRatio, minRatio, maxRatio);
            MinMargin = Mathf.Lerp(MinMargin, MaxMargin, (aspectRatio - minRatio) / (maxRatio - minRatio));
            HandCardList.CardMargin.x = MinMargin;
        }

        /// <summary>
        /// 根据暗牌获得手牌
        /// </summary>
        /// <param name="cards"></param>
        public void Init(IList<CardSpriteBase> cards, bool isAnim)
        {
            // Only cards already in HandCardList at this point get the tap handler.
            foreach (var card in HandCardList.Cards)
            {
                card.Tap += OnCardClick;
                card.IsCanOperation = true;
            }
            SortButton.gameObject.SetActive(true);
            UnselectButton.SetActive(true);
            RequestOutCards = new List<CardSpriteBase>();
            ResetHandCardPos();
            OnHandCardsInitialized.Invoke(HandCardList);
        }

        /// <summary>
        /// Keeps the current selection if it can already be played. Otherwise it replaces it with
        /// the server's mustHit cards, or failing that an automatic choice from the hand, and
        /// enables the button only if that set can be played. Either way the button is shown.
        /// </summary>
        public void RequestPlayCards(TRequestPlayCardsMsg msg, bool mustOutSpade3 = false)
        {
            m_mustOutSpade3 = mustOutSpade3;

            m_justHitCardsSet.Clear();
            // Parses the message's combination string into the allowed set before any check uses
            // it.
            GameImport.strToUCardSetArray(msg.combinationsStr, m_justHitCardsSet);

            bool enableOutCard = false;
            // 当牌列表可出
            if (RequestOutCards.Count > 0) {
                enableOutCard = TCardsMatch.getIsCardsCanHit(CardListToCardNoList(RequestOutCards), m_justHitCardsSet);
            }
            if (!enableOutCard) {
                m_mustHitCards = null;

                // 当服务器指定托管牌组
                var mustHitCardNoList = GameImport.stringToCardNoArray(msg.mustHitCardsStr);
                if (mustHitCardNoList != null && mustHitCardNoList.Length > 0) {
                    m_mustHitCards = mustHitCardNoList;
                }
                //程序自己指定托管牌组
                else {
                    var handCardNoList = CardListToCardNoList(HandCardList.Cards);
                    var autoCardNoList = TCardsMatch.getAutoRiseCards(m_justHitCardsSet, handCardNoList);
                    if (autoCardNoList != null && autoCardNoList.Length > 0) {
                        m_mustHitCards = autoCardNoList;
                    }
                }

                // 当有托管牌列表
                if (m_mustHitCards != null && m_mustHitCards.Length > 0) {
                    SelectCards(m_mustHitCards);
                    enableOutCard = TCardsMatch.getIsCardsCanHit(m_mustHitCards, m_justHitCardsSet);
                }
            }

            SetOutCardBtnVisible(true);
            SetOutCardBtnEnable(enableOutCard);
        }

        public void SetOutCardBtnVisible(bool visible)
        {
            OutCardButton.gameObject.SetActive(visible);
            OnCanOutCardChanged.Invoke(HandCardList, new TCanOutCardEvent.EventData() {
                canOut = visible,
                justHitCards = m_justHitCardsSet,
                mustOutSpade3 = m_mustOutSpade3
            });
        }

        public void SetOutCardBtnEnable(bool enable)
        {
            OutCardButton.interactable = enable;
        }

        /// <summary>
        /// Values not found in the hand, or already selected, are skipped, so a duplicate value is
        /// added only once.
        /// </summary>
        void SelectCards(IEnumerable<TCardNo> cards, bool clearSelect = true)
        {
            if (clearSelect) {
                UnselectAllCards();
            }
            foreach (var value in cards)
            {
                var card = HandCardList.FindWithValue((int)value);
                if (card != null && !RequestOutCards.Contains(card))
                {
                    card.IsSelected = true;
                    RequestOutCards.Add(card);
                }
            }
        }

        /// <summary>
        /// 取消选择牌组
        /// </summary>
        public void UnselectAllCards()
        {
            foreach (var card in RequestOutCards) {
                card.IsSelected = false;
            }
            RequestOutCards.Clear();
        }

        public void GameOver()
        {
            UnselectAllCards();

            foreach (var card in HandCardList.Cards)
            {
                card.Tap -= OnCardClick;
                card.IsCanOperation = false;
            }
            SortButton.gameObject.SetActive(false);
            OnGameOver.Invoke(HandCardList);
        }

        private TCardNo[] CardListToCardNoList(List<CardSpriteBase> cardList)
        {
            // Casts each card's Value to TCardNo, keeping list order.
            return cardList.ConvertAll(cb => (TCardNo)cb.Value).ToArray();
        }

        /// <summary>
        /// 查找且移除卡组中的牌
        /// </summary>
        public List<CardSpriteBase> FindAndRemoveCards(IEnumerable<TCardNo> values)
        {
            // Looks for each value first among the selected cards, then in the whole hand. Found
            // cards lose their tap handler, selection and tint and leave the hand; missing values
            // are skipped. Afterwards the selection and the allowed set are cleared and the
            // spacing is recomputed.
            var cards = new List<CardSpriteBase>();
            foreach (var element in values)
            {
                int vl = (int)element;
                CardSpriteBase card = RequestOutCards.Find(cb => cb.Value == vl);
                if (card == null) {
                    card = HandCardList.FindWithValue(vl);
                }
                if (card != null)
                {
                    card.Tap -= OnCardClick;
                    card.IsSelected = false;
                    card.IsCanOperation = false;
                    card.SetColor(Color.white);
                    HandCardList.RemoveCard(card, false);
                    cards.Add(card);
                }
            }
            UnselectAllCards();
            m_justHitCardsSet.Clear();

            ResetHandCardListMargin();
            return cards;
        }

        private void ResetHandCardListMargin()
        {
            // Spacing falls linearly from MaxMargin to MinMargin as the hand grows from MinCount
            // to MaxCardCount. For example, with MinCount 5 and a maximum of 16, 10 cards give
            // progress 5/11 and a margin of 0.8 - 0.3 × 0.45 ≈ 0.66.
            int increaseNum = Mathf.Max(0, HandCardList.CardCount - MinCount);
            float count = HandCardList.MaxCardCount - MinCount;
            float progress = increaseNum / count;
            HandCardList.CardMargin.x = MaxMargin - (MaxMargin - MinMargin) * progress;
        }

        private void SetCardScale(float scale)
        {
            HandCardList.CardScale = scale;
            HandCardList.UpdateChildrenTransform(false);
        }

        private void ResetHandCardPos()
        {
            // 计算本方手牌的尺寸
            if (HandCardList.CardCount > 0)
            {
                // Uses the first card's rect height times the card scale as the height of every
                // card.
                float cardHeight = HandCardList.Cards[0].rectTransform.rect.height * HandCardList.CardScale;

                // HandCardList
                m_cardListRectTransform.anchoredPosition = new Vector2(0, cardHeight / 2f);

                // OutCardButton
                var outCardBtnTf = OutCardButton.GetComponent<RectTransform>();
                // Places the play button 100 units above the top of the cards, keeping its x and
                // z.
                outCardBtnTf.anchoredPosition3D = new Vector3(outCardBtnTf.anchoredPosition3D.x, cardHeight + 100f, outCardBtnTf.anchoredPosition3D.z);
            }
        }

        // Handlers
        // --------
        void OnCardClick(object sender, EventArgs e)
        {
            var card = sender as CardSpriteBase;
            card.IsSelected = !card.IsSelected;

            // Selecting a card asks the matcher for extra cards that complete a playable set and
            // adds them without clearing what is already chosen.
            if (card.IsSelected) {
                RequestOutCards.Add(card);
                var cardNos = TCardsMatch.getAutoChoseCards(m_justHitCardsSet,
                                                            CardListToCardNoList(RequestOutCards),
                                                            CardListToCardNoList(HandCardList.Cards));
                if (cardNos != null && cardNos.Length > 0) {
                    SelectCards(cardNos, false);
                }
            } else {
                RequestOutCards.Remove(card);
            }

            var requestCards = CardListToCardNoList(RequestOutCards);
            // When a spade three is required, any selection lacking crSpade_3 disables the button;
            // otherwise only the combination check decides.
            bool enableOutCard = m_mustOutSpade3
                                 ? requestCards.Contains(TCardNo.crSpade_3)
                                 : true;
            enableOutCard = enableOutCard && TCardsMatch.getIsCardsCanHit(requestCards, m_justHitCardsSet);
            SetOutCardBtnEnable(enableOutCard);
        }

        public void OnOutCardButtonClick()
        {
            // Sends the selected cards in selection order; it does not remove them from the hand
            // here.
            TCardNo[] outCards = RequestOutCards.ConvertAll(card => (TCardNo)card.Value).ToArray();
            OutCardEvent.Invoke(outCards);
        }

        public void OnSortButtonClick()
        {
            // Toggles between the two sort orders and lays the cards out again.
            if (HandCardList.SortType == SortType.PointDesc)
                HandCardList.SortType = SortType.CountPointDesc;
            else
                HandCardList.SortType = SortType.PointDesc;
            HandCardList.SortCard();
            HandCardList.UpdateChildrenTransform(true);
            PDKAudioSourceMgr.instance().playCardSort();
        }
        public void OnUnselectButtonClick()
        {
            UnselectAllCards();
            // Leaves the button visible but disabled.
            SetOutCardBtnEnable(false);
        }

        // End of handlers
        // ---------------

        public enum AspectRatio
        {
            // 16:9 for wide-screened phones.
            Ratio_16_9,
            // 4:3 for non wide-screened phone.
            Ratio_4_3,
            Default
        }
    }
}
