/*
 * Plays the animation clip assigned to a seat, picked by the seat enum's integer value, and
 * returns the clip length so the caller knows how long the effect runs. Each play attaches an
 * AutoDestroyEffect bound to the Animation. The card-list overload moves the object to the origin
 * and takes the seat from the first card's area index; a null or empty list returns 0.
 */
using Components.Card;
using ChinesePokerAI;
using GameBase;
using UnityEngine;

namespace PDK
{
	[RequireComponent(typeof(Animation))]
    public class AirplaneFx : MonoBehaviour, ICardEffectPlayer
    {
        public AnimationClip[] seatAnimations;

        public float Play(TSeatType st)
        {
            var aniClip = seatAnimations[(int)st];
            var anim = GetComponent<Animation>();
            anim.clip = aniClip;
            var auto = gameObject.AddComponent<AutoDestroyEffect>(); 
            anim.Play(PlayMode.StopAll);
            auto.m_Animation = anim;
            return aniClip.length;
        }

        public float Play(CardListObject cards, CardListObject newCards, ICardsLayout layout)
        {
            if (cards == null || cards.IsEmpty) return 0;
            this.transform.position = Vector3.zero;
            int areaIdx = cards[0].cardArea.areaIndex;
            return Play((TSeatType)areaIdx);
        }
    }
 
}
