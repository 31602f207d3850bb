/*
 * Deals a fresh pile of cards into the initial card area, driven by a timed model. CardDealerView
 * receives a CardDealerModel and points the area's card root at its own transform. For a history
 * entry it creates the cards at once and reports zero time. Otherwise it runs a tween sequence: it
 * lowers a lift, creates the cards midway, slides the card root back into place and raises the
 * lift, then reports the total duration through timeTaken.
 */
using System;
using DG.Tweening;
using UnityEngine;

namespace Components.Card
{
    [Serializable]
    [GameBase.EventQueueMessage(channel:"game", Channel = "game")]
    public class CardDealerModel
    {
        public int cardCount;

        public bool isInHistory;

        public CardDealerModel(int cardCount, bool isInHistory)
        {
            this.cardCount = cardCount;
            this.isInHistory = isInHistory;
        }
    }
    
    public class CardDealerView: Components.ModelingViewInTime<CardDealerModel>
    {
        public CardAreaId cardAreaId = new CardAreaId(CardAreaType.Init, 0);
        public Transform cardroot;
        public AudioClip audioShuffle;

        public Transform lift;
        public Vector3 liftOffset;
        public float liftDownTime;
        public Vector3 cardOffset;
        public float cardInTime;
        public float liftUpTime;
        protected override void UpdateModel(CardDealerModel model, ref float timeTaken)
        {
            // Set before either branch so the cards created by CreateCards are placed under this
            // view's cardroot.
            CardManager.Instance.GetCardArea(cardAreaId).CardRoot = this.cardroot;
            if (model.isInHistory)
            {
                timeTaken = 0;
                CreateCards(model.cardCount);
            }
            else
            {
                StartLiftAnim(model.cardCount, ref timeTaken);
            }
        }

        void CreateCards(int count)
        {
            // Passes an array of count default card numbers, so the dealt cards carry no real
            // faces yet. The source and target area are both this dealer's area.
            CardManager.Instance.UpdateModel(
                new CardCmds(cardAreaId.type, cardAreaId.idx, new ChinesePokerAI.TCardNo[count], CardAction.Deal,
                    cardAreaId.type, cardAreaId.idx, true, null));
        }

        void StartLiftAnim(int count, ref float timeTaken)
        {
            // Killing first runs the previous sequence's onKill, which puts lift and cardroot back
            // at their rest positions before they are read below.
            DOTween.Kill(this);
            var seq = DOTween.Sequence();
            var srcLift = lift.localPosition;
            var srcCard = cardroot.localPosition;
            cardroot.localPosition = srcCard + cardOffset;
            if (count > 0)
            {
                App.audioPlayer.PlayOneShot(audioShuffle, Components.Audio.AudioSourceType.Sound);
            }
            seq.Append(lift.DOLocalMove(srcLift + liftOffset, liftDownTime))
                .AppendCallback(() =>
                {
                    CreateCards(count);
                })
                .Append(cardroot.DOLocalMove(srcCard, cardInTime))
                .Append(lift.DOLocalMove(srcLift, liftUpTime))
                .SetId(this);
            seq.onKill = () =>
            {
                this.lift.localPosition = srcLift;
                this.cardroot.localPosition = srcCard;
            };
            // Sums the three appended tweens; the callback adds no time.
            timeTaken = liftDownTime + cardInTime + liftUpTime;
        }
    }

}
