/*
 * Coroutine tweens for a Transform's local position, rotation and scale, and for a Graphic's
 * colour. Time is measured with Time.realtimeSinceStartup, so Time.timeScale does not affect them.
 * Each loop yields a frame, applies the value for the progress it computed before yielding, and
 * snaps to the exact target once progress reaches 1. Only PositionToTarget starts its own
 * coroutine; the others return an IEnumerator that the caller must pass to StartCoroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Common;
using UnityEngine.UI;

using Object = UnityEngine.Object;

static class CoroutineAnimCreator
{

    #region Start Coroutine

    public static void PositionToTarget(MonoBehaviour obj, float duration, Vector3 to,
        AnimationCurve curve = null, Action callBack = null)
    {
        // The coroutine runs on obj and moves obj's own transform, so it depends on that object
        // staying alive and active.
        obj.StartCoroutine(CoPositionToTarget(obj.transform, duration, to, curve, callBack));
    }

    #endregion


    #region Coroutine

    public static IEnumerator CoPositionToTarget(Transform obj, float duration, Vector3 to,
        AnimationCurve curve = null, Action callBack = null)
    {
        float timeStart = Time.realtimeSinceStartup;
        Vector3 fromPos = obj.localPosition;
        Vector3 dis = to - obj.localPosition;
        if (curve == null)
        {
            // With no curve given, a linear curve from (0,0) to (1,1) is used.
            curve = new AnimationCurve();
            curve.AddKey(0, 0);
            curve.AddKey(1, 1);
        }

        // Progress is the elapsed fraction. Example: with duration 2 and 0.5 s elapsed, progress
        // is 0.25.
        float progress = (Time.realtimeSinceStartup - timeStart) / duration;
        try
        {
            while (progress < 1)
            {
                yield return null;
                // Uses the progress computed before the yield, so each frame shows the value from
                // one frame earlier.
                float value = curve.Evaluate(progress);

                obj.localPosition = fromPos + dis * value;

                progress = (Time.realtimeSinceStartup - timeStart) / duration;
            }
            
            // The loop exits once progress reaches 1 without applying it, so the exact target is
            // set here.
            obj.localPosition = to;
        }
        finally
        {
            // Because the callback sits in finally, it also runs if the loop throws or the
            // enumerator is disposed early.
            callBack?.Invoke();
        }
    }

    public static IEnumerator RotationToTarget(Transform obj, float duration, Vector3 to,
        AnimationCurve curve = null, Action callBack = null)
    {
        float timeStart = Time.realtimeSinceStartup;
        Quaternion fromRot = obj.localRotation;
        Quaternion toRot = Quaternion.Euler(to);
        if (curve == null)
        {
            curve = new AnimationCurve();
            curve.AddKey(0, 0);
            curve.AddKey(1, 1);
        }

        float progress = (Time.realtimeSinceStartup - timeStart) / duration;
        while (progress < 1)
        {
            yield return null;
            // Interpolates between the start and target rotations by the raw elapsed fraction.
            obj.localRotation = Quaternion.Lerp(fromRot, toRot, progress);

            progress = (Time.realtimeSinceStartup - timeStart) / duration;
        }
        obj.localRotation = toRot;
        if (callBack != null) callBack();
    }

    public static IEnumerator ScaleTo(Transform obj, float duration, Vector3 to,
        AnimationCurve curve = null, Action callBack = null)
    {
        float timeStart = Time.realtimeSinceStartup;
        Vector3 fromScale = obj.localScale;
        // Start scale and distance are captured once, so scale changes made elsewhere during the
        // tween are overwritten.
        Vector3 dis = to - fromScale;
        if (curve == null)
        {
            curve = new AnimationCurve();
            curve.AddKey(0, 0);
            curve.AddKey(1, 1);
        }

        float progress = (Time.realtimeSinceStartup - timeStart) / duration;
        while (progress < 1)
        {
            yield return null;
            float value = curve.Evaluate(progress);

            obj.localScale = fromScale + dis * value;

            progress = (Time.realtimeSinceStartup - timeStart) / duration;
        }
        obj.localScale = to;
        if (callBack != null) callBack();
    }

    public static IEnumerator ColorToTarget(Graphic obj, float duration, Color to,
        AnimationCurve curve = null, Action callBack = null)
    {
        var timeStart = Time.realtimeSinceStartup;
        var from = obj.color;
        // Colour difference is taken per channel, alpha included.
        var dis = to - from;
        if (curve == null)
        {
            curve = new AnimationCurve();
            curve.AddKey(0, 0);
            curve.AddKey(1, 1);
        }

        var progress = (Time.realtimeSinceStartup - timeStart) / duration;
        while (progress < 1)
        {
            yield return null;
            var value = curve.Evaluate((float) progress);

            obj.color = from + dis * value;

            progress = (Time.realtimeSinceStartup - timeStart) / duration;
        }
        obj.color = to;
        if (callBack != null) callBack();
    }

    public static IEnumerator DelayAction(float delay, Action action)
    {
        // WaitForSeconds uses scaled time, unlike the tweens above.
        yield return new WaitForSeconds(delay);
        action();
    }
    
    /// <summary>
    /// Waits for an already running coroutine to finish, then runs the action. The returned
    /// enumerator must itself be started.
    /// </summary>
    public static IEnumerator Then(this Coroutine first, Action action)
    {
        yield return first;
        action?.Invoke();
    }
    #endregion
}
