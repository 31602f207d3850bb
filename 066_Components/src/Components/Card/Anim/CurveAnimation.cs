/*
 * Animates a card list into the layout's target transforms, starting each card delayForEach
 * seconds after the previous one. Separate curves over normalized time shape each position axis,
 * the rotation and the scale. Each card's tween drives a 0-to-1 value and snaps to the exact
 * target on completion.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Components.Card.Anim
{
    public class CurveAnimation : CardsAnimation
    {
        [SerializeField] private float delayForEach;
        
        [SerializeField] private float animTime = 1f; //动画速度
        [SerializeField] private bool autoSort = true;

        /// <summary>
        /// Each curve maps normalized time to progress toward the target. The default is a straight
        /// line from 0 to 1, and values above 1 overshoot.
        /// </summary>
        public AnimationCurve postionX = new AnimationCurve(new Keyframe(0f, 0f, 0f, 0f), new Keyframe(1f, 1f, 0f, 0f));
        public AnimationCurve postionY = new AnimationCurve(new Keyframe(0f, 0f, 0f, 0f), new Keyframe(1f, 1f, 0f, 0f));
        public AnimationCurve postionZ = new AnimationCurve(new Keyframe(0f, 0f, 0f, 0f), new Keyframe(1f, 1f, 0f, 0f));
        public AnimationCurve rotation = new AnimationCurve(new Keyframe(0f, 0f, 0f, 0f), new Keyframe(1f, 1f, 0f, 0f));
        public AnimationCurve scale = new AnimationCurve(new Keyframe(0f, 0f, 0f, 0f), new Keyframe(1f, 1f, 0f, 0f));
        
        


        public override float AnimTimeWithoutStartDelay(CardListObject cards, CardListObject newCards)
        {
            // Counts delayForEach once per card; for example, animTime 1 and delayForEach 0.1 with
            // 5 cards gives 1.5.
            return animTime + delayForEach * cards.Count;
        }

        public override void Exec(CardListObject cards, CardListObject newCards, ICardsLayout layout)
        {
            if (autoSort)
            {
                layout.Sort(cards, newCards);
            }

            var targetTrans = layout.Calculate(cards);

            for (int i = 0; i < cards.Count; i++)
            {
                Transform card = cards[i].transform;

                Vector3 p0 = card.localPosition;
                Quaternion r0 = card.localRotation;
                Vector3 s0 = card.localScale;

                var transformData = targetTrans[i];

                // Position and scale are kept as offsets from the start so each curve scales a
                // delta; rotation keeps the absolute target for Slerp.
                Vector3 p1 = transformData.position - p0;
                Quaternion r1 = transformData.rotation;
                Vector3 s1 = transformData.scale - s0;
                
                // Kills earlier tweens that use this card's transform as id without completing
                // them, so a new Exec replaces a running one without jumping to its end.
                card.DOKill(false);
                DOTween.To((t) =>
                {
                    card.localRotation = Quaternion.Slerp(r0, r1, rotation.Evaluate(t));
                    card.localPosition = new Vector3(p0.x + p1.x * postionX.Evaluate(t), p0.y + p1.y * postionY.Evaluate(t), p0.z + p1.z * postionZ.Evaluate(t));
                    card.localScale = s0 + s1 * scale.Evaluate(t);
                }, 0f, 1f, animTime).SetDelay(delayStartTime + delayForEach * i).SetId(card).OnComplete(() =>
                {
                    card.localScale = s0 + s1;
                    card.localRotation = r1;
                    card.localPosition = p0 + p1;
                });
            }
        }
    }
}
