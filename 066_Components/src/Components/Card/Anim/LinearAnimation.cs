/*
 * Moves, rotates and scales all cards at once to the layout's sorted target transforms with
 * DOTween. Each of the three channels runs over its own slice of animTime, given by a normalized
 * start and end pair. An animTime of zero places the cards immediately.
 */
using DG.Tweening;
using UnityEngine;

namespace Components.Card.Anim
{
    public class LinearAnimation : CardsAnimation
    {
        [SerializeField]
        private float animTime = 1f; //动画速度
        
        
        //特指子动画从哪里开始，到哪里结束，于动画时间的关系
        [Header("[开始，结束]，AnimTime归一化值.[0,1]表示从头变到尾。[0,0]表示开始就变化。[1,1]表示结束才变化")] 
        [SerializeField] private Vector2 postionRun = new Vector2(0f, 1f);
        [SerializeField] private Vector2 rotationRun = new Vector2(0f, 1f);
        [SerializeField] private Vector2 scaleRun = new Vector2(0f, 1f);
        
        public override void Exec(CardListObject cards, CardListObject newCards, ICardsLayout layout)
        {
            layout.Sort(cards, newCards);
            var targetTrans = layout.Calculate(cards);

            //动画时间为0特殊处理，立即到达
            if (animTime == 0)
            {
                for (int i = 0; i < cards.Count; i++)
                {
                    var card = cards[i];
                    var transformData = targetTrans[i];
                    // Stops any running tweens before the transform is set directly, so none of
                    // them overwrite the final values.
                    card.transform.DOKill(false);
                    card.transform.localScale = transformData.scale;
                    card.transform.localRotation = transformData.rotation;
                    card.transform.localPosition = transformData.position;
                }
                return;
            }

            // Cal turns [start, end] into (delay, duration); for example, [0.25, 0.75] with
            // animTime 2 gives a 0.5s delay and a 1s duration.
            var p_target_time = Cal(postionRun) * animTime;
            var r_target_time = Cal(rotationRun) * animTime;
            var s_target_time = Cal(scaleRun) * animTime;

            for (int i = 0; i < cards.Count; i++)
            {
                var card = cards[i];
                var transformData = targetTrans[i];
                card.transform.DOKill(false);

                card.transform.DOLocalRotateQuaternion(transformData.rotation, r_target_time.y)
                    .SetDelay(delayStartTime + r_target_time.x);
                card.transform.DOLocalMove(transformData.position, p_target_time.y)
                    .SetDelay(delayStartTime + p_target_time.x);
                card.transform.DOScale(transformData.scale, s_target_time.y)
                    .SetDelay(delayStartTime + s_target_time.x);
            }
        }

        private Vector2 Cal(Vector2 run)
        {
            // Duration is end minus start, so [1, 1] gives a zero-length change at the end of the
            // animation.
            return new Vector2(run.x, run.y-run.x);
        }

        public override float AnimTimeWithoutStartDelay(CardListObject cards, CardListObject newCards)
        {
            // Reports animTime alone, since channel windows inside [0, 1] end within it.
            return animTime;
        }
    }
}
