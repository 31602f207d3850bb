// Stands in for clojure.edn/read-string: reads one EDN form (nil/true/false, numbers, strings, chars, keywords, symbols,
// lists, vectors, maps, sets, #_ discards, #uuid and #inst tags).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using clojure.lang;

namespace clojure.core
{
    static partial class Lib
    {
        static void Edn()
        {
            // Only the last argument is read, so an options map with :readers, :default or :eof is
            // ignored, unlike clojure.edn/read-string.
            Def("read-string", 1, 2, a => { string s = (string)a[a.Length - 1]; return s == null ? null : new EdnReader(s).ReadTop(); });
        }
    }

    sealed class EdnReader
    {
        static readonly object End = new object();
        readonly string s;
        int i;

        public EdnReader(string s) { this.s = s; }

        /// <summary>
        /// A stray top-level ')', ']' or '}' gives nil here, while clojure.edn throws an
        /// unmatched-delimiter error.
        /// </summary>
        public object ReadTop() { object o = Read(); return o == End ? null : o; }

        void Skip()
        {
            while (i < s.Length)
            {
                char c = s[i];
                if (char.IsWhiteSpace(c) || c == ',') i++;
                else if (c == ';') while (i < s.Length && s[i] != '\n') i++;
                else break;
            }
        }

        Exception Error(string what) { return new FormatException("EDN: " + what + " at " + i); }

        /// <summary>The next form, or End at a closing delimiter or the end of the text.</summary>
        object Read()
        {
            Skip();
            if (i >= s.Length) return End;
            char c = s[i];
            switch (c)
            {
                case '(': i++; return PersistentList.create(ReadUntil(')'));
                case '[': i++; return LazilyPersistentVector.createOwning(ReadUntil(']').ToArray());
                case '{': i++; return RT.map(ReadUntil('}').ToArray());
                case ')': case ']': case '}': return End;
                case '"': return ReadString();
                case '\\': return ReadChar();
                case '#':
                    i++;
                    if (i < s.Length && s[i] == '{') { i++; return RT.set(ReadUntil('}').ToArray()); }
                    if (i < s.Length && s[i] == '_') { i++; Read(); return Read(); }
                    string tag = Token();
                    object v = Read();
                    if (tag == "uuid") return Guid.Parse((string)v);
                    if (tag == "inst") return DateTime.Parse((string)v, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal);
                    throw Error("no reader for tag #" + tag);
                default: return Atom(Token());
            }
        }

        List<object> ReadUntil(char close)
        {
            List<object> l = new List<object>();
            for (; ; )
            {
                object o = Read();
                if (o != End) { l.Add(o); continue; }
                if (i >= s.Length || s[i] != close) throw Error("expected " + close);
                i++;
                return l;
            }
        }

        string Token()
        {
            int start = i;
            while (i < s.Length && !char.IsWhiteSpace(s[i]) && "()[]{}\",;".IndexOf(s[i]) < 0) i++;
            if (i == start) throw Error("unexpected " + s[i]);
            return s.Substring(start, i - start);
        }

        object Atom(string t)
        {
            if (t == "nil") return null;
            if (t == "true") return RT.T;
            if (t == "false") return RT.F;
            if (char.IsDigit(t[0]) || (t.Length > 1 && (t[0] == '-' || t[0] == '+') && char.IsDigit(t[1])))
            {
                // Dropping the suffixes makes 7N a long and 1.5M a double, while Clojure gives a
                // BigInt and a BigDecimal; a ratio such as 1/2 throws here instead of giving a
                // Ratio.
                string n = t.TrimEnd('N', 'M');
                long l;
                if (long.TryParse(n, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out l)) return l;
                return double.Parse(n, NumberStyles.Float, CultureInfo.InvariantCulture);
            }
            if (t[0] == ':') return Keyword.intern(Symbol.intern(t.Substring(1)));
            return Symbol.intern(t);
        }

        string ReadString()
        {
            StringBuilder sb = new StringBuilder();
            for (i++; ; i++)
            {
                if (i >= s.Length) throw Error("unterminated string");
                char c = s[i];
                if (c == '"') { i++; return sb.ToString(); }
                if (c != '\\') { sb.Append(c); continue; }
                c = s[++i];
                switch (c)
                {
                    case 'n': sb.Append('\n'); break;
                    case 't': sb.Append('\t'); break;
                    case 'r': sb.Append('\r'); break;
                    case 'b': sb.Append('\b'); break;
                    case 'f': sb.Append('\f'); break;
                    case 'u': sb.Append((char)int.Parse(s.Substring(i + 1, 4), NumberStyles.HexNumber)); i += 4; break;
                    default: sb.Append(c); break;
                }
            }
        }

        object ReadChar()
        {
            i++;
            int start = i++;
            while (i < s.Length && !char.IsWhiteSpace(s[i]) && "()[]{}\",;".IndexOf(s[i]) < 0) i++;
            string t = s.Substring(start, i - start);
            switch (t)
            {
                case "newline": return '\n';
                case "space": return ' ';
                case "tab": return '\t';
                case "return": return '\r';
                default:
                    if (t.Length == 5 && t[0] == 'u') return (char)int.Parse(t.Substring(1), NumberStyles.HexNumber);
                    if (t.Length != 1) throw Error("unsupported character \\" + t);
                    return t[0];
            }
        }
    }
}
