/*
 * Runs a countdown by starting a coroutine from CountDownHelper and turning each tick into a
 * UnityEvent carrying the remaining time and a total. StartCountDown first stops any running
 * coroutine, so only one countdown runs at a time. OnTimer stores the remaining time, raises the
 * event, and stops the coroutine once the value drops below zero.
 */
using System;
using DG.Tweening;
using UniRx;
using UnityEngine;
using UnityEngine.Events;

namespace Components.CountDown
{
    public class CountDown
        : MonoBehaviour
    {
        public float LastTime { get; private set; }
        public float TotalTime { get; private set; }

        private Coroutine m_timeDownCoroutine;
        private float keyTime;
        
        public CountDownEvent OnCountDownEvent = new CountDownEvent();
        
        public float TickDuration = 0.2f;

        public void StartCountDown(float seconds, float totalSeconds = -1)
        {
            Stop();
            // A totalSeconds of zero or less, including the default -1, falls back to seconds:
            // StartCountDown(10) gives TotalTime 10, while StartCountDown(5, 30) gives TotalTime
            // 30, so listeners can show 5 of 30.
            TotalTime = (totalSeconds > 0) ? totalSeconds : seconds;
            m_timeDownCoroutine = StartCoroutine(CountDownHelper.CountDownCoroutine(seconds, TickDuration, OnTimer));
        }

        protected virtual void OnTimer(float lastSeconds)
        {
            LastTime = lastSeconds;
            ProcessEvents();
            // The event fires before this check, so listeners also receive the final negative
            // value.
            if (lastSeconds < 0)
            {
                Stop();
            }
        }

        private void ProcessEvents()
        {
            OnCountDownEvent.Invoke(LastTime, TotalTime);
        }

        public virtual void Stop()
        {
            if (m_timeDownCoroutine != null)
            {
                StopCoroutine(m_timeDownCoroutine);
                m_timeDownCoroutine = null;
            }
        }
    }
    
    [Serializable]
    public class CountDownEvent : UnityEvent<float, float>
    {
        
    }
}
