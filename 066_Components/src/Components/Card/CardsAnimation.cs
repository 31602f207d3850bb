/*
 * Runs a card-list animation together with the events tied to it. Run highlights every card when
 * isChangeMaterial is set and lets the subclass's Exec animate a non-empty list. It then builds a
 * DOTween sequence spanning AnimTimeWithoutStartDelay plus delayStartTime, inserts each configured
 * event at its computed time, and returns GetBlockTime. Sequences are stored per list under the
 * list's hash code, so a new run for a list kills the pending callbacks of the previous run.
 * Direct and Simple hand out shared SimpleAnim instances that either snap cards into place or
 * tween them over 0.5 seconds.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;

namespace Components.Card
{
    public abstract partial class CardsAnimation : MonoBehaviour, ICardsAnimation
    {
        [Header("动画延时开始时间（秒）")]
        [SerializeField] protected float delayStartTime;
        [Header("阻塞后续动画的时间，包含了延时开始时间（秒）")]
        [SerializeField] float blockTime;

        [Cheers.Help("通过该列表配置在特定时间节点触发调用的事件。\n"
            + "Norm. Time: 标准化时间，0代表动画开始，1代表动画结束。\n"
            + "Ignore Delay用于设置是否忽略前置延时\n", IsExpanded = true)]
        [SerializeField]
        List<CardsAnimEvent> events = new List<CardsAnimEvent>();

        [SerializeField] bool isChangeMaterial;
        Dictionary<int, Sequence> cardListTweens = new Dictionary<int, Sequence>();

        static SimpleAnim directAnim;
        static SimpleAnim simpleAnim;

        #region 子类需实现的方法...
        public abstract float AnimTimeWithoutStartDelay(CardListObject cards, CardListObject newCards);
        public abstract void Exec(CardListObject cards, CardListObject newCards, ICardsLayout layout);
        #endregion

        #region ICardsAnimation ...
        public virtual float GetBlockTime(CardListObject cards, CardListObject newCards, ICardsLayout layout)
        {
            // Ignores its arguments; subclasses override it when the wait should depend on the
            // cards.
            return this.blockTime;
        }

        private void ChangeMaterialOnStart(CardListObject cards)
        {
            if (isChangeMaterial == false)
            {
                return;
            }

            foreach (var card in cards)
            {
                card.ColorMode = CardColor.Highlight;
            }
        }

        public float Run(CardListObject cards, CardListObject newCards, ICardsLayout layout)
        {
            ChangeMaterialOnStart(cards);

            if (!cards.IsEmpty)
            {
                Exec(cards, newCards, layout);
            }
            // For an empty list Exec is skipped and 0 is passed, so every event fires immediately.
            MakeEventSequence(cards.IsEmpty ? 0 : AnimTimeWithoutStartDelay(cards, newCards), cards, newCards, layout);
            return GetBlockTime(cards, newCards, layout);
        }

        public static ICardsAnimation Direct
        {
            get
            {
                // Created on first access and then shared by every caller, since the field is
                // static.
                if (directAnim == null)
                {
                    directAnim = new SimpleAnim(0);
                }
                return directAnim;
            }
        }

        public static ICardsAnimation Simple
        {
            get
            {
                if (simpleAnim == null)
                {
                    simpleAnim = new SimpleAnim(0.5f);
                }
                return simpleAnim;
            }
        }
        #endregion

        protected void KillEventSequence(CardListObject cardList)
        {
            // The key is the list's hash code, so two lists with equal hash codes share one slot.
            var key = cardList.GetHashCode();
            Sequence seq;
            if (!cardListTweens.TryGetValue(key, out seq))
            {
                return;
            }
            seq.Kill();
            cardListTweens.Remove(key);
        }

        protected void MakeEventSequence(float animDuration, CardListObject cards, CardListObject newCards, ICardsLayout layout)
        {
            KillEventSequence(cards);

            // Example: animDuration 0.4 and delayStartTime 0.2 give a 0.61-second interval; an
            // empty list gives 0.
            float totalDuration = cards.IsEmpty ? 0 : (animDuration + delayStartTime + 0.01f);
            var seq = DOTween.Sequence().AppendInterval(totalDuration);
            foreach (var node in events)
            {
                var time = cards.IsEmpty ? 0 : node.GetActualTime(totalDuration, delayStartTime);
                // Events whose time comes out exactly 0 are fired synchronously instead of being
                // inserted, so they run before Run returns.
                if (time == 0)
                {
                    node.Fire(cards, newCards, layout);
                }
                else
                {
                    seq.InsertCallback(time,
                        () => node.Fire(cards, newCards, layout));
                }
            }
            cardListTweens[cards.GetHashCode()] = seq;
        }
    }
}
