/*
 * Chains several card animations one after another in a coroutine, after delayStartTime. Every
 * step but the last uses the matching entry of layouts as an intermediate layout; the last step
 * uses the layout passed in. So layouts needs at least anims.Length - 1 entries. Each step waits
 * for the block time its Run returns before the next step starts.
 */
using System.Collections;
using UnityEngine;

namespace Components.Card.Anim
{
    public class SequenceAnimation : CardsAnimation
    {
        [SerializeField] private CardsAnimation[] anims;
        [SerializeField] private CardsLayout[] layouts;

        public override float GetBlockTime(CardListObject cards, CardListObject newCards, ICardsLayout layout)
        {
            var allBlock = 0f;

            for (int i = 0; i < anims.Length; i++)
            {
                var _layout = i != anims.Length - 1 ? layouts[i] : layout;

                // Total blocking is the sum of each step's block time, with the same layout choice
                // as RunSeq.
                allBlock += anims[i].GetBlockTime(cards, newCards, _layout);
            }

            return allBlock;
        }

        public override void Exec(CardListObject cards, CardListObject newCards, ICardsLayout layout)
        {
            StartCoroutine(RunSeq(cards, newCards, layout));
        }

        public override float AnimTimeWithoutStartDelay(CardListObject cards, CardListObject newCards)
        {
            float time = 0f;

            for (int i = 0; i < anims.Length; i++)
            {
                var anim = anims[i];
                time += anim.AnimTimeWithoutStartDelay(cards, newCards);
            }

            return time;
        }

        private IEnumerator RunSeq(CardListObject cards, CardListObject newCards, ICardsLayout layout)
        {
            yield return new WaitForSeconds(delayStartTime);
            
            for (int i = 0; i < anims.Length; i++)
            {
                var _layout = i != anims.Length - 1? layouts[i]: layout;

                var blockTime = anims[i].Run(cards, newCards, _layout);
                // A zero block time lets the next step start in the same frame.
                if (blockTime > 0)
                {
                    yield return new WaitForSeconds(blockTime);
                }
            }
        }
    }
}
