/*
 * Destroys its own GameObject once a timer of delayTimeMs milliseconds, started in Awake, fires.
 * If the object is destroyed some other way first, OnDestroy disposes the pending timer so its
 * callback does not run.
 */
using System;
using UniRx;
using UnityEngine;

namespace Components.GamePropsStore.Scripts.View
{
    public class DelayDestroy : MonoBehaviour
    {
        [SerializeField]
        private long delayTimeMs;

        private IDisposable _disposable;
        
        private bool _destroyFlag;
        private void Awake()
        {
            _disposable = Observable.Timer(TimeSpan.FromMilliseconds(delayTimeMs))
                .Subscribe(_ =>
                {
                    _destroyFlag = true;
                    Destroy(gameObject);
                });
        }

        private void OnDestroy()
        {
            // The flag is set only by the timer callback, so disposal happens only when
            // destruction came from elsewhere.
            if (!_destroyFlag)
            {
                _disposable?.Dispose();
            }
        }
    }
}
