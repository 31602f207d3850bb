using System;
using System.Collections.Generic;
using clojure.lang;

namespace Nornerio.ClojureTool
{
    /// <summary>
    /// Reads Clojure values from C#: lookups and casts that give null or the given default where
    /// the value is missing or of another kind, instead of throwing.
    /// </summary>
    public static class ClojureObjectConverter
    {
        /// <summary>
        /// (get coll key); nil for a nil coll or a missing key.
        /// </summary>
        public static object Get(this object coll, object key) => RT.get(coll, key);

        /// <summary>
        /// Clojure truth: only nil and false are false. A nil value gives the default.
        /// </summary>
        public static bool CastBool(this object o, bool defaultValue = false)
            => o == null ? defaultValue : RT.booleanCast(o);

        public static int CastInt(this object o, int defaultValue = 0)
            => IsNumber(o) ? (o is double || o is float ? (int)Convert.ToDouble(o) : Convert.ToInt32(o)) : defaultValue;

        public static long CastLong(this object o, long defaultValue = 0)
            => IsNumber(o) ? (o is double || o is float ? (long)Convert.ToDouble(o) : Convert.ToInt64(o)) : defaultValue;

        public static float CastFloat(this object o, float defaultValue = 0f)
            => IsNumber(o) ? Convert.ToSingle(o) : defaultValue;

        public static string CastString(this object o, string defaultValue = null) => o as string ?? defaultValue;

        public static Keyword CastKeyword(this object o) => o as Keyword;

        public static IPersistentMap CastMap(this object o) => o as IPersistentMap;

        public static IPersistentVector CastVector(this object o) => o as IPersistentVector;

        public static IPersistentSet CastSet(this object o) => o as IPersistentSet;

        public static IFn CastFn(this object o) => o as IFn;

        /// <summary>
        /// A one-argument function as a delegate; anything that is no function gives null.
        /// </summary>
        public static Func<object, object> CastFunc(this object o) => o is IFn fn ? fn.invoke : null;

        /// <summary>
        /// The items of any seqable value, lazily; nil gives no items.
        /// </summary>
        public static IEnumerable<object> CastEnumerable(this object o)
        {
            for (var s = RT.seq(o); s != null; s = s.next())
                yield return s.first();
        }

        public static IEnumerator<object> ToEnumerator(this ISeq seq) => CastEnumerable(seq).GetEnumerator();

        private static bool IsNumber(object o)
            => o is long || o is int || o is double || o is float || o is short || o is byte || o is decimal
               || o is sbyte || o is ushort || o is uint || o is ulong;
    }
}
