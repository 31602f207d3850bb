// Stands in for the Clojure CLR runtime's Util and Numbers (clojure.lang): Clojure '=' and hash, number category arithmetic on long and double.
using System;
using System.Collections;

namespace clojure.lang
{
    public static class Util
    {
        public static bool IsNumeric(object o)
        {
            return o is long || o is int || o is double || o is float || o is short || o is byte || o is sbyte || o is ushort || o is uint || o is ulong || o is decimal;
        }

        public static bool IsNonCharNumeric(object o) { return IsNumeric(o); }
        public static bool IsIntegral(object o) { return o is long || o is int || o is short || o is byte || o is sbyte || o is ushort || o is uint || o is ulong; }

        public static bool identical(object x, object y)
        {
            if (x is ValueType && y is ValueType) return x.Equals(y);
            return ReferenceEquals(x, y);
        }

        public static Type classOf(object x) { return x == null ? null : x.GetType(); }

        public static bool equiv(object k1, object k2)
        {
            if (ReferenceEquals(k1, k2)) return true;
            if (k1 == null || k2 == null) return false;
            if (IsNumeric(k1) && IsNumeric(k2)) return Numbers.equal(k1, k2);
            if (k1 is IPersistentCollection c1) return c1.equiv(k2);
            if (k2 is IPersistentCollection c2) return c2.equiv(k1);
            return k1.Equals(k2);
        }

        public static bool equiv(long x, long y) { return x == y; }
        public static bool equiv(double x, double y) { return x == y; }
        public static bool equiv(object x, long y) { return equiv(x, (object)y); }
        public static bool equiv(long x, object y) { return equiv((object)x, y); }
        public static bool equiv(bool x, bool y) { return x == y; }

        public static bool equals(object k1, object k2) { return ReferenceEquals(k1, k2) || (k1 != null && k1.Equals(k2)); }

        public static int hash(object o) { return o == null ? 0 : o.GetHashCode(); }

        public static int hasheq(object o)
        {
            if (o == null) return 0;
            if (o is IHashEq h) return h.hasheq();
            if (IsNumeric(o)) return Numbers.hasheq(o);
            if (o is string s) return Symbol.Murmur(s); // the same in every process, as the compiler's string hash is
            return o.GetHashCode();
        }

        public static int hashCombine(int seed, int hash) { return seed ^ (int)(hash + 0x9e3779b9 + (seed << 6) + (seed >> 2)); }

        public static int compare(object k1, object k2)
        {
            if (ReferenceEquals(k1, k2)) return 0;
            if (k1 == null) return -1;
            if (k2 == null) return 1;
            if (IsNumeric(k1) && IsNumeric(k2)) return Numbers.compare(k1, k2);
            if (k1 is IComparable c) return c.CompareTo(k2);
            throw new InvalidOperationException("Cannot compare " + k1.GetType().Name + " with " + k2.GetType().Name);
        }

        public static int ConvertToInt(object o) { return checked((int)ConvertToLong(o)); }

        public static long ConvertToLong(object o)
        {
            switch (o)
            {
                case long l: return l;
                case int i: return i;
                case double d: return (long)d;
                case float f: return (long)f;
                case char c: return c;
                default: return Convert.ToInt64(o);
            }
        }

        public static Exception runtimeException(string s) { return new InvalidOperationException(s); }
    }

    public static class Numbers
    {
        static bool isFloat(object x) { return x is double || x is float || x is decimal; }
        public static double toDouble(object x) { return Convert.ToDouble(x); }
        static long toLong(object x) { return Util.ConvertToLong(x); }
        static object box(double d) { return d; }
        static object box(long l) { return l; }

        public static object num(object x) { return x is int i ? (long)i : x is short s ? (long)s : x is byte b ? (long)b : x is float f ? (double)f : x; }

        public static bool equal(object x, object y)
        {
            if (Util.IsIntegral(x) && Util.IsIntegral(y)) return toLong(x) == toLong(y);
            // Here decimal is grouped with double and float, so 1.0M equals 1.0. In Clojure, a
            // decimal and a double are in different number categories, so they are not equal.
            if (isFloat(x) && isFloat(y)) return toDouble(x) == toDouble(y);
            return false;
        }

        public static bool equiv(object x, object y) { return isFloat(x) || isFloat(y) ? toDouble(x) == toDouble(y) : toLong(x) == toLong(y); }

        public static int hasheq(object x)
        {
            // Clojure hashes an integral number with Murmur3 for hasheq. This stub uses the long's
            // GetHashCode, so these hash values differ from Clojure's.
            if (Util.IsIntegral(x)) return toLong(x).GetHashCode();
            double d = toDouble(x);
            return d == Math.Floor(d) && Math.Abs(d) < 9e18 ? ((long)d).GetHashCode() ^ 0x5bd1e995 : d.GetHashCode();
        }

        public static int compare(object x, object y)
        {
            if (isFloat(x) || isFloat(y)) return toDouble(x).CompareTo(toDouble(y));
            return toLong(x).CompareTo(toLong(y));
        }

