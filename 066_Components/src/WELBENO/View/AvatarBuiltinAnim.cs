/*
 * Plays one built-in avatar gesture and ties its named animation events to effects on a card area.
 * The public PlayShowHand looks up the avatar and hand card area for a seat. If the avatar manager
 * or CardManager.Instance is missing, it returns and does nothing. The private overload builds
 * handlers for the begin and end event keys and passes them to Play, which registers each handler
 * on the animation and starts it on the player's animator. At the begin event the hand cards
 * become maskable, the mask mesh is fitted to the hand, followTarget starts tracking the right
 * index fingertip and an optional effect is spawned there; the end event undoes these steps before
 * the finish callback runs.
 */
using Common;
using Components;
using UnityEngine;
using GameBase;
using Components.Card;
using Components.Avatar;
using System.Collections.Generic;
using System;

namespace WELBENO.View
{
    public partial class AvatarBuiltinAnim : MonoBehaviour
    {
        /// <summary>
        /// Optional; when left empty, no effect object is spawned during the show-hand gesture.
        /// </summary>
        [Components.Attributes.AllowNone]
        [SerializeField]
        GameObject showHandEffectPrefab;
        /// <summary>
        /// Event names the two show-hand handlers are registered under; they must match the events
        /// on the animation for the begin and end steps to run.
        /// </summary>
        const string showHandBeginKey = "ST_Show_Card_Begin";
        const string showHandEndKey = "ST_Show_Card_End";
        /// <summary>
        /// Mask mesh that UpdateMaskForCardArea moves and scales to cover the hand cards.
        /// </summary>
        [SerializeField]
        MeshRenderer obj_card_mask;
        /// <summary>
        /// Moved along with the avatar's fingertip between the begin and end events.
        /// </summary>
        [SerializeField]
        CpxFollowTarget followTarget;

        public void Play(AvatarPlayer player, AvatarAnimMix anim, bool stopCurSeq,
                          Dictionary<string, Action> eventHandlers, Action onKill)
        {
            foreach (var eventHandler in eventHandlers)
            {
                // The same handler fills both callback slots of AddEventCallback, and every
                // handler is attached before the sequence starts.
                anim.AddEventCallback(eventHandler.Key, eventHandler.Value, eventHandler.Value);
            }
            var seq = player.anim.Play(anim, stopCurSeq);
            // onKill runs when the returned sequence is killed, which is how callers learn the
            // gesture is over.
            seq.OnKill(onKill);
        }

        public void PlayShowHand(TSeatType seat, Action readyCardsDelegate, Action showHandFinishCallback, Action onKill)
        {
            var mgr = RoomPlayerAvatar.GetInstance(false);
            if (mgr == null || CardManager.Instance == null)
                return;
            AvatarPlayer player = mgr[seat];
            CardArea cardArea = CardManager.Instance.GetCardArea(CardAreaType.Hand, (int)seat);
            // Odd seats lock X and leave Z free, and even seats lock Z and leave X free; Y is
            // always locked. For example, seat 1 gives lockX true and SetLockAxis(true, true,
            // false).
            PlayShowHand(player, cardArea, (int)seat % 2 != 0, readyCardsDelegate, showHandFinishCallback, onKill);
        }

        void PlayShowHand(AvatarPlayer player, CardArea cardArea, bool lockX,
                           Action readyCardsDelegate, Action showHandFinishCallback, Action onKill)
        {
            // Shared by both handlers so the end handler can destroy what the begin handler
            // spawned; it stays null when no prefab is set or the begin event never fires.
            GameObject effectsObj = null;
            var eventHandlers = new Dictionary<string, Action>
            {
                {
                    showHandBeginKey, () =>
                    {
                        readyCardsDelegate?.Invoke();
                        SetCardsMaskable(cardArea, true);
                        // The mask is sized after readyCardsDelegate runs, so it fits the cards as
                        // that delegate left them.
                        UpdateMaskForCardArea(cardArea);
                        // prepare to follow
                        Transform followSrc = player.poi[AvatarPoi.Interest.IndexFingerTipR];
                        followTarget.SetLockAxis(lockX, true, !lockX);
                        followTarget.SetTarget(followSrc);
                        if (showHandEffectPrefab != null)
                        {
                            // Parented to the fingertip, so the effect moves with the hand.
                            effectsObj = Instantiate(showHandEffectPrefab, followSrc);
                            // use raw localScale instead of Parent's scale
                            effectsObj.transform.localScale = showHandEffectPrefab.transform.localScale;
                        }
                    }
                },
                {
                    showHandEndKey, () =>
                    {
                        // Clearing the target stops CpxFollowTarget.Update from moving its object.
                        followTarget.SetTarget(null);
                        SetCardsMaskable(cardArea, false);
                        if (effectsObj != null)
                        {
                            Destroy(effectsObj);
                        }
                        showHandFinishCallback?.Invoke();
                    }
                }
            };
            // play
            Play(player, showHandAnim, true, eventHandlers, onKill);
        }

        void UpdateMaskForCardArea(CardArea cardArea)
        {
            var cards = cardArea.Cards;
            if (cards.Count == 0)
                return;

            // Only the first and last cards are measured, and the box spans from one to the other.
            // For example, cards centred at x=0 and x=4, each half-width 0.5, give centre x=2 and
            // width 5.
            Bounds bound = getCardBounds(cards[0]);

            if (cards.Count > 1)
            {
                Bounds endBound = getCardBounds(cards[cards.Count - 1]);
                bound.Encapsulate(endBound.max);
                bound.Encapsulate(endBound.min);
            }

            obj_card_mask.transform.position = bound.center;
            // Extents are half-sizes, so doubling them gives the full box size used as the mask
            // scale.
            obj_card_mask.transform.localScale = bound.extents * 2;
        }

        Bounds getCardBounds(ICardObject card)
        {
            var cardObject = card.monoBehaviour as CardObject;
            if (cardObject == null)
                return new Bounds(card.transform.position, Vector3.zero);
            return cardObject.MeshBounds;
        }

        /// <summary>
        /// 给区域内的牌设置蒙版
        /// </summary>
        /// <param name="cardArea">Card area.</param>
        void SetCardsMaskable(CardArea cardArea, bool maskable)
        {
            CardColor color = maskable ? CardColor.Maskable : CardColor.Default;
            // Every card in the area gets the same mode: Maskable when true, Default when false.
            cardArea.Cards.ForEach(c => c.ColorMode = color);
        }

        /// <summary>
        /// The one animation PlayShowHand uses, built once per component instance.
        /// </summary>
        AvatarAnimMix showHandAnim = AvatarAnimMix.Make(Nornerio.CoreData.Hyperlink.Extends.Types.AvatarGesture.GSTAttack,
                                                        null, null,
                                                        "st_show_card");
    }
}
