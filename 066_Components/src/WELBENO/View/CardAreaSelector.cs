/*
 * Lets the player pick cards from one card area in answer to a selection model, with optional
 * advisors that add or remove cards. UpdateModel accepts only models aimed at this component's
 * area and index; for any other model it goes to Sleep. An accepted model raises Begin and
 * refreshes the selection. World clicks on the Cards layer toggle a card, or clear the selection
 * when they hit no card. Each change runs UpdateByModel, which applies the advisor, resorts the
 * area and updates the buttons. OnAction passes the chosen card numbers, or null on cancel, to the
 * model's callback and raises Finish.
 */
using Components;
using static Components.App;
using Components.Card;
using Components.WorldInput;
using UnityEngine;
using System;
using ChinesePokerAI;

namespace WELBENO.View
{
    [Obsolete("建议直接使用或者扩展CardSelector，避免逻辑分散")]
    public partial class CardAreaSelector : ModelingViewInTime<CardAreaSelectorModel>, IClickListener
    {
        [SerializeField]
        CardArea cardArea;
        [SerializeField]
        CardActionButtonGroup buttonGroup;

        [Serializable]
        public class CardAreaSelectorEvent : UnityEngine.Events.UnityEvent<CardAreaSelectorAction> { }
        [SerializeField]
        CardAreaSelectorEvent SelectorEvent;

        CardAreaSelectorModel model;
        /// <summary>
        /// Current step; while it is Sleep, clicks are ignored until a matching model arrives.
        /// </summary>
        CardAreaSelectorAction status;

        protected override void UpdateModel(CardAreaSelectorModel model, ref float timeTaken)
        {
            // A model for another area leaves this.model unchanged and sets status directly,
            // without raising the event.
            if (cardArea.areaType != model.cardArea || cardArea.areaIndex != model.cardAreaIndex)
            {
                status = CardAreaSelectorAction.Sleep;
                return;
            }

            // new model
            this.model = model;
            // what ever, begin
            OnStatusChanged(CardAreaSelectorAction.Begin);
            UpdateByModel(cardArea);
        }

        void OnStatusChanged(CardAreaSelectorAction newStatus)
        {
            status = newStatus;
            SelectorEvent?.Invoke(status);
        }

        // Use this for initialization
        void Awake()
        {
            // Registered here and unregistered in OnDestroy, so clicks on the Cards layer reach
            // OnClick only while this object exists.
            App.WorldInputManager.RegisterLayer("Cards", this);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            App.WorldInputManager.UnregisterLayer("Cards", this);
        }

        bool IClickListener.OnClick(bool hitted, RaycastHit hit, bool isOverUI)
        {
            if (isOverUI || model.banInteract)
                return false;

            // unselectable
            if (status == CardAreaSelectorAction.Sleep)
                return false;

            // The hit collider may belong to a child of the card, so the card is found by
            // searching up the parents.
            var card = hitted ? hit.collider.transform.GetComponentInParent<ICardObject>() : null;
            // cancel all
            if (card == null)
            {
                foreach (var c in cardArea.Cards)
                    c.isSelected = false;
                // needChange forces a ReSort even when the advisor changes nothing.
                UpdateByModel(cardArea, needChange: true);
                return false;
            }

            if (!isCardValid(card))
                return false;

            OnCardClick(card);
            return true;
        }

        public void OnAction(bool isConfirm)
        {
            // Cancel passes null rather than an empty array, so the callback can tell cancel apart
            // from confirming no cards.
            var p = isConfirm ? CardsToNos(cardArea.selectingCards) : null;

            // 回调结果
            model.selector(p);
            // remove ui
            OnStatusChanged(CardAreaSelectorAction.Finish);
        }

        bool isCardValid(ICardObject card)
        {
            var targetArea = card.cardArea;

            return targetArea.areaType == model.cardArea && targetArea.areaIndex == model.cardAreaIndex;
        }

        /// <summary>
        /// Changes at most one card per number, the first one FindCards returns; its second
        /// argument is the inverse of toSelected. It reports whether any card changed, and null or
        /// empty input returns false.
        /// </summary>
        bool ChangeCard(TCardNo[] target, bool toSelected)
        {
            int changedCount = 0;
            if (target != null && target.Length > 0)
            {
                for (int i = 0; i < target.Length; i++)
                {
                    var card = cardArea.FindCards(target[i], !toSelected);
                    if (card.Length > 0)
                    {
                        card[0].isSelected = toSelected;
                        changedCount++;
                    }
                }

                return changedCount > 0;
            }

            return false;
        }

        void UpdateByModel(CardArea cardArea, ICardObject card = null, bool needChange = false)
        {
            bool hasChanged = false;
            ICardObject[] cards = cardArea.selectingCards;
            TCardNo[] Nos = CardsToNos(cards);
            if (model.canSelect)
            {
                // With no clicked card, or a card that was just selected, the normal advisor runs;
                // a card that was just deselected uses advisorOfCancel. The card number is 0 when
                // there is no card.
                bool preSelected = card == null || card.isSelected;
                TCardNo cardNo = (TCardNo)(card == null ? 0 : card.Value);
                ChinesePokerAI.Advisor advisor = preSelected ?
                    model.advisor : model.advisorOfCancel;
                if (advisor != null)
                {
                    AdvisorResult advisorResult = advisor(Nos, cardNo);
                    hasChanged |= ChangeCard(advisorResult.needAdd, true);
                    hasChanged |= ChangeCard(advisorResult.needRemove, false);
                    // The selection is read again after the advisor changes it, so the validator
                    // below sees the final set.
                    if (hasChanged)
                    {
                        cards = cardArea.selectingCards;
                        Nos = CardsToNos(cards);
                    }
                }
            }
            else if (model.unPickCardsWhenUnSelectable)
            {
                // With selection off, unpicking counts as a change only when some card was
                // selected.
                hasChanged = cards.Length > 0;
                foreach (var c in cards)
                    c.isSelected = false;
            }

            if (hasChanged || needChange)
                cardArea.ReSort(true);

            if (buttonGroup != null)
            {
                buttonGroup.gameObject.SetActive(model.canSelect);
                if (model.canSelect)
                {
                    buttonGroup.UpdateVisible(model.showConfirm, model.showCancel);

                    // Confirm is enabled only when it is shown and the validator, if any, accepts
                    // the current numbers; cancel is always enabled.
                    bool canConfirm = model.showConfirm;
                    if (canConfirm)
                    {
                        canConfirm = model.validator == null || model.validator(Nos);
                    }
                    buttonGroup.UpdateInteractable(canConfirm, true);
                }
            }
            // Sleep is raised after the buttons update, so a model with selection off ends right
            // after Begin.
            if (!model.canSelect)
            {
                OnStatusChanged(CardAreaSelectorAction.Sleep);
            }
        }

        void OnCardClick(ICardObject card)
        {
            var targetArea = card.cardArea;
            card.isSelected = !card.isSelected;

            // The status event fires before UpdateByModel, so listeners see the click before the
            // advisor adjusts the selection.
            OnStatusChanged(card.isSelected ? CardAreaSelectorAction.CardSelected : CardAreaSelectorAction.CardUnSelected);
            UpdateByModel(targetArea, card, true);
        }

        TCardNo[] CardsToNos(ICardObject[] cards)
        {
            return Array.ConvertAll(cards, c => (TCardNo)c.Value);
        }
    }
}
