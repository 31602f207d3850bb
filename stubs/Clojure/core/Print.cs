// Stands in for clojure.core's printing and strings (print-method, pr-str, prn, str, format, name/keyword/symbol, slurp/spit, regexes)
// and clojure.data.json/write-str.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using clojure.lang;

namespace clojure.core
{
    static partial class Lib
    {
        static readonly Var PrintMethod = RT.var("clojure.core", "print-method");

        static void Printing()
        {
            Keyword type = Keyword.intern(null, "type");
            MultiFn pm = new MultiFn("print-method", F("print-method", 2, 2, a => RT.get(RT.meta(a[0]), type) is Keyword t ? t : (object)Util.classOf(a[0])),
                Default, RT.var("clojure.core", "global-hierarchy"));
            pm.addMethod(Default, F("print-method", 2, 2, a => { PrintDefault(a[0], (TextWriter)a[1]); return null; }));
            Bind("print-method", pm);
            Def("pr-str", 0, -1, a => PrStr(a));
            // Writes to Console.Out, unlike Clojure's prn, which writes to the current binding of
            // *out*, so a rebound *out* does not catch this output.
            Def("prn", 0, -1, a => { Console.Out.WriteLine(PrStr(a)); return null; });
            Def("str", 0, -1, a => string.Concat(a.Select(Str)));
            Def("format", 1, -1, a => Format((string)a[0], a.Skip(1).ToArray()));
            Def("name", 1, 1, a => a[0] as string ?? ((Named)a[0]).getName());
            Def("namespace", 1, 1, a => ((Named)a[0]).getNamespace());
            Def("keyword", 1, 2, a => a.Length == 2 ? Keyword.intern((string)a[0], (string)a[1])
                : a[0] is Keyword ? a[0] : a[0] is Symbol s ? Keyword.intern(s) : a[0] is string n ? Keyword.intern(n) : null);
            Def("symbol", 1, 2, a => a.Length == 2 ? Symbol.intern((string)a[0], (string)a[1])
                : a[0] is Symbol ? a[0] : a[0] is Keyword k ? k.sym : Symbol.intern((string)a[0]));
            Keyword encoding = Keyword.intern(null, "encoding"), append = Keyword.intern(null, "append");
            Def("slurp", 1, -1, a =>
            {
                Encoding enc = Encoding.GetEncoding((string)RT.get(PersistentHashMap.create(Rest(a, 1)), encoding, "UTF-8"));
                if (a[0] is TextReader tr) return tr.ReadToEnd();
                if (a[0] is Stream st) using (StreamReader r = new StreamReader(st, enc)) return r.ReadToEnd();
                // A string is always read as a file path here, whereas Clojure's slurp first tries
                // a string as a URL.
                return File.ReadAllText((string)a[0], enc);
            });
            // Only a file path string is accepted as the target, unlike Clojure's spit, which also
            // takes a Writer, File or URL.
            Def("spit", 2, -1, a =>
            {
                IPersistentMap opts = PersistentHashMap.create(Rest(a, 2));
                Encoding enc = Encoding.GetEncoding((string)RT.get(opts, encoding, "UTF-8"));
                if (T(opts.valAt(append))) File.AppendAllText((string)a[0], Str(a[1]), enc); else File.WriteAllText((string)a[0], Str(a[1]), enc);
                return null;
            });
            Def("re-pattern", 1, 1, a => a[0] as Regex ?? new Regex((string)a[0]));
            Def("re-matches", 2, 2, a =>
            {
                Regex re = (Regex)a[0];
                Match m = new Regex(@"\A(?:" + re + @")\z", re.Options).Match((string)a[1]);
                if (!m.Success) return null;
                if (m.Groups.Count == 1) return m.Value;
                return Vec(m.Groups.Cast<Group>().Select(g => g.Success ? (object)g.Value : null).ToList());
            });
        }

        internal static string PrStr(params object[] xs)
        {
            StringWriter w = new StringWriter(CultureInfo.InvariantCulture);
            for (int i = 0; i < xs.Length; i++)
            {
                if (i > 0) w.Write(' ');
                Ifn(PrintMethod.getRawRoot()).invoke(xs[i], w);
            }
            return w.ToString();
        }

        internal static string Str(object x)
        {
            if (x == null) return "";
            if (x is string s) return s;
            if (x is bool b) return b ? "true" : "false";
            if (x is char c) return c.ToString();
            if (Util.IsNumeric(x) || x is IPersistentCollection) return PrStr(x);
            return x.ToString();
        }

        /// <summary>The built-in printer: EDN for data, each element printed through print-method.</summary>
        static void PrintDefault(object x, TextWriter w)
        {
            IFn pm = Ifn(PrintMethod.getRawRoot());
            if (x is IPersistentMap && !(x is IMapEntry))
            {
                if (x is IRecord) w.Write("#" + x.GetType().FullName);
                w.Write('{');
                bool first = true;
                foreach (IMapEntry e in Each(x))
                {
                    if (!first) w.Write(", ");
                    first = false;
                    pm.invoke(e.key(), w);
                    w.Write(' ');
                    pm.invoke(e.val(), w);
                }
                w.Write('}');
                return;
            }
            string open = x is IPersistentVector ? "[" : x is IPersistentSet ? "#{" : x is ISeq || x is IPersistentList ? "(" : null;
            if (x is Guid g) { w.Write("#uuid \"" + g + "\""); return; }
            if (x is DateTime d) { w.Write("#inst \"" + d.ToUniversalTime().ToString("yyyy-MM-dd'T'HH:mm:ss.fff", CultureInfo.InvariantCulture) + "-00:00\""); return; }
            if (open == null) { w.Write(RT.printString(x)); return; }
            w.Write(open);
            bool f = true;
            foreach (object o in Each(x))
            {
                if (!f) w.Write(' ');
                f = false;
                pm.invoke(o, w);
            }
            w.Write(open == "[" ? "]" : open == "(" ? ")" : "}");
        }

