/*
 * Scrolls a target RectTransform sideways in an endless loop when it is wider than its valid
 * range. StartMoveX returns one loop's length in seconds, or 0 when the target fits and is just
 * reset to x = 0. Stop and any restart kill the running sequence, and its onKill puts the target
 * back at x = 0.
 */
using DG.Tweening;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace Components.ServerEvent.View
{
    public class AutoMoveRectTransform : MonoBehaviour
    {
        [SerializeField]
        private RectTransform validRange;
        [SerializeField]
        private RectTransform target;
        [SerializeField]
        private float startPauseSeconds = 0.3f;
        [SerializeField]
        private float stopPauseSeconds = 0.3f;
        [SerializeField]
        private float timePerUnit = 0.02f;
        
        [Cheers.ClickMe]
        public float StartMoveX()
        {
            DOTween.Kill(this);

            float start = 0, end = validRange.sizeDelta.x - target.sizeDelta.x;
            if (end >= 0)
            {
                PlayDefaultState();
                return 0f;
            }

            // Example: a range 200 wide and a target 300 wide give end = -100 and time = 100 *
            // 0.02 = 2 s, so one loop lasts 0.3 + 2 + 0.3 = 2.6 s.
            float time = Mathf.Abs(end - start) * timePerUnit;
            var sequence = DOTween.Sequence()
                .SetId(this)
                .AppendCallback(PlayDefaultState)
                .AppendInterval(startPauseSeconds)
                .Append(target.DOAnchorPosX(end, time)
                    .SetEase(Ease.Linear))
                .AppendInterval(stopPauseSeconds)
                .SetLoops(-1);
            sequence.onKill = PlayDefaultState;
            return startPauseSeconds + time + stopPauseSeconds;

            void PlayDefaultState()
            {
                target.anchoredPosition = target.anchoredPosition.WithNewX(start);
            }
        }

        [Cheers.ClickMe]
        public void Stop()
        {
            DOTween.Kill(this);
        }
    }
}
