/*
 * Runs a countdown and shows the remaining whole seconds in a Text. StartCountDown passes OnTimer
 * to CountDownHelper's coroutine as its tick callback. OnTimer stores LastTime, handles the
 * WarningSec window, and calls Stop once time goes negative, which raises End.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class CountDownBase : MonoBehaviour
{
    public enum EventType
    {
        End,
        Warning
    }

    [Serializable]
    public class CountDownEvent : UnityEvent<EventType>
    {

    }

    public Text CountDownText;
    public float WarningSec = 5;
    public float TickDuration = 0.1f;
    public CountDownEvent OnCountDownEvent = new CountDownEvent();
    public float LastTime { get; private set; }

    private bool m_isWarning = false;

    // Holds our running method for coroutine so we can stop it later
    private Coroutine m_timeDownCoroutine;

    public virtual void StartCountDown(float seconds)
    {
        // A zero or negative length runs no countdown but still raises End at once.
        if (seconds <= 0)
        {
            Stop();
            return;
        }
            

        if (m_timeDownCoroutine != null)
        {
            // Stop any currently running timers before starting a new one
            StopCoroutine(m_timeDownCoroutine);
        }

        m_timeDownCoroutine = StartCoroutine(
            CountDownHelper.CountDownCoroutine(seconds, TickDuration, OnTimer));
    }

    protected virtual void OnTimer(float lastSeconds)
    {
        LastTime = lastSeconds;

        if(lastSeconds < 0)
        {
            Stop();
            return;
        }

        if (lastSeconds <= WarningSec)
        {
            // The argument is true only on the first tick inside the warning window; m_isWarning
            // stays set until Stop.
            OnWarnTime( !m_isWarning);
            m_isWarning = true;

        }

        UpdateVeiw(lastSeconds);
    }

    protected virtual void OnWarnTime(bool firstWarn)
    {
        // The base class raises Warning on every warning tick after the first.
        if (!firstWarn)
            OnCountDownEvent.Invoke(EventType.Warning);
    }

    protected virtual void UpdateVeiw(float lastSeconds)
    {
        // Rounds up, so 4.2 seconds shows 5.
        CountDownText.text = Mathf.CeilToInt(lastSeconds).ToString();
    }

    public virtual void Stop()
    {
        if (m_timeDownCoroutine != null)
        {
            StopCoroutine(m_timeDownCoroutine);
            m_timeDownCoroutine = null;
        }

        m_isWarning = false;
        // End is raised on every Stop call, even with no countdown running.
        OnCountDownEvent.Invoke(EventType.End);
    }
}