        /// <summary>A java.util.Formatter-style format: %[flags][width][.precision](s d f x %% n).</summary>
        static string Format(string fmt, object[] args)
        {
            StringBuilder sb = new StringBuilder();
            int next = 0;
            // Only the s, d, f, x, % and n conversions with the - and 0 flags are matched. Any
            // other spec, such as %e or %,d, matches neither branch of the pattern, so its % is
            // silently skipped and the rest is copied as text, where Java's Formatter throws. %n
            // always gives \n, not the platform line separator.
            foreach (Match m in Regex.Matches(fmt, @"%([-0]*)(\d+)?(?:\.(\d+))?([sdfx%n])|[^%]+"))
            {
                if (!m.Value.StartsWith("%")) { sb.Append(m.Value); continue; }
                char conv = m.Groups[4].Value[0];
                if (conv == '%') { sb.Append('%'); continue; }
                if (conv == 'n') { sb.Append('\n'); continue; }
                object arg = args[next++];
                string p = m.Groups[3].Value;
                string s = conv == 's' ? (arg == null ? "null" : Str(arg))
                    : conv == 'd' ? Util.ConvertToLong(arg).ToString(CultureInfo.InvariantCulture)
                    : conv == 'x' ? Util.ConvertToLong(arg).ToString("x")
                    : Numbers.toDouble(arg).ToString("F" + (p == "" ? "6" : p), CultureInfo.InvariantCulture);
                if (conv == 's' && p != "" && s.Length > int.Parse(p)) s = s.Substring(0, int.Parse(p));
                int width = m.Groups[2].Success ? int.Parse(m.Groups[2].Value) : 0;
                string flags = m.Groups[1].Value;
                sb.Append(flags.Contains('-') ? s.PadRight(width) : flags.Contains('0') && conv != 's' ? (s.StartsWith("-") ? "-" + s.Substring(1).PadLeft(width - 1, '0') : s.PadLeft(width, '0')) : s.PadLeft(width));
            }
            return sb.ToString();
        }

        static void Json()
        {
            Def("write-str", 1, -1, a =>
            {
                IPersistentMap opts = PersistentHashMap.create(Rest(a, 1));
                StringBuilder sb = new StringBuilder();
                // Only :escape-unicode and :escape-slash are read from the options. Other options
                // clojure.data.json takes, such as :key-fn and :value-fn, are ignored.
                WriteJson(a[0], sb, T(RT.get(opts, Keyword.intern(null, "escape-unicode"), RT.T)), T(RT.get(opts, Keyword.intern(null, "escape-slash"), RT.T)));
                return sb.ToString();
            });
        }

        /// <summary>JSON text: maps as objects (named keys by name), other collections as arrays, names and chars as strings; '/' and non-ASCII escaped unless told not to.</summary>
        static void WriteJson(object x, StringBuilder sb, bool uni, bool slash)
        {
            switch (x)
            {
                case null: sb.Append("null"); return;
                case bool b: sb.Append(b ? "true" : "false"); return;
                case string s: JsonString(s, sb, uni, slash); return;
                case Named n: JsonString(n.getName(), sb, uni, slash); return;
                case char c: JsonString(c.ToString(), sb, uni, slash); return;
                // NaN and infinite doubles are written with their .NET names here, where
                // clojure.data.json throws.
                case double d: sb.Append(d.ToString("R", CultureInfo.InvariantCulture)); return;
                case float f: sb.Append(((double)f).ToString("R", CultureInfo.InvariantCulture)); return;
                case IPersistentMap m:
                    sb.Append('{');
                    bool first = true;
                    foreach (IMapEntry e in Each(m))
                    {
                        if (!first) sb.Append(',');
                        first = false;
                        JsonString(e.key() is Named kn ? kn.getName() : Str(e.key()), sb, uni, slash);
                        sb.Append(':');
                        WriteJson(e.val(), sb, uni, slash);
                    }
                    sb.Append('}');
                    return;
                case IPersistentCollection _: case System.Collections.IList _:
                    sb.Append('[');
                    bool f1 = true;
                    foreach (object o in Each(x))
                    {
                        if (!f1) sb.Append(',');
                        f1 = false;
                        WriteJson(o, sb, uni, slash);
                    }
                    sb.Append(']');
                    return;
                default:
                    if (Util.IsNumeric(x)) sb.Append(((IFormattable)x).ToString(null, CultureInfo.InvariantCulture));
                    else JsonString(x.ToString(), sb, uni, slash);
                    return;
            }
        }

        static void JsonString(string s, StringBuilder sb, bool uni, bool slash)
        {
            sb.Append('"');
            foreach (char c in s)
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '/': sb.Append(slash ? "\\/" : "/"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    case '\b': sb.Append("\\b"); break;
                    case '\f': sb.Append("\\f"); break;
                    default:
                        if (c < 0x20 || uni && c > 0x7e) sb.Append("\\u").Append(((int)c).ToString("x4")); else sb.Append(c);
                        break;
                }
            }
            sb.Append('"');
        }
    }
}
