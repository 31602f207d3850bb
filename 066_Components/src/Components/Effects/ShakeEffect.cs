/*
 * Rocks the transform between -rotateValue and +rotateValue in an endless linear yoyo rotation
 * that starts after a random delay of up to randomDelay, so several instances fall out of step.
 * Awake records the resting angles. StopShake cancels the pending timer and the tweens and
 * restores those angles, and it also runs on disable.
 */
using System;
using DG.Tweening;
using UniRx;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Components.Effects
{
    // 精灵震动
    public class ShakeEffect
        : MonoBehaviour
    {
        [SerializeField]
        private float rotateRate = 5;
        [SerializeField]
        private Vector3 rotateValue;
        [SerializeField]
        private float randomDelay = .2f;

        private Vector3 _originalAngle;

        private IDisposable _disposable;

        private void Awake()
        {
            _originalAngle = transform.localEulerAngles;
        }

        public void StartShake()
        {
            StopShake();

            transform.localEulerAngles = -rotateValue;
            float randomSeconds = Random.Range(0, randomDelay);
            _disposable = Observable.Timer(TimeSpan.FromSeconds(randomSeconds))
                .Subscribe(_ =>
                {
                    // One swing takes 1 / rotateRate seconds: a rate of 5 gives 0.2 s per swing
                    // and 0.4 s for a full back-and-forth.
                    transform.DOLocalRotate(rotateValue, 1f / rotateRate)
                        .SetLoops(-1, LoopType.Yoyo)
                        .SetEase(Ease.Linear);
                });
        }

        public void StopShake()
        {
            _disposable?.Dispose();
            // DOKill stops every tween on this transform, including tweens that other code started
            // on it.
            transform.DOKill();
            transform.localEulerAngles = _originalAngle;
        }

        private void OnDisable()
        {
            StopShake();
        }
    }
}
