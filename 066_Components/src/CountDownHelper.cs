using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Countdowns that report the seconds left every tick, starting with the full time; the last
/// report is the first negative one, which callers take as the end.
/// </summary>
public static class CountDownHelper
{
    public static IEnumerator CountDownCoroutine(float seconds, float tickDuration, Action<float> onTimer)
    {
        var end = Time.time + seconds;
        while (true)
        {
            var last = end - Time.time;
            onTimer(last);
            if (last < 0f) yield break;
            yield return new WaitForSeconds(tickDuration);
        }
    }

    public static Coroutine StartCountDown(MonoBehaviour host, float seconds, float tickDuration, Action<float> onTimer)
    {
        return host.StartCoroutine(CountDownCoroutine(seconds, tickDuration, onTimer));
    }
}
