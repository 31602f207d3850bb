/*
 * Converts Clojure data from UI element maps into Unity vectors and hash sets, as extension
 * methods on object. Each vector cast takes a raw float[] directly. Any other input goes through
 * ClojureObjectConverter.CastVector, and each element is converted with CastFloat. The overloads
 * without a default need every component to be present. The overloads that take a nullValue fill
 * any missing component from the matching component of that default.
 */
using System;
using System.Collections.Generic;
using Nornerio.ClojureTool;
using UnityEngine;

using ElementData = clojure.lang.IPersistentMap;
using VectorD2 = System.ValueTuple<double, double>;
using VectorD3 = System.ValueTuple<double, double, double>;
using VectorD4 = System.ValueTuple<double, double, double, double>;

namespace Nornerio.UI.Unity
{
    public static class DataConverter
    {
        /// <summary>
        /// Needs at least two elements. A shorter float[] throws IndexOutOfRangeException, and nth
        /// without a default throws on a short Clojure vector.
        /// </summary>
        public static Vector2 CastVector2(this object clojureData) 
        {
            // A float[] is read directly and skips the Clojure conversion; elements past the
            // second are ignored.
            if (clojureData is float[] arr)
            {
                return new Vector2(arr[0], arr[1]);
            }
            var vals = ClojureObjectConverter.CastVector(clojureData);
            return new Vector2(ClojureObjectConverter.CastFloat(vals.nth(0)), ClojureObjectConverter.CastFloat(vals.nth(1)));
        }

        /// <summary>
        /// Same rules as the two-component cast above, but three elements are required.
        /// </summary>
        public static Vector3 CastVector3(this object clojureData) 
        {
            if (clojureData is float[] arr)
            {
                return new Vector3(arr[0], arr[1], arr[2]);
            }
            var vals = ClojureObjectConverter.CastVector(clojureData);
            return new Vector3(ClojureObjectConverter.CastFloat(vals.nth(0)), ClojureObjectConverter.CastFloat(vals.nth(1)), ClojureObjectConverter.CastFloat(vals.nth(2)));
        }
        
        /// <summary>
        /// Missing components come from nullValue instead of throwing. For example, [3] with
        /// nullValue (0, 5) gives (3, 5), and an empty array gives nullValue itself.
        /// </summary>
        public static Vector2 CastVector2(this object clojureData, Vector2 nullValue)
        {
            if (clojureData is float[] arr)
            {
                return arr switch
                {
                    { Length: 0 } => nullValue,
                    { Length: 1 } => new Vector2(arr[0], nullValue.y),
                    _ => new Vector2(arr[0], arr[1]),
                };
            }
            
            var vals = ClojureObjectConverter.CastVector(clojureData);
            // When CastVector yields no vector, the whole default is returned.
            if (vals == null) return nullValue;

            // nth with a fallback returns that fallback for an index past the end, so a short
            // vector is padded one component at a time.
            return new Vector2(ClojureObjectConverter.CastFloat(vals.nth(0, nullValue.x)), ClojureObjectConverter.CastFloat(vals.nth(1, nullValue.y)));
        }

        public static Vector3 CastVector3(this object clojureData, Vector3 nullValue)
        {
            if (clojureData is float[] arr)
            {
                return arr switch
                {
                    { Length: 0 } => nullValue,
                    { Length: 1 } => new Vector3(arr[0], nullValue.y, nullValue.z),
                    { Length: 2 } => new Vector3(arr[0], arr[1], nullValue.z),
                    _ => new Vector3(arr[0], arr[1], arr[2]),
                };
            }
            
            var vals = ClojureObjectConverter.CastVector(clojureData);
            if (vals == null) return nullValue;

            return new Vector3(ClojureObjectConverter.CastFloat(vals.nth(0, nullValue.x)), ClojureObjectConverter.CastFloat(vals.nth(1, nullValue.y)), ClojureObjectConverter.CastFloat(vals.nth(2, nullValue.z)));
        }
        
        /// <summary>
        /// Unlike the two- and three-component overloads, this one has no float[] branch, so every
        /// input goes through CastVector.
        /// </summary>
        public static Vector4 CastVector4(this object clojureData, Vector4 nullValue)
        {
            var vals = ClojureObjectConverter.CastVector(clojureData);
            if (vals == null) return nullValue;

            return new Vector4(ClojureObjectConverter.CastFloat(vals.nth(0, nullValue.x)), ClojureObjectConverter.CastFloat(vals.nth(1, nullValue.y)), ClojureObjectConverter.CastFloat(vals.nth(2, nullValue.z)), ClojureObjectConverter.CastFloat(vals.nth(3, nullValue.w)));
        }

        public static HashSet<T> CastHashSet<T>(this object data, Func<object, T> cast)
        {
            // Anything that is not a Clojure set gives null, not an empty set.
            if (data is not clojure.lang.IPersistentSet set) return null;
            
            var targetSet = new HashSet<T>();
            var enumerator = set.seq().ToEnumerator();
            while (enumerator.MoveNext())
            {
                // Each element passes through cast. Results that compare equal collapse into one
                // entry, because HashSet.Add ignores duplicates.
                targetSet.Add(cast(enumerator.Current));
            }

            return targetSet;
        }
    }
}
