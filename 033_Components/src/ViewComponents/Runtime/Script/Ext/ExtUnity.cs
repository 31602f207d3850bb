/*
 * Extension helpers for Unity events, object lookup, world rectangles and destruction, plus two
 * coroutine yield instructions: one released by an explicit call, one released when a polled value
 * equals a target. The destroy helpers skip null or destroyed objects.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace ViewComponents.Runtime.Script.Ext
{
    public static class ExtUnity
    {
        /// <summary>
        /// RemoveAllListeners clears only listeners added from script, so persistent Inspector
        /// listeners still fire alongside call.
        /// </summary>
        public static void SetListener (this UnityEvent eve, UnityAction call)
        {
            eve.RemoveAllListeners();
            eve.AddListener (call);
        }

        /// <summary>
        /// Turns every persistent listener Off rather than removing it, and returns the event so
        /// calls can be chained.
        /// </summary>
        public static UnityEvent DisablePersistentListeners (this UnityEvent eve)
        {
            for (var i = 0; i < eve.GetPersistentEventCount (); i++)
            {
                eve.SetPersistentListenerState (i, UnityEventCallState.Off);
            }

            return eve;
        }

        public static bool HasPersistentListener (this UnityEvent eve, UnityAction listener)
        {
            for (var i = 0; i < eve.GetPersistentEventCount (); i++)
            {
                // A match needs the same target object and the same method name; parameter lists
                // are not compared, so overloads that share a name count as the same listener.
                if (object.Equals (listener.Target, eve.GetPersistentTarget (i)) &&
                    listener.Method.Name.Equals (eve.GetPersistentMethodName (i)))
                {
                    return true;
                }
            }

            return false;
        }

        public static void SetListener<T> (this UnityEvent<T> eve, UnityAction<T> call)
        {
            eve.RemoveAllListeners();
            eve.AddListener (call);
        }

        public static UnityAction ToUnityAction (this Action action)
        {
            return new UnityAction (action);
        }

        public static UnityAction<T> ToUnityAction<T> (this Action<T> action)
        {
            return new UnityAction<T> (action);
        }

        /// <summary>
        /// The null check uses Unity's equality, so a destroyed object also gives null; a
        /// GameObject is searched with GetComponent, and any other object is cast, giving null when
        /// it is not a T.
        /// </summary>
        public static T ParseComponent<T> (this UnityEngine.Object obj) where T : class
        {
            if (obj == null)
            {
                return null;
            }
            else if (obj is GameObject go)
            {
                return go.GetComponent<T>();
            }
            else
            {
                return obj as T;
            }
        }

        public static Rect GetRectInWorld(this RectTransform rectTransform)
        {
            return rectTransform.GetRectInWorld(rectTransform.rect);
        }

        /// <summary>
        /// Maps two opposite corners through localToWorldMatrix and takes the minimum and the
        /// absolute difference, so a mirrored transform still gives a positive size: the rect
        /// (0,0)-(100,50) under an x scale of -2 starts at x -200 with width 200.
        /// </summary>
        public static Rect GetRectInWorld(this RectTransform rectTransform, Rect rect)
        {
            Matrix4x4 localToWorld = rectTransform.localToWorldMatrix;
            Vector3 worldMax = localToWorld.MultiplyPoint(rect.max);
            Vector3 worldMin = localToWorld.MultiplyPoint(rect.min);
            return new Rect(Mathf.Min(worldMax.x, worldMin.x), Mathf.Min(worldMax.y, worldMin.y), Mathf.Abs(worldMax.x - worldMin.x),
                Mathf.Abs(worldMax.y - worldMin.y));
        }

        /// <summary>
        /// Destroy 下一帧执行
        /// </summary>
        /// <param name="object"></param>
        public static void SafeDestroy(this UnityEngine.Object @object)
        {
            if(@object == null)
                return;
            UnityEngine.Object.Destroy(@object);
        }
        
        
        /// <summary>
        /// Destroy 立即执行
        /// </summary>
        /// <param name="obj"></param>
        public static void SafeDestroyImmediate(this UnityEngine.Object obj)
        {
            if (obj != null)
            {
                UnityEngine.Object.DestroyImmediate(obj);
            }
        }
    }

    /// <summary>
    /// 等待知道被调用
    /// </summary>
    public class WaitForSignal : CustomYieldInstruction
    {
        /// <summary>
        /// Unity polls this every frame; once Trigger has run, the instance stays released.
        /// </summary>
        public override bool keepWaiting => _waiting;

        public void Trigger()
        {
            _waiting = false;
        }

        private bool _waiting = true;
    }

    /// <summary>
    /// 等待知道值达到要求
    /// </summary>
    public class WaitForValue<T> : CustomYieldInstruction
    {
        private readonly Func<T> _valueGetter;
        private readonly T _target;
        private readonly IEqualityComparer<T> _equalityComparer;

        /// <summary>
        /// Calls the getter on every poll, so the coroutine resumes on the first frame the value
        /// equals the target under the default comparer.
        /// </summary>
        public override bool keepWaiting => !_equalityComparer.Equals(_valueGetter.Invoke(), _target);

        public WaitForValue(Func<T> valueGetter, T target)
        {
            _equalityComparer = EqualityComparer<T>.Default;
            _valueGetter = valueGetter;
            _target = target;
        }
    }
}
