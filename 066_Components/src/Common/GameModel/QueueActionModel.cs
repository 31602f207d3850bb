/*
 * Queued action that runs an optional pre-callback, waits a fixed number of seconds through
 * Unity's WaitForSeconds, then runs an optional main callback.
 */
using System.Threading.Tasks;
using ViewComponents.Async;
using UnityEngine;
using System;

namespace Common.GameModel
{
    public class QueueActionModel
    {
        private readonly Action _preCallback;
        private readonly float _seconds;
        private readonly Action _callback;

        public QueueActionModel(float seconds, Action callback = null, Action preCallback = null)
        {
            _seconds = seconds;
            _callback = callback;
            _preCallback = preCallback;
        }

        /// <summary>
        /// Runs those steps in order on one model; either callback may be null, and the main
        /// callback runs only after the wait completes.
        /// </summary>
        public static async Task Subscriber(QueueActionModel model)
        {
            model._preCallback?.Invoke();
            // 要改用SimpleActionAwaiter后，直接用UniTask.Delay会死锁。
            await new WaitForSeconds(model._seconds).GetAwaiter();
            model._callback?.Invoke();
        }
    }
}
