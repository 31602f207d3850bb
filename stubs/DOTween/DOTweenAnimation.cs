// Stand-in for DOTween Pro's DOTweenAnimation component: holds the tween it builds; a timed tween of its duration, since scenes (and so its animated property) are not read.
using UnityEngine;

namespace DG.Tweening
{
    public class DOTweenAnimation : MonoBehaviour
    {
        public Tween tween;
        public float delay, duration = 1;
        public Ease easeType = Ease.OutQuad;
        public int loops = 1;
        public LoopType loopType;
        public string id = "";
        public bool autoPlay = true, autoKill = true;

        void Awake()
        {
            tween = DOTween.Sequence().AppendInterval(duration).SetDelay(delay).SetLoops(loops, loopType)
                .SetAutoKill(autoKill).SetId(string.IsNullOrEmpty(id) ? (object)this : id).SetTarget(this);
            if (!autoPlay) tween.Pause();
        }

        public void DOPlay() => tween?.Play();
        public void DOPause() => tween?.Pause();
        public void DORestart() => tween?.Restart();
        public void DOKill() => tween?.Kill();
    }
}
