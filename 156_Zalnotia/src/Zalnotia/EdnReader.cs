/*
 * Reads EDN text into Edn values with a recursive-descent scanner that threads one position
 * through ref parameters. Read skips blanks and dispatches on the first character; ReadItems
 * gathers forms up to a closing delimiter for vectors, lists, maps and sets; ReadToken and
 * ReadString consume atoms. Parse insists the value uses up all the text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Zalnotia
{
    public abstract partial class Edn
    {
        /// <summary>
        /// Reads one EDN value from text: nil, booleans, integers, floats, strings, keywords,
        /// #uuid, vectors, lists (read as vectors), maps and sets. Commas count as whitespace.
        /// </summary>
        public static Edn Parse(string text)
        {
            var pos = 0;
            var value = Read(text, ref pos);
            // Trailing whitespace, commas and ; comments are allowed; anything else after the
            // value, as in "1 2", throws.
            SkipBlank(text, ref pos);
            if (pos < text.Length) throw new FormatException("EDN: unexpected text at " + pos);
            return value;
        }

        private static void SkipBlank(string s, ref int pos)
        {
            while (pos < s.Length)
            {
                if (char.IsWhiteSpace(s[pos]) || s[pos] == ',') pos++;
                else if (s[pos] == ';') { while (pos < s.Length && s[pos] != '\n') pos++; }
                else break;
            }
        }

        private static Edn Read(string s, ref int pos)
        {
            SkipBlank(s, ref pos);
            if (pos >= s.Length) throw new FormatException("EDN: unexpected end");
            var c = s[pos];
            switch (c)
            {
                case '"': return new EString(ReadString(s, ref pos));
                case '[': pos++; return new EVector(ReadItems(s, ref pos, ']'));
                case '(': pos++; return new EVector(ReadItems(s, ref pos, ')'));
                case '{':
                    pos++;
                    var items = ReadItems(s, ref pos, '}');
                    // Maps read key and value alternately, so {:a 1 :b} has three forms and is
                    // rejected; pairs keep their text order.
                    if (items.Length % 2 != 0) throw new FormatException("EDN: map with an odd number of forms");
                    var pairs = new Tuple<Edn, Edn>[items.Length / 2];
                    for (var i = 0; i < pairs.Length; i++) pairs[i] = Tuple.Create(items[2 * i], items[2 * i + 1]);
                    return new EMap(pairs);
                case '#':
                    // Sets go through SetOf, so repeated elements in the text are dropped.
                    if (pos + 1 < s.Length && s[pos + 1] == '{') { pos += 2; return SetOf(ReadItems(s, ref pos, '}')); }
                    // The token includes the #, and a quote ends it, so both #uuid "..." and
                    // #uuid"..." are read.
                    var tag = ReadToken(s, ref pos);
                    if (tag != "#uuid") throw new FormatException("EDN: unsupported tag " + tag);
                    SkipBlank(s, ref pos);
                    return new EUuid(Guid.Parse(ReadString(s, ref pos)));
                case ':':
                    pos++;
                    var kw = ReadToken(s, ref pos);
                    var slash = kw.IndexOf('/');
                    // :user/id gives namespace user and name id; a slash at position 0, as in :/x,
                    // gives no namespace and name /x.
                    return slash > 0 ? Kw(kw.Substring(0, slash), kw.Substring(slash + 1)) : Kw(null, kw);
            }
            var token = ReadToken(s, ref pos);
            switch (token)
            {
                case "nil": return ENull;
                case "true": return new EBool(true);
                case "false": return new EBool(false);
            }
            // Integers are tried first with a trailing N dropped (42N gives 42); text outside the
            // long range, or with a point or exponent, falls to the double parse with a trailing M
            // dropped, so 1.5M gives 1.5.
            if (long.TryParse(token.TrimEnd('N'), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out var l)) return new EInteger(l);
            if (double.TryParse(token.TrimEnd('M'), NumberStyles.Float, CultureInfo.InvariantCulture, out var d)) return new EFloat(d);
            throw new FormatException("EDN: unsupported form " + token);
        }

        private static Edn[] ReadItems(string s, ref int pos, char close)
        {
            var items = new List<Edn>();
            while (true)
            {
                SkipBlank(s, ref pos);
                if (pos >= s.Length) throw new FormatException("EDN: missing " + close);
                if (s[pos] == close) { pos++; return items.ToArray(); }
                items.Add(Read(s, ref pos));
            }
        }

        private static string ReadToken(string s, ref int pos)
        {
            var start = pos;
            while (pos < s.Length && !char.IsWhiteSpace(s[pos]) && ",()[]{}\"".IndexOf(s[pos]) < 0) pos++;
            return s.Substring(start, pos - start);
        }

        private static string ReadString(string s, ref int pos)
        {
            var sb = new StringBuilder();
            pos++;
            while (true)
            {
                if (pos >= s.Length) throw new FormatException("EDN: unterminated string");
                var c = s[pos++];
                if (c == '"') return sb.ToString();
                if (c != '\\') { sb.Append(c); continue; }
                var e = s[pos++];
                switch (e)
                {
                    case 'n': sb.Append('\n'); break;
                    case 'r': sb.Append('\r'); break;
                    case 't': sb.Append('\t'); break;
                    case 'u': sb.Append((char)Convert.ToInt32(s.Substring(pos, 4), 16)); pos += 4; break;
                    default: sb.Append(e); break;
                }
            }
        }
    }
}
