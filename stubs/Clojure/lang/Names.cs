// Stands in for the Clojure CLR runtime's Symbol and Keyword (clojure.lang): value-equal symbols, interned keywords.
using System;
using System.Collections.Concurrent;

namespace clojure.lang
{
    public sealed class Symbol : AFn, IObj, Named, IComparable, IHashEq
    {
        readonly string ns;
        readonly string name;
        readonly IPersistentMap _meta;
        readonly int hash;

        Symbol(IPersistentMap meta, string ns, string name) { _meta = meta; this.ns = ns; this.name = name; hash = HashCombine(Murmur(name), ns == null ? 0 : Murmur(ns)); }

        // The compiled records switch on keyword hashes fixed at compile time (e.g. :gen is 142575302 in part 129),
        // so the hash is the compiler's own: MurmurHash3 (x86, 32 bit) of the name's UTF-16 units, combined with the
        // namespace's, hashed the same way (the compiled cases on :strategy-mode/* and :card-anim/* keywords show it);
        // a keyword adds the golden-ratio constant.
        internal static int Murmur(string s)
        {
            uint h = 0;
            for (int i = 1; i < s.Length; i += 2) h = MixH(h, MixK((uint)(s[i - 1] | (s[i] << 16))));
            if ((s.Length & 1) == 1) h ^= MixK(s[s.Length - 1]);
            h ^= (uint)(2 * s.Length);
            h ^= h >> 16; h *= 0x85ebca6b; h ^= h >> 13; h *= 0xc2b2ae35; h ^= h >> 16;
            return (int)h;
        }
        static uint MixK(uint k) { k *= 0xcc9e2d51; k = (k << 15) | (k >> 17); return k * 0x1b873593; }
        static uint MixH(uint h, uint k) { h ^= k; h = (h << 13) | (h >> 19); return h * 5 + 0xe6546b64; }
        static int HashCombine(int seed, int h) { return seed ^ (int)((uint)h + 0x9e3779b9 + (uint)(seed << 6) + (uint)(seed >> 2)); }

        public static Symbol intern(string ns, string name) { return new Symbol(null, ns, name); }

        public static Symbol intern(string nsname)
        {
            int i = nsname.IndexOf('/');
            // A slash at index 0, as in "/a", leaves the whole string as the name with no
            // namespace. Clojure splits at any slash except the lone "/", which gives an empty
            // namespace and the name "a".
            return i <= 0 || nsname == "/" ? new Symbol(null, null, nsname) : new Symbol(null, nsname.Substring(0, i), nsname.Substring(i + 1));
        }

        public string Name { get { return name; } }
        public string Namespace { get { return ns; } }
        public string getName() { return name; }
        public string getNamespace() { return ns; }
        public IPersistentMap meta() { return _meta; }
        public IObj withMeta(IPersistentMap meta) { return new Symbol(meta, ns, name); }
        public override string ToString() { return ns == null ? name : ns + "/" + name; }
        public override bool Equals(object o) { return o is Symbol s && s.name == name && s.ns == ns; }
        public override int GetHashCode() { return hash; }
        public int hasheq() { return hash; }
        public int CompareTo(object o)
        {
            Symbol s = (Symbol)o;
            if (Equals(s)) return 0;
            if (ns == null && s.ns != null) return -1;
            if (ns != null)
            {
                if (s.ns == null) return 1;
                int c = string.CompareOrdinal(ns, s.ns);
                if (c != 0) return c;
            }
            return string.CompareOrdinal(name, s.name);
        }
        public override object invoke(object obj) { return RT.get(obj, this); }
        public override object invoke(object obj, object notFound) { return RT.get(obj, this, notFound); }
        public override bool HasArity(int arity) { return arity == 1 || arity == 2; }
    }

    public sealed class Keyword : AFn, Named, IComparable, IHashEq
    {
        static readonly ConcurrentDictionary<Symbol, Keyword> table = new ConcurrentDictionary<Symbol, Keyword>();
        public readonly Symbol sym;
        readonly int hash;

        Keyword(Symbol sym) { this.sym = sym; hash = (int)((uint)sym.hasheq() + 0x9e3779b9); }

        public static Keyword intern(Symbol sym) { return table.GetOrAdd(sym, s => new Keyword(s)); }
        public static Keyword intern(string ns, string name) { return intern(Symbol.intern(ns, name)); }
        public static Keyword intern(string nsname) { return intern(Symbol.intern(nsname)); }
        public static Keyword find(Symbol sym) { Keyword k; return table.TryGetValue(sym, out k) ? k : null; }

        public string Name { get { return sym.Name; } }
        public string Namespace { get { return sym.Namespace; } }
        public string getName() { return sym.Name; }
        public string getNamespace() { return sym.Namespace; }
        public override string ToString() { return ":" + sym; }
        public override int GetHashCode() { return hash; }
        public int hasheq() { return hash; }
        public int CompareTo(object o) { return sym.CompareTo(((Keyword)o).sym); }
        public override object invoke(object obj) { return obj is ILookup l ? l.valAt(this) : RT.get(obj, this); }
        public override object invoke(object obj, object notFound) { return obj is ILookup l ? l.valAt(this, notFound) : RT.get(obj, this, notFound); }
        public override bool HasArity(int arity) { return arity == 1 || arity == 2; }
    }
}
