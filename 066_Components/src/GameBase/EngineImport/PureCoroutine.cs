/*
 * Wraps a MonoBehaviour so that at most one coroutine started through Start is tracked at a time.
 * Also offers static IEnumerator builders for endless loops, conditional waits and delays that any
 * runner can start. Start and Stop share the coroutine field: Start stops the tracked routine
 * before storing and starting the new one.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Manage and run a coroutine on a GameObject
/// </summary>
namespace GameBase.EngineImport
{
    public class PureCoroutine
    {
        public Func<IEnumerator, Coroutine> Start { get; protected set; }
        public Action Stop { get; protected set; }
        public Func<IEnumerator, Coroutine> StartCoroutine { get; protected set; }

        /// <summary>
        /// The enumerator last passed to Start. Stop clears it, but it stays set after the routine
        /// finishes on its own.
        /// </summary>
        private IEnumerator coroutine;
        protected PureCoroutine() { }

        public PureCoroutine(MonoBehaviour parent)
        {
            Stop = () =>
            {
                if (coroutine != null)
                {
                    parent.StopCoroutine(coroutine);
                    coroutine = null;
                }
            };

            Start = routine =>
            {
                // Stop the coroutine if its already running
                Stop();
                // Start running the coroutine then store it
                coroutine = routine;
                return parent.StartCoroutine(coroutine);
            };

            // Starts routines without tracking them, so Stop and later Start calls do not affect
            // them.
            StartCoroutine = parent.StartCoroutine;
        }

        /// <summary>
        /// Call callback every interval, endlessly
        /// </summary>
        /// <param name="callback"></param>
        /// <param name="interval"></param>
        /// <param name="delayFirst">由于yield return 时间后在执行callback函数所以</param>
        /// <returns></returns>
        public static IEnumerator Loop(Action callback, float interval, bool delayFirst = false)
        {
            // Never ends by itself, so the runner must stop it. delayFirst moves the first
            // callback one interval later.
            if (delayFirst)
            {
                yield return new WaitForSeconds(interval);
            }
            while (true)
            {
                callback?.Invoke();
                yield return new WaitForSeconds(interval);
            }
        }
        /// <summary>
        /// 每隔interval检查waitCondition直到waitCondition为false为止，调用onComplete
        /// </summary>
        /// <param name="waitCondition"></param>
        /// <param name="interval"></param>
        /// <param name="onComplete"></param>
        /// <param name="timeOut"></param>
        /// <param name="delayFirst"></param>
        /// <param name="delayWaitDone"></param>
        /// <returns></returns>
        public static IEnumerator WaitWhile(Func<bool> waitCondition, float interval, System.Action onComplete, float timeOut = 0, float delayFirst = 0, float delayWaitDone = 0)
        {
            if (delayFirst > 0)
            {
                yield return new WaitForSeconds(delayFirst);
            }
            // The outer loop means timeOut does not end the wait. With interval 0.5 and timeOut 2,
            // the inner loop yields four times, waits delayWaitDone, and starts another round if
            // the condition still holds. onComplete runs once the condition is false.
            while (waitCondition())
            {
                // 等等
                float waitTime = 0;
                while (waitCondition() && (timeOut <= 0 || waitTime < timeOut))
                {
                    yield return new WaitForSeconds(interval);
                    waitTime += interval;
                }
                if (delayWaitDone > 0)
                {
                    yield return new WaitForSeconds(delayWaitDone);
                }
            }

            onComplete();
        }
        /// <summary>
        /// A negative delay skips the wait, so the callback runs on the first step. A zero delay
        /// still yields one WaitForSeconds(0).
        /// </summary>
        public static IEnumerator Delay(Action callback, float delay)
        {
            if (delay >= 0)
            {
                yield return new WaitForSeconds(delay);
            }
            callback?.Invoke();
        }
    }
}