        public static bool isZero(object x) { return isFloat(x) ? toDouble(x) == 0 : toLong(x) == 0; }
        public static bool isPos(object x) { return isFloat(x) ? toDouble(x) > 0 : toLong(x) > 0; }
        public static bool isNeg(object x) { return isFloat(x) ? toDouble(x) < 0 : toLong(x) < 0; }
        public static bool isZero(long x) { return x == 0; }
        public static bool isPos(long x) { return x > 0; }
        public static bool isNeg(long x) { return x < 0; }
        public static bool isZero(double x) { return x == 0; }
        public static bool isPos(double x) { return x > 0; }
        public static bool isNeg(double x) { return x < 0; }

        public static bool lt(object x, object y) { return compare(x, y) < 0; }
        public static bool lte(object x, object y) { return compare(x, y) <= 0; }
        public static bool gt(object x, object y) { return compare(x, y) > 0; }
        public static bool gte(object x, object y) { return compare(x, y) >= 0; }
        public static bool lt(long x, long y) { return x < y; }
        public static bool lte(long x, long y) { return x <= y; }
        public static bool gt(long x, long y) { return x > y; }
        public static bool gte(long x, long y) { return x >= y; }
        public static bool lt(double x, double y) { return x < y; }
        public static bool lte(double x, double y) { return x <= y; }
        public static bool gt(double x, double y) { return x > y; }
        public static bool gte(double x, double y) { return x >= y; }

        /// <summary>
        /// Clojure's +, - and * on two longs throw on overflow. This stub wraps without notice, so
        /// adding 1 to long.MaxValue gives long.MinValue.
        /// </summary>
        public static object add(object x, object y) { return isFloat(x) || isFloat(y) ? box(toDouble(x) + toDouble(y)) : box(toLong(x) + toLong(y)); }
        public static object minus(object x, object y) { return isFloat(x) || isFloat(y) ? box(toDouble(x) - toDouble(y)) : box(toLong(x) - toLong(y)); }
        public static object minus(object x) { return isFloat(x) ? box(-toDouble(x)) : box(-toLong(x)); }
        public static object multiply(object x, object y) { return isFloat(x) || isFloat(y) ? box(toDouble(x) * toDouble(y)) : box(toLong(x) * toLong(y)); }
        public static long minus(long x) { return -x; }
        public static double minus(double x) { return -x; }
        /// <summary>
        /// inc and dec on a long also wrap here, where Clojure throws on overflow.
        /// </summary>
        public static object inc(object x) { return isFloat(x) ? box(toDouble(x) + 1) : box(toLong(x) + 1); }
        public static object dec(object x) { return isFloat(x) ? box(toDouble(x) - 1) : box(toLong(x) - 1); }
        public static long unchecked_inc(long x) { return unchecked(x + 1); }

        /// <summary>'/' on two integers gives a long when it divides exactly, else a double (no ratios here).</summary>
        public static object divide(object x, object y)
        {
            if (!isFloat(x) && !isFloat(y))
            {
                long a = toLong(x), b = toLong(y);
                if (b == 0) throw new DivideByZeroException();
                if (a % b == 0) return box(a / b);
            }
            return box(toDouble(x) / toDouble(y));
        }

        public static object quotient(object x, object y)
        {
            if (isFloat(x) || isFloat(y)) { double q = toDouble(x) / toDouble(y); return box(q < 0 ? Math.Ceiling(q) : Math.Floor(q)); }
            return box(toLong(x) / toLong(y));
        }

        public static object remainder(object x, object y)
        {
            if (isFloat(x) || isFloat(y)) return box(toDouble(x) % toDouble(y));
            return box(toLong(x) % toLong(y));
        }

        public static long quotient(long x, long y) { return x / y; }
        public static long remainder(long x, long y) { return x % y; }
        public static double quotient(double x, double y) { double q = x / y; return q < 0 ? Math.Ceiling(q) : Math.Floor(q); }
        public static double remainder(double x, double y) { return x % y; }

        public static object max(object x, object y) { return gt(x, y) || (isFloat(x) && double.IsNaN(toDouble(x))) ? x : y; }
        public static object min(object x, object y) { return lt(x, y) || (isFloat(x) && double.IsNaN(toDouble(x))) ? x : y; }
        public static long max(long x, long y) { return Math.Max(x, y); }
        public static long min(long x, long y) { return Math.Min(x, y); }
        public static double max(double x, double y) { return Math.Max(x, y); }
        public static double min(double x, double y) { return Math.Min(x, y); }

        public static long xor(long x, long y) { return x ^ y; }
        public static long and(long x, long y) { return x & y; }
        public static long or(long x, long y) { return x | y; }

        public static float[] float_array(object sizeOrSeq)
        {
            if (Util.IsNumeric(sizeOrSeq)) return new float[Util.ConvertToInt(sizeOrSeq)];
            object[] a = RT.toArray(sizeOrSeq);
            float[] r = new float[a.Length];
            for (int i = 0; i < a.Length; i++) r[i] = Convert.ToSingle(a[i]);
            return r;
        }
    }
}
