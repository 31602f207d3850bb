/*
 * Applies a show-hand update either at once or timed to an avatar gesture. History updates, and
 * seats without a valid avatar, apply the layout and card commands immediately and take no time.
 * Otherwise, when the gesture's begin event fires, the hand area's out animation is swapped for
 * tmpCardsAnim and the cards are applied. When the gesture sequence is killed, the old animation
 * is restored, the queued card count runs and the camera is released. A flag makes the card
 * commands run once, whichever callback reaches them first.
 */
using System;
using Cheers;
using Common;
using Components;
using Components.Card;
using Components.Card.Updater;
using GameBase;
using Components.Cam;
using NCGZ.View;
using UnityEngine;

namespace WELBENO.View
{
    public partial class ShowHandCardView : ModelingViewInTime<ShowHandCardView.Model>
    {
        [SerializeField] bool look;
        [SerializeField] AvatarBuiltinAnim builtinAnim;
        [SerializeField] LayoutChanger[] cardLayoutChangers;
        [SerializeField] CardsAnimation tmpCardsAnim;
        [SerializeField] CardCounter cardCounter;

        [SerializeField] GameObject showCardsEffectsPrefabFemale;
        [SerializeField] GameObject showCardsEffectsPrefabMale;
        
        CardsAnimation oldCardsAnim;
        /// <summary>
        /// Set by CountCards and run once, when the gesture sequence ends.
        /// </summary>
        Action showCountAction;

        [Serializable]
        public class Model
        {
            public CardCmds cardCmds;
            public LayoutChangerModel layoutChangerModel;
            public TSeatType seat;
            public TSex sex;
            public bool isHistory;
            public Action onShow;
        }

        protected override void UpdateModel(Model model, ref float timeTaken)
        {
            var mgr = RoomPlayerAvatar.GetInstance(false);
            // mgr[seat] is read only when the manager exists, because && stops at the first false
            // operand.
            bool hasAvatar = mgr != null && mgr[model.seat].isValid;
            if (model.isHistory || !hasAvatar)
            {
                UpdateCardLayout(model.layoutChangerModel);
                UpdateCard(model.cardCmds);
                timeTaken = 0;
            }
            else
            {
                bool cardActionDone = false;
                Action cardAction = () =>
                {
                    // The flag makes any second call do nothing, so the cards are applied once
                    // even if both playAction and changeContinue run it.
                    if (!cardActionDone)
                    {
                        UpdateCardLayout(model.layoutChangerModel);
                        UpdateCard(model.cardCmds);
                        cardActionDone = true;
                    }
                };
                Action playAction = () =>
                {
                    var cardArea = CardManager.Instance.GetCardArea(CardAreaType.Hand, (int)model.seat);
                    // The current out animation is saved so changeContinue can put it back.
                    oldCardsAnim = cardArea.GetRuntimeAnimation(CardAction.Out, false);
                    cardArea.ReplaceAnim(tmpCardsAnim, CardAction.Out, false);
                    cardAction();

                    // The default TSex value picks the female prefab; any other value picks the
                    // male one.
                    var effectsObj = model.sex == default(TSex) ? showCardsEffectsPrefabFemale : showCardsEffectsPrefabMale;
                    if (effectsObj != null)
                    {
                        // Rotated 90 degrees per seat index, so seat 2 faces 180 degrees.
                        Instantiate(effectsObj, cardArea.transform.position, Quaternion.Euler(0, (int)model.seat * 90, 0));
                    }
                    
                };
                IPriorityCamera cam = CameraManager.FindInstance.CameraIdHub.GetCamera(CameraPresetHelper.RoomAvatarSlope((int)model.seat));
                Action changeContinue = () =>
                {
                    // cardAction is set to null at the end of this handler, so a second kill
                    // callback returns here at once.
                    if (cardAction == null)
                        return;
                    var cardArea = CardManager.Instance.GetCardArea(CardAreaType.Hand, (int)model.seat);
                    cardArea.ReplaceAnim(oldCardsAnim, CardAction.Out, false);
                    // If the begin event never fired, the cards are applied here, with the
                    // original animation already restored.
                    cardAction();
                    cardAction = null;
                    if (showCountAction != null)
                    {
                        showCountAction();
                        showCountAction = null;
                    }
                    if (look)
                    {
                        CameraManager.FindInstance.Dispose(cam);
                    }
                };
                // look outCard
                if (look)
                {
                    CameraManager.FindInstance.Require(cam);
                }
                builtinAnim.PlayShowHand(model.seat, playAction, null, changeContinue);
                model.onShow?.Invoke();
                // The view reports its default time rather than the length of the gesture.
                timeTaken = _defaultTimeTaken;
            }
        }

        void UpdateCardLayout(LayoutChangerModel layoutChangerModel)
        {
            cardLayoutChangers.ForEach(c => c.UpdateModel(layoutChangerModel));
        }

        void UpdateCard(CardCmds cardCmds)
        {
            if (CardManager.Instance != null)
                CardManager.Instance.UpdateModel(cardCmds);
        }

        public void CountCards(CardListObject cards, CardListObject _, ICardsLayout layout)
        {
            if (cardCounter != null)
            {
                // The count is deferred and runs in changeContinue when the gesture ends.
                showCountAction = () => cardCounter.CountCards(cards, _, layout);
            }
        }
    }
}
