/*
 * Plays a bomb blow-away effect on table cards and reports where each seat's card areas sit. For
 * each seat other than the bomber's, every card in that seat's Out area is tweened over
 * bombBlowDuration. Each card is pushed backward along its own facing by a random distance and
 * turned to face the horizontal point under bombCardsBlowBasePoint. Move and rotation are joined
 * in one sequence, so they finish together.
 */
using System;
using System.Linq;
using Cheers;
using Common;
using DG.Tweening;
using UnityEngine;
using Components.Card;

namespace PDK
{
    public class FxLayoutHelper : MonoBehaviour
    {
        public CardManager cardManager;
        public Transform bombDropZone;
        public Transform bombCardsBlowBasePoint;
        public float bombBlowPower = 5;
        public float bombBlowDuration = 0.2f;

        public Vector3 GetOutPosition(GameBase.TSeatType st)
        {
            return cardManager.GetCardArea(CardAreaType.Out, (int)st).transform.position;
        }
        public Vector3 GetHandPosition(GameBase.TSeatType st)
        {
            return cardManager.GetCardArea(CardAreaType.Hand, (int)st).transform.position;
        }
        public int PlayerCount = 3;
        public void BlowAwayOthersOutCards(GameBase.TSeatType outSt)
        {
            var debugPause = false;
            // Seats are the indices 0 to PlayerCount-1 cast to the seat enum, so PlayerCount has
            // to match the number of Out areas that cardManager holds.
            for (int i = 0; i < PlayerCount; i++)
            {
                if ((GameBase.TSeatType)i != outSt)
                {
                    foreach (var card in cardManager.GetCardArea(CardAreaType.Out, i).Cards)
                    {
                        var cardPos = card.transform.position;

                        var centerPos = bombCardsBlowBasePoint.position;
                        // Copying the card's height onto the centre keeps the direction
                        // horizontal.
                        centerPos.y = cardPos.y;
                        var dir = (cardPos - centerPos).normalized;

                        // Random.value lies between 0 and 1, so each card travels at most
                        // bombBlowPower; with a power of 5 and a roll of 0.4 it moves 2 units.
                        var pow = -card.transform.forward * UnityEngine.Random.value * bombBlowPower;
                        var endRotation = Quaternion.LookRotation(-dir, Vector3.up);
                        endRotation.x = 0;endRotation.z = 0;
                        DOTween.Sequence()
                            .Join(card.transform.DOMove(card.transform.position + pow, bombBlowDuration)
                                .SetEase(Ease.OutSine))
                            .Join(card.transform.DORotateQuaternion(endRotation, bombBlowDuration)
                                .SetEase(Ease.OutSine))
                            .OnComplete(() =>
                            {
                                if (!debugPause) debugPause = true;
                            });
                    }
                }
            }
        }
        [ClickMe]
        void Test()
        {
            BlowAwayOthersOutCards(0);
        }
    }
}
