// Stands in for the Clojure CLR runtime's readable printing of data (RT.printString), used by the collections' ToString.
using System;
using System.Collections;
using System.Globalization;
using System.Text;

namespace clojure.lang
{
    public static partial class RT
    {
        public static string printString(object x)
        {
            StringBuilder sb = new StringBuilder();
            print(x, sb);
            return sb.ToString();
        }

        public static void print(object x, StringBuilder sb)
        {
            switch (x)
            {
                case null: sb.Append("nil"); return;
                case bool b: sb.Append(b ? "true" : "false"); return;
                case string s:
                    sb.Append('"');
                    foreach (char c in s)
                        sb.Append(c == '"' ? "\\\"" : c == '\\' ? "\\\\" : c == '\n' ? "\\n" : c == '\t' ? "\\t" : c == '\r' ? "\\r" : c.ToString());
                    sb.Append('"');
                    return;
                // Only newline, space and tab get names here. Clojure also prints \backspace,
                // \formfeed and \return, where this prints a backslash before the raw character.
                case char ch: sb.Append(ch == '\n' ? "\\newline" : ch == ' ' ? "\\space" : ch == '\t' ? "\\tab" : "\\" + ch); return;
                case double d: sb.Append(double.IsNaN(d) ? "##NaN" : double.IsInfinity(d) ? (d > 0 ? "##Inf" : "##-Inf") : d.ToString("R", CultureInfo.InvariantCulture)); if (!double.IsNaN(d) && !double.IsInfinity(d) && d == Math.Floor(d) && !sb.ToString().Contains("E")) sb.Append(".0"); return;
                case float f: print((double)f, sb); return;
                case IFormattable n when Util.IsNumeric(x): sb.Append(n.ToString(null, CultureInfo.InvariantCulture)); return;
                case Keyword _: case Symbol _: sb.Append(x); return;
                case Var _: sb.Append(x); return;
                case IMapEntry e when !(x is IRecord): printSeq("[", RT.seq(x), "]", sb); return;
                case IRecord _:
                case IPersistentMap _:
                    if (x is IRecord) sb.Append('#').Append(x.GetType().FullName);
                    sb.Append('{');
                    bool first = true;
                    for (ISeq q = seq(x); q != null; q = q.next())
                    {
                        if (!first) sb.Append(", ");
                        first = false;
                        IMapEntry me = (IMapEntry)q.first();
                        print(me.key(), sb);
                        sb.Append(' ');
                        print(me.val(), sb);
                    }
                    sb.Append('}');
                    return;
                case IPersistentVector _: printSeq("[", seq(x), "]", sb); return;
                case IPersistentSet _: printSeq("#{", seq(x), "}", sb); return;
                case ISeq _: case IPersistentList _: printSeq("(", seq(x), ")", sb); return;
                case Type t: sb.Append(t.FullName); return;
                default: sb.Append(x); return;
            }
        }

        static void printSeq(string open, ISeq s, string close, StringBuilder sb)
        {
            sb.Append(open);
            for (bool first = true; s != null; s = s.next(), first = false)
            {
                if (!first) sb.Append(' ');
                print(s.first(), sb);
            }
            sb.Append(close);
        }
    }
}
