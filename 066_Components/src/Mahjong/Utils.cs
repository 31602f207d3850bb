/*
 * Shared helpers for wind rotation, client/server seat index mapping, vector formatting and a NaN
 * sentinel. It also copies arrays, tweens a number display and runs an unscaled-time delay
 * coroutine, with no state besides two static read-only fields.
 */
using System;
using System.Collections;
using UnityEngine;
using Components.UI;
using DG.Tweening;

namespace Mahjong
{
    public static class Utils
    {
        /// <summary>
        /// Sentinel for no position. Every comparison with NaN is false, so test for it with IsNaN
        /// below.
        /// </summary>
        public static readonly Vector3 InvalidVector3 = new Vector3(float.NaN, float.NaN, float.NaN);

        /// <summary>
        /// Mathf.Repeat wraps the result into 0 to 3: value 0 clockwise gives Repeat(-1, 4) = 3,
        /// and value 3 anticlockwise gives 0.
        /// </summary>
        public static WindDirection NextWind(this WindDirection thisDir, bool isClockwise)
        {
            // 逆时针自增，顺时针自减
            return (WindDirection)Mathf.Repeat((int)thisDir + (isClockwise ? -1 : 1), 4);
        }

        // 座位序转换
        // 客户端：0东1南2西3北
        // 服务器：0南1东2北3西
        private static readonly int[] mapServerSeatIdx = new int[] { 3, 0, 1, 2 };
        /// <summary>
        /// Inverse of mapServerSeatIdx: server 0 gives client 1, server 1 gives client 2, and so
        /// on.
        /// </summary>
        public static int SeatIdxServer2Client(int serverSeatIdx) { return (serverSeatIdx + 1) % 4; }
        /// <summary>
        /// Valid only for 0 to 3; any other value falls outside the table.
        /// </summary>
        public static int SeatIdxClient2Server(int clientSeatIdx) { return mapServerSeatIdx[clientSeatIdx]; }

        // vector string
        public static string StrV3(Vector3 vec) { return $"({vec.x:F4},{vec.y:F4},{vec.z:F4})"; }
        public static T[] CopyArray<T>(T[] src)
        {
            if (src == null) return null;
            var arr = new T[src.Length];
            // Shallow copy: for reference types the new array holds the same objects. A null
            // source returns null.
            Array.Copy(src, arr, arr.Length);
            return arr;
        }

        public static void PlayNumberAnimation(DigitSprite digitSprite, long value, NumberColor color, Action onComplete = null, float duration = 0.5f)
        {
            if (color != null)
            {

                var gradient = digitSprite.GetComponent<Components.UI.TextVerticalGradientColor>();
                if(gradient != null)
                {
                    gradient.colorTop = color.topColor;
                    gradient.colorBottom = color.bottomColor; 
                }
                else
                {
                    digitSprite.NumText.color = color.bottomColor;
                }

            }
            // Tweens from the current value over duration, and the completion callback sets the
            // exact target before calling onComplete.
            DOTween.To(() => digitSprite.Value, v => digitSprite.Value = v, value, duration).OnComplete(() =>
            {
                digitSprite.Value = value;
                onComplete?.Invoke();
            });
        }

        public static IEnumerator WaitForActionCo(float duration, Action onTimeout)
        {
            // Unscaled time ignores Time.timeScale. With a duration of 0 or less the loop never
            // runs, and onTimeout fires on the first step without yielding.
            var timeout = Time.unscaledTime + duration;
            while (Time.unscaledTime < timeout)
            {
                yield return null;
            }
            onTimeout?.Invoke();
        }

        public static bool IsNaN(this Vector3 vec)
        {
            return float.IsNaN(vec.x) || float.IsNaN(vec.y) || float.IsNaN(vec.z);
        }
    }
}
