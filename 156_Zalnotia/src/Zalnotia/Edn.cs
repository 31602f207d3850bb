/*
 * Models EDN values as a closed set of nested case classes with internal constructors, so values
 * come only from the factories and the reader. ToString prints the text through the recursive
 * Print, and equality and hashing reuse that text, which makes two values equal exactly when they
 * print the same. SetOf relies on this for Distinct.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using Microsoft.FSharp.Core;

namespace Zalnotia
{
    /// <summary>
    /// An EDN value: one nested case class per kind, built through the New*/Of factories and
    /// printed as EDN text by ToString. Values compare by their printed text.
    /// </summary>
    public abstract partial class Edn : IEquatable<Edn>
    {
        public sealed class EString : Edn { public string Item { get; } internal EString(string item) { Item = item; } }
        public sealed class EInteger : Edn { public long Item { get; } internal EInteger(long item) { Item = item; } }
        public sealed class EFloat : Edn { public double Item { get; } internal EFloat(double item) { Item = item; } }
        public sealed class EBool : Edn { public bool Item { get; } internal EBool(bool item) { Item = item; } }
        public sealed class EUuid : Edn { public Guid Item { get; } internal EUuid(Guid item) { Item = item; } }
        public sealed class EKeyword : Edn { public Keyword Item { get; } internal EKeyword(Keyword item) { Item = item; } }
        public sealed class EVector : Edn { public Edn[] Item { get; } internal EVector(Edn[] item) { Item = item; } }
        public sealed class ESet : Edn { public Edn[] Item { get; } internal ESet(Edn[] item) { Item = item; } }
        public sealed class EMap : Edn { public Tuple<Edn, Edn>[] Item { get; } internal EMap(Tuple<Edn, Edn>[] item) { Item = item; } }
        /// <summary>
        /// The only nil case; ENull shares a single instance, and a null reference also prints as
        /// nil.
        /// </summary>
        private sealed class NullCase : Edn { }

        /// <summary>
        /// Get-only and set once, so every ENull is the same reference.
        /// </summary>
        public static Edn ENull { get; } = new NullCase();

        public static Edn NewEString(string item) => new EString(item);
        public static Edn NewEInteger(long item) => new EInteger(item);
        public static Edn NewEFloat(double item) => new EFloat(item);
        public static Edn NewEBool(bool item) => new EBool(item);
        public static Edn NewEUuid(Guid item) => new EUuid(item);
        public static Edn NewEKeyword(Keyword item) => new EKeyword(item);

        /// <summary>A keyword; a null namespace gives :name.</summary>
        public static Edn Kw(string ns, string name) => new EKeyword(new Keyword(ns == null ? null : FSharpOption<string>.Some(ns), name));
        public static Edn VecOf(params Edn[] items) => new EVector(items);
        /// <summary>A set; a repeated element is kept once.</summary>
        public static Edn SetOf(params Edn[] items) => new ESet(items.Distinct().ToArray());
        public static Edn MapOf(params Tuple<Edn, Edn>[] pairs) => new EMap(pairs);

        /// <summary>
        /// Because comparison is textual, EInteger 1 ("1") and EFloat 1.0 ("1.0") differ, and maps
        /// or sets holding the same items in another order differ too. Every call prints the whole
        /// value, so cost grows with its size.
        /// </summary>
        public bool Equals(Edn other) => other is not null && ToString() == other.ToString();
        public override bool Equals(object obj) => Equals(obj as Edn);
        public override int GetHashCode() => ToString().GetHashCode();

        public override string ToString()
        {
            var sb = new StringBuilder();
            Print(this, sb);
            return sb.ToString();
        }

        private static void Print(Edn edn, StringBuilder sb)
        {
            switch (edn)
            {
                case null: case NullCase _: sb.Append("nil"); break;
                case EString s: PrintString(s.Item, sb); break;
                case EInteger i: sb.Append(i.Item.ToString(CultureInfo.InvariantCulture)); break;
                case EFloat f: sb.Append(FloatText(f.Item)); break;
                case EBool b: sb.Append(b.Item ? "true" : "false"); break;
                // The D format gives 32 hex digits in hyphenated groups, which Guid.Parse in the
                // reader accepts.
                case EUuid u: sb.Append("#uuid \"").Append(u.Item.ToString("D")).Append('"'); break;
                // The keyword text is whatever Keyword's own string conversion gives.
                case EKeyword k: sb.Append(k.Item); break;
                case EVector v: PrintSeq("[", v.Item, "]", sb); break;
                case ESet st: PrintSeq("#{", st.Item, "}", sb); break;
                case EMap m:
                    sb.Append('{');
                    for (var i = 0; i < m.Item.Length; i++)
                    {
                        // Pairs are separated by a comma and space, key and value by a space, in
                        // array order: {:a 1, :b 2}.
                        if (i > 0) sb.Append(", ");
                        Print(m.Item[i].Item1, sb);
                        sb.Append(' ');
                        Print(m.Item[i].Item2, sb);
                    }
                    sb.Append('}');
                    break;
            }
        }

        private static void PrintSeq(string open, Edn[] items, string close, StringBuilder sb)
        {
            sb.Append(open);
            for (var i = 0; i < items.Length; i++)
            {
                if (i > 0) sb.Append(' ');
                Print(items[i], sb);
            }
            sb.Append(close);
        }

        /// <summary>
        /// Only quote, backslash, newline, carriage return and tab are escaped; every other
        /// character, including other control characters, is written as is.
        /// </summary>
        private static void PrintString(string s, StringBuilder sb)
        {
            sb.Append('"');
            foreach (var c in s)
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    default: sb.Append(c); break;
                }
            }
            sb.Append('"');
        }

        /// <summary>A whole double keeps a ".0" so that it reads back as a float.</summary>
        private static string FloatText(double d)
        {
            if (double.IsNaN(d)) return "##NaN";
            if (double.IsInfinity(d)) return d > 0 ? "##Inf" : "##-Inf";
            // R gives text that parses back to the same double; a whole value like 2 prints as "2"
            // and becomes "2.0", while 1E+20 already holds an E and stays.
            var s = d.ToString("R", CultureInfo.InvariantCulture);
            return s.IndexOfAny(new[] {'.', 'E'}) < 0 ? s + ".0" : s;
        }
    }
}
