/*
 * Keeps a row of shortcut buttons over the player's hand: one per largest bomb or airplane combo
 * found by AiCommon, and one per hand card of point uc2. BeginMonitor clears the row, subscribes
 * Refresh to the hand list's transform updates and refreshes once; TerminateMonitor unsubscribes
 * and clears. Each refresh reuses matching entries, creates buttons that scale in for new ones,
 * slides every kept button to its cards' x position, and shrinks and destroys buttons that no
 * longer apply. ChangeInteractable enables or shrinks buttons from the current play state. A click
 * sends the entry's cards through the HandCardManager's OutCardEvent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DG.Tweening;
using ChinesePokerAI;
using Components.Card;
using Common;
using Components.Attributes;

namespace PDK
{
    public class HandSpecialManager : MonoBehaviour
    {
        public const float cfAnimDuration = 0.2f;

        public float disableScale = 0.3f;

        public HandSpecialButton bombComboPrefab;
        public HandSpecialButton airplaneComboPrefab;
        public HandSpecialButton lightningComboPrefab;

        [AllowNone, SerializeField] HandCardManager _handCardManager;

        List<HandCombo> _combos = new List<HandCombo>();
        List<HandSpecialSingle> _singles = new List<HandSpecialSingle>();

        IEnumerable<SpecialHand> SpecialHands
        {
            // Combos come before singles; the sequence is rebuilt each time it is enumerated, so
            // it reflects the lists' current contents.
            get { return _combos.Cast<SpecialHand>().Concat(_singles.Cast<SpecialHand>()); }
        }

        public void BeginMonitor(CardListSprite handList)
        {
            // Clearing first drops buttons left over from an earlier hand.
            Reset();

            // Adding the same handler twice makes it run twice, so TerminateMonitor should be
            // called before monitoring the same list again.
            handList.onChildrenTransformUpdated += Refresh;
            Refresh(handList);
        }

        public void TerminateMonitor(CardListSprite handList)
        {
            handList.onChildrenTransformUpdated -= Refresh;
            Reset();
        }

        void Refresh(CardListSprite handList)
        {
            UpdateSpecialCombos(handList);
            UpdateSpecialSinglesByUCardNo(new[] { TPDKUCardNo.uc2 }, handList);
        }

        /// <summary>
        /// Applies its checks in order. A button is disabled if nothing may be played, or if the
        /// three of spades is required and the entry lacks it. Otherwise it is enabled when its
        /// cards can beat justHitCards. A combo also stores its matching candidates and is enabled
        /// if at least one exists, even when its own cards cannot beat the last play.
        /// </summary>
        public void ChangeInteractable(CardListSprite handList, HandCardManager.TCanOutCardEvent.EventData ev)
        {
            foreach (var sh in SpecialHands)
            {
                if (!ev.canOut)
                {
                    SetButtonInteractable(sh.btn, false);
                    continue;
                }

                var cardNos = sh.GetCardNos(handList);
                var containsSpade3 = cardNos.Contains(TCardNo.crSpade_3);
                if (ev.mustOutSpade3 && !containsSpade3)
                {
                    SetButtonInteractable(sh.btn, false);
                    continue;
                }

                var interactable = TCardsMatch.getIsCardsCanHit(cardNos, ev.justHitCards);
                var combo = sh as HandCombo;
                if (combo != null) combo.SetCandidates(handList, ev.justHitCards);
                if (!interactable && combo != null)
                {
                    interactable = combo.candidates != null && combo.candidates.Count > 0;
                }

                SetButtonInteractable(sh.btn, interactable);
            }
        }

        #region Hand On-Click Handling
        void OutSpecial(SpecialHand special)
        {
            if (special != null)
            {
                // Each click is reported under the entry's name before the cards are played.
                GA.Report(AppController.GameSign, "SpecialHandClick", special.name);
            }

            if (special is HandSpecialSingle) OutSpecialSingle((HandSpecialSingle)special);
            else if (special is HandCombo) OutSpecialCombo((HandCombo)special);
            else DebugWrapper.LogError("Unsupported special hand type: " + typeof(SpecialHand), special.btn);
        }

        void OutSpecialSingle(HandSpecialSingle single)
        {
            DoOutCards(single.GetCardNos(_handCardManager.HandCardList).ToArray());
        }

        void OutSpecialCombo(HandCombo combo)
        {
            var selfCards = combo.GetCardNos(_handCardManager.HandCardList).ToArray();

            TCardNo[] cardNos = null;

            // A bomb plays exactly its own cards; any type other than a bomb or triples is logged
            // and nothing is played.
            switch (combo.info.type)
            {
                case TCardCombination.cbBomb:
                    cardNos = selfCards;
                    break;
                case TCardCombination.cbTriples:
                    // For an airplane, the cards played are picked from the stored candidates
                    // against the whole hand; with no candidates the combo's own cards are played.
                    cardNos = combo.candidates != null && combo.candidates.Count > 0
                        ? TCardsMatch.getSuggestCards(combo.candidates, CardValuesToCardNos(_handCardManager.HandCardList.CardsNo))
                        : selfCards;
                    break;
                default:
                    DebugWrapper.LogError("Unsupported combo type to discard: " + combo.info.type.ToString(), combo.btn);
                    return;
            }

            if (cardNos != null) DoOutCards(cardNos);
        }

        void DoOutCards(TCardNo[] cardNos)
        {
            _handCardManager.OutCardEvent.Invoke(cardNos);
        }
        #endregion

        public void Reset()
        {
            // Destroy takes effect at the end of the frame, so the child count stays the same
            // while this loop runs.
            for (int i = transform.childCount - 1; i >= 0; i--)
            {
                Destroy(transform.GetChild(i).gameObject);
            }

            _combos.Clear();
            _singles.Clear();
        }

        #region Helper Methods
        public static TCardNo[] CardValuesToCardNos(IEnumerable<int> cardValues)
        {
            // Each int is cast directly, so the hand's values are expected to use TCardNo's
            // numbering.
            return cardValues.Select(v => (TCardNo)v).ToArray();
        }

        HandSpecialButton GetPrefabByComboType(TCardCombination type)
        {
            switch (type)
            {
                case TCardCombination.cbBomb: return bombComboPrefab;
                case TCardCombination.cbTriples: return airplaneComboPrefab;
                default: return null;
            }
        }

        HandSpecialButton GetPrefabBySingleUCardNo(TPDKUCardNo ucardNo)
        {
            switch (ucardNo)
            {
                case TPDKUCardNo.uc2: return lightningComboPrefab;
                default: return null;
            }
        }

        float CalculateSpecialButtonScale(HandSpecialButton btn)
        {
            // Fits the button to the manager's height; with a manager 120 high and a button 80
            // high, the scale is 1.5.
            return ((RectTransform)transform).rect.height / btn.rectTransform.rect.height;
        }

        HandSpecialButton InstantiateSpecialButton(HandSpecialButton prefab)
        {
            var btn = Instantiate(prefab);
            // Passing false keeps the button's local layout values, so it is placed relative to
            // the manager; it starts at x 0 and UpdatePosition later slides it to its cards.
            btn.rectTransform.SetParent(transform, false);
            btn.rectTransform.anchoredPosition = Vector2.zero;
            btn.name = prefab.name;

            var scale = CalculateSpecialButtonScale(btn);
            PlayButtonBorn(btn, scale);
            return btn;
        }

        void BindButtonEvent(HandSpecialButton btn, SpecialHand special)
        {
            // The closure holds this entry, so each button always plays the entry it was created
            // for.
            btn.onClick += () => OutSpecial(special);
        }

        /// <summary>
        /// Builds the accepted set for one refresh pass. processFunc returns an existing entry, a
        /// newly created and stored one, or null. validateFunc can reject an entry against those
        /// already accepted in this pass. Accepted entries slide to their xPos. Then every stored
        /// entry that was not accepted loses its place and its button. A new entry that
        /// validateFunc rejects has already been stored with a button, so the second loop removes
        /// it again at once.
        /// </summary>
        void RefreshSpecialList<SpecialType, ArgType>(
                IEnumerable<ArgType> args, CardListSprite handList,
                ref List<SpecialType> storedSpecialList,
                Func<ArgType, CardListSprite, SpecialType> processFunc,
                Func<SpecialType, List<SpecialType>, bool> validateFunc) where SpecialType : SpecialHand
        {

            var processed = new List<SpecialType>();
            foreach (var arg in args)
            {
                var special = processFunc(arg, handList);
                if (special != null)
                {
                    if (validateFunc == null || validateFunc(special, processed))
                    {
                        processed.Add(special);
                        special.UpdatePosition();
                    }
                }
            }

            // ToArray takes a snapshot, because removing from a list while enumerating it directly
            // would throw.
            foreach (var removed in storedSpecialList.Where(c => !processed.Contains(c)).ToArray())
            {
                // Entries without a button are skipped here and stay in the stored list.
                if (removed == null) continue;
                var btn = removed.btn;
                if (btn == null) continue;

                storedSpecialList.Remove(removed);
                PlayButtonDie(btn);
            }
        }

        List<CardSpriteBase> GetHandCardsByNos(IEnumerable<TCardNo> cardNos, CardListSprite handList)
        {
            var cards = new List<CardSpriteBase>();
            foreach (var cardNo in cardNos)
            {
                // Card numbers not found in the hand are skipped, so the result can be shorter
                // than the input.
                var card = handList.FindWithValue((int)cardNo);
                if (card != null) cards.Add(card);
            }
            return cards;
        }

        void PlayButtonBorn(HandSpecialButton btn, float scale)
        {
            // The button grows from zero to its fitted scale over cfAnimDuration.
            btn.rectTransform.localScale = Vector3.zero;
            btn.rectTransform.DOScale(scale, cfAnimDuration);
        }
        void PlayButtonDie(HandSpecialButton btn)
        {
            // The button's object is destroyed only after the shrink finishes.
            btn.rectTransform.DOScale(0, cfAnimDuration).OnComplete(() => Destroy(btn.gameObject));
        }

        /// <summary>
        /// Enabled buttons return to their fitted scale; disabled ones shrink to disableScale,
        /// which is 0.3 by default.
        /// </summary>
        void SetButtonInteractable(HandSpecialButton btn, bool interactable)
        {
            float scale;
            if (interactable)
            {
                scale = CalculateSpecialButtonScale(btn);
            }
            else
            {
                scale = disableScale;
            }
            btn.Interactable = interactable;
            btn.rectTransform.DOScale(scale, cfAnimDuration);
        }
        #endregion

        #region Special Combo
        void UpdateSpecialCombos(CardListSprite handList)
        {
            var allCanPlay = AiCommon.getAllCanPlayCards(CardValuesToCardNos(handList.CardsNo), 17 * 8);
            // Sorts by card count, largest first; an 8-card entry comes before a 4-card one, so
            // larger combos are accepted first and IsNotSubCombo drops the smaller ones they
            // contain.
            allCanPlay.Sort((x, y) =>
            {
                return y.allCardsCount - x.allCardsCount;
            });

            RefreshSpecialList(allCanPlay, handList, ref _combos, ProcessCombo, IsNotSubCombo);
        }

        /// <summary>
        /// Rejects a combo if any combo already accepted in this pass strictly contains it.
        /// </summary>
        bool IsNotSubCombo(HandCombo combo, List<HandCombo> processedCombos)
        {
            foreach (var included in processedCombos)
            {
                if (included.CheckSubCombo(combo)) return false;
            }
            return true;
        }

        bool IsComboExist(TUCardsInfo info, out HandCombo existingCombo)
        {
            // Matching with isEqualIgnoreSubs lets an entry keep its button across refreshes; the
            // first match is used.
            existingCombo = _combos.FirstOrDefault(c =>
            {
                return TUCardsInfo.isEqualIgnoreSubs(info, c.info);
            });
            return existingCombo != null;
        }

        HandCombo ProcessCombo(TUCardsInfo info, CardListSprite handList)
        {
            HandCombo combo;
            if (!IsComboExist(info, out combo))
            {
                var prefab = GetPrefabByComboType(info.type);
                // Combo types other than bomb and triples have no prefab, so they are skipped and
                // get no button.
                if (prefab == null) return null;

                var btn = InstantiateSpecialButton(prefab);

                combo = new HandCombo { info = info, btn = btn };
                BindButtonEvent(btn, combo);
                _combos.Add(combo);
            }

            var cardNos = combo.GetCardNos(handList);
            var cards = GetHandCardsByNos(cardNos, handList);

            var xPos = float.MaxValue;
            var xLast = float.MinValue;
            foreach (var card in cards)
            {
                var x = card.rectTransform.anchoredPosition.x;
                if (x < xPos) xPos = x;
                if (x > xLast) xLast = x;
            }
            // Centres the button on its cards: cards at x 100, 140 and 180 give min 100 and max
            // 180, so xPos is 140.
            combo.xPos = xPos + (xLast - xPos) * 0.5f;

            return combo;
        }
        #endregion

        #region Special Single
        void UpdateSpecialSinglesByUCardNo(TPDKUCardNo[] ucardNos, CardListSprite handList)
        {
            var cardNos = AiCommon.toCardNos(ucardNos, CardValuesToCardNos(handList.CardsNo));
            // Converts the wanted points into the matching card numbers in the hand.
            UpdateSpecialSinglesByCardNo(cardNos, handList);
        }

        void UpdateSpecialSinglesByCardNo(TCardNo[] cardNos, CardListSprite handList)
        {
            var cards = new List<CardSpriteBase>();
            // A null result leaves the card list empty, so the refresh removes every single.
            if (cardNos != null)
            {
                foreach (TCardNo cardNo in cardNos)
                {
                    var card = handList.FindWithValue((int)cardNo);
                    if (card != null) cards.Add(card);
                }
            }

            UpdateSpecialSingles(cards, handList);
        }

        void UpdateSpecialSingles(IEnumerable<CardSpriteBase> cards, CardListSprite handList)
        {
            RefreshSpecialList(cards, handList, ref _singles, ProcessSingle, null);
        }

        bool IsSingleExist(CardSpriteBase card, out HandSpecialSingle existingSingle)
        {
            // Singles are matched by the card sprite itself, not by its value.
            existingSingle = _singles.FirstOrDefault(s => s.card == card);
            return existingSingle != null;
        }

        HandSpecialSingle ProcessSingle(CardSpriteBase card, CardListSprite handList)
        {
            HandSpecialSingle single;
            if (!IsSingleExist(card, out single))
            {
                // The card's Point is cast to a point value; only uc2 has a prefab, so other cards
                // produce no single.
                var prefab = GetPrefabBySingleUCardNo((TPDKUCardNo)card.Point);
                if (prefab == null) return null;

                var btn = InstantiateSpecialButton(prefab);

                single = new HandSpecialSingle { card = card, btn = btn };
                BindButtonEvent(btn, single);
                _singles.Add(single);
            }

            var rt = single.card.rectTransform;
            // Uses the card's left edge: with x at 300, pivot 0.5 and width 80, xPos is 300 - 40 =
            // 260.
            single.xPos = rt.anchoredPosition.x - rt.pivot.x * rt.rect.width;

            return single;
        }
        #endregion
    }

    /// <summary>
    /// An entry in the row that pairs a shortcut button with a target x position and a way to turn
    /// the entry into card numbers from the hand.
    /// </summary>
    public abstract class SpecialHand
    {
        public HandSpecialButton btn;
        public float xPos;

        public abstract IEnumerable<TCardNo> GetCardNos(CardListSprite handList);

        public virtual string name { get { return ToString(); } }

        /// <summary>
        /// The button is tweened along x only; y is always 0 within the manager.
        /// </summary>
        public void UpdatePosition()
        {
            var targetPos = new Vector2(xPos, 0);
            btn.rectTransform.DOAnchorPos(targetPos, HandSpecialManager.cfAnimDuration).SetEase(Ease.OutCubic);
        }
    }

    public class HandCombo : SpecialHand
    {
        public TUCardsInfo info;

        /// <summary>
        /// Null until SetCandidates is first called from ChangeInteractable; OutSpecialCombo uses
        /// these to pick the cards an airplane plays.
        /// </summary>
        public List<List<TPDKUCardNo>> candidates { get; private set; }

        public override string name
        {
            get { return string.Format("[Combo] {0}", info.type); }
        }

        /// <summary>
        /// Turns the combo's point values into actual card numbers present in the given hand.
        /// </summary>
        public override IEnumerable<TCardNo> GetCardNos(CardListSprite handList)
        {
            return
                AiCommon.toCardNos(info.getUCards(), HandSpecialManager.CardValuesToCardNos(handList.CardsNo));
        }

        public void SetCandidates(CardListSprite handList, List<List<TPDKUCardNo>> justHitSet)
        {
            candidates = TCardsMatch.getMatchingJustHitSets(GetCardNos(handList).ToArray(), justHitSet);
        }

        /// <summary>
        /// Compares only point values below 16 and only combos of the same type. Each of
        /// possibleSub's values is removed from a copy of this combo's list; if any value is
        /// missing, the result is false. The result is true only when something is left over, so
        /// identical combos are not subs. For example, this combo 3,3,3,4,4,4 against 3,3,3 leaves
        /// 4,4,4, which gives true.
        /// </summary>
        public bool CheckSubCombo(HandCombo possibleSub)
        {
            if (possibleSub.info.type != info.type) return false;

            var currUCards = info.getUCards().Where(uc => (int)uc < 16).ToList();
            var possUCards = possibleSub.info.getUCards().Where(uc => (int)uc < 16).ToList();

            for (int i = 0; i < possUCards.Count; ++i)
            {
                var mark = possUCards[i];

                if (currUCards.Contains(mark))
                {
                    currUCards.Remove(mark);
                }
                else
                {
                    return false;
                }
            }

            return currUCards.Count > 0;
        }

        public override string ToString()
        {
            return info.ToString();
        }
    }

    public class HandSpecialSingle : SpecialHand
    {
        public Components.Card.CardSpriteBase card;

        public override IEnumerable<TCardNo> GetCardNos(CardListSprite handList)
        {
            // A single stands for exactly its own card, whatever hand is passed in.
            return new[] { (TCardNo)card.Value };
        }

        public override string ToString()
        {
            return string.Format("[Single] {0}", (TCardNo)card.Value);
        }
    }
}
