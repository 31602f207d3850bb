// Stands in for the Clojure CLR runtime's RT statics (clojure.lang.RT): var interning, collection access, casts, lib loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace clojure.lang
{
    public static partial class RT
    {
        public static readonly object T = true;
        public static readonly object F = false;
        public static readonly Keyword NsKey = Keyword.intern(null, "ns");
        public static readonly Keyword NameKey = Keyword.intern(null, "name");
        public static readonly Namespace ClojureNamespace = Namespace.findOrCreate(Symbol.intern("clojure.core"));
        public static readonly Var CurrentNSVar = Var.intern(ClojureNamespace, Symbol.intern("*ns*"), ClojureNamespace).setDynamic();
        public static readonly Var LoadedLibsVar = Var.intern(ClojureNamespace, Symbol.intern("*loaded-libs*"), new Ref(PersistentTreeSet.EMPTY)).setDynamic();

        static readonly Dictionary<string, string[]> libs = new Dictionary<string, string[]>();
        static readonly HashSet<string> started = new HashSet<string>();

        static RT()
        {
            InstallLibrary();
        }

        /// <summary>cljlib binds the clojure.* var roots here and marks the library namespaces loaded.</summary>
        static partial void InstallLibrary();

        public static Var var(string ns, string name) { return Var.intern(Namespace.findOrCreate(Symbol.intern(null, ns)), Symbol.intern(null, name)); }
        public static Var var(string ns, string name, object init) { return Var.intern(Namespace.findOrCreate(Symbol.intern(null, ns)), Symbol.intern(null, name), init); }
        public static Keyword keyword(string ns, string name) { return Keyword.intern(ns, name); }

        // ---- loading: namespace -> (part assembly, bootstrap class with static void Initialize()) ----

        public static void registerLib(string ns, string assemblyName, string bootstrapClass)
        {
            lock (libs) libs[ns] = new[] { assemblyName, bootstrapClass };
        }

        public static bool isLibRegistered(string ns) { lock (libs) return libs.ContainsKey(ns); }

        public static bool isLibLoaded(Symbol lib)
        {
            return ((IPersistentSet)((IDeref)LoadedLibsVar.deref()).deref()).contains(lib);
        }

        /// <summary>Runs the registered bootstrap of lib once (again only if it threw); a lib already in *loaded-libs* or a clojure.* library needs nothing.</summary>
        public static void loadLib(Symbol lib)
        {
            // Loading is serialized, as clojure.core's serialized-require does: a thread asking for a
            // lib that another thread is loading waits for it (the lock is reentrant for nested requires).
            lock (LoadLock) loadLibLocked(lib);
        }

        static readonly object LoadLock = new object();

        static void loadLibLocked(Symbol lib)
        {
            string ns = lib.Name;
            string[] entry;
            lock (libs)
            {
                if (started.Contains(ns) || isLibLoaded(lib)) return;
                if (!libs.TryGetValue(ns, out entry))
                {
                    if (ns.StartsWith("clojure.")) return;
                    throw new System.IO.FileNotFoundException("Could not locate " + ns + " in the namespace registry");
                }
                started.Add(ns);
            }
            // The bootstrap runs with *ns* bound on this thread, as clojure.core/load binds it: its in-ns
            // and the defs that intern into *ns* stay on this thread, whatever another thread sets.
            Var.pushThreadBindings(map(CurrentNSVar, CurrentNSVar.deref()));
            try
            {
                Type t = Assembly.Load(entry[0]).GetType(entry[1], true);
                t.GetMethod("Initialize", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            }
            catch (Exception e)
            {
                lock (libs) started.Remove(ns);
                if (e is TargetInvocationException && e.InnerException != null)
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
            finally
            {
                Var.popThreadBindings();
            }
        }

        // ---- constructors ----

        public static APersistentMap mapUniqueKeys(params object[] init)
        {
            // Up to 32 array items (16 pairs) stay an array map, here and in map below. Clojure
            // switches to a hash map past 16 items (8 pairs), so a map of 9 to 16 keys keeps
            // insertion order here but not in Clojure.
            return init == null || init.Length == 0 ? PersistentArrayMap.EMPTY : init.Length <= 32 ? new PersistentArrayMap(init) : (APersistentMap)PersistentHashMap.create(init);
        }

        public static APersistentMap map(params object[] init)
        {
            if (init == null || init.Length == 0) return PersistentArrayMap.EMPTY;
            return init.Length <= 32 ? PersistentArrayMap.createWithCheck(init) : (APersistentMap)PersistentHashMap.createWithCheck(init);
        }

        public static APersistentVector vector(params object[] init) { return LazilyPersistentVector.createOwning(init ?? new object[0]); }
        public static IPersistentSet set(params object[] init) { return PersistentHashSet.createWithCheck(init ?? new object[0]); }
        public static IPersistentList list(params object[] init) { return (IPersistentList)PersistentList.create(init ?? new object[0]); }
        public static ISeq listStar(object a, ISeq rest) { return new Cons(a, rest); }

        // ---- seqs ----

        public static ISeq seq(object coll)
        {
            if (coll == null) return null;
            if (coll is ASeq a) return a;
            if (coll is LazySeq ls) return ls.seq();
            if (coll is Seqable s) return s.seq();
            return seqFrom(coll);
        }

        static ISeq seqFrom(object coll)
        {
            if (coll is string str) return str.Length == 0 ? null : StringSeq.create(str);
            if (coll is System.Array arr) return ArraySeq.createFromArray(arr);
            if (coll is IDictionary d)
            {
                List<object> l = new List<object>();
                foreach (DictionaryEntry e in d) l.Add(MapEntry.create(e.Key, e.Value));
                return ArraySeq.create(l.ToArray());
            }
            if (coll is IEnumerable en)
            {
                // The whole IEnumerable is read into an array at once, so an endless or lazily
                // produced source never returns from here. Clojure builds a lazy chunked seq over
                // its enumerator instead.
                List<object> l = new List<object>();
                foreach (object o in en) l.Add(o);
                return l.Count == 0 ? null : ArraySeq.create(l.ToArray());
            }
            throw new ArgumentException("Don't know how to create ISeq from: " + coll.GetType().FullName);
        }

        public static object seqOrElse(object o) { return seq(o) == null ? null : o; }
        public static object first(object x) { ISeq s = seq(x); return s == null ? null : s.first(); }
        public static object second(object x) { return first(next(x)); }
        public static ISeq next(object x) { ISeq s = seq(x); return s == null ? null : s.next(); }
        public static ISeq more(object x) { ISeq s = seq(x); return s == null ? PersistentList.EMPTY : s.more(); }
        public static ISeq cons(object x, object coll)
        {
            if (coll == null) return new PersistentList(x);
            if (coll is ISeq s) return new Cons(x, s);
            return new Cons(x, seq(coll));
        }

        public static IEnumerator iter(object coll)
        {
            if (coll == null) return new object[0].GetEnumerator();
            if (coll is IEnumerable e && !(coll is string)) return e.GetEnumerator();
            return new SeqEnumerator(seq(coll));
        }

        public static object[] toArray(object coll)
        {
            if (coll == null) return new object[0];
            if (coll is object[] a) return a;
            List<object> l = new List<object>();
            for (ISeq s = seq(coll); s != null; s = s.next()) l.Add(s.first());
            return l.ToArray();
        }

        public static object[] seqToArray(ISeq seq) { return toArray(seq); }

        public static int boundedLength(ISeq list, int limit)
        {
            int i = 0;
            for (ISeq c = list; c != null && i <= limit; c = c.next()) i++;
            return i;
        }

        // ---- collections ----

        public static int count(object o)
        {
            if (o == null) return 0;
            if (o is Counted c) return c.count();
            if (o is IPersistentCollection pc)
            {
                int i = 0;
                for (ISeq s = seq(pc); s != null; s = s.next()) { if (s is Counted cs) return i + cs.count(); i++; }
                return i;
            }
            if (o is string str) return str.Length;
            if (o is ICollection ic) return ic.Count;
            if (o is IEnumerable e) { int i = 0; foreach (object x in e) i++; return i; }
            throw new InvalidOperationException("count not supported on this type: " + o.GetType().Name);
        }

        public static object get(object coll, object key)
        {
            if (coll is ILookup l) return l.valAt(key);
            return getFrom(coll, key, null);
        }

        public static object get(object coll, object key, object notFound)
        {
            if (coll is ILookup l) return l.valAt(key, notFound);
            return getFrom(coll, key, notFound);
        }

        static object getFrom(object coll, object key, object notFound)
        {
            if (coll == null) return notFound;
            if (coll is IPersistentSet set) return set.contains(key) ? set.get(key) : notFound;
            if (coll is IDictionary d) return d.Contains(key) ? d[key] : notFound;
            if (Util.IsNumeric(key) && (coll is string || coll is Array || coll is IList))
            {
                int n = Util.ConvertToInt(key);
                if (coll is string s) return n >= 0 && n < s.Length ? (object)s[n] : notFound;
                IList il = (IList)coll;
                return n >= 0 && n < il.Count ? il[n] : notFound;
            }
            return notFound;
        }

        public static bool contains(object coll, object key)
        {
            if (coll == null) return false;
            if (coll is Associative a) return a.containsKey(key);
            if (coll is IPersistentSet s) return s.contains(key);
            if (coll is IDictionary d) return d.Contains(key);
            if (Util.IsNumeric(key) && (coll is string || coll is Array || coll is IList))
            {
                int n = Util.ConvertToInt(key);
                return n >= 0 && n < count(coll);
            }
            throw new ArgumentException("contains? not supported on type: " + coll.GetType().Name);
        }

        public static object find(object coll, object key)
        {
            if (coll == null) return null;
            if (coll is Associative a) return a.entryAt(key);
            IDictionary d = (IDictionary)coll;
            return d.Contains(key) ? MapEntry.create(key, d[key]) : null;
        }

        public static Associative assoc(object coll, object key, object val)
        {
            if (coll == null) return new PersistentArrayMap(new object[] { key, val });
            return ((Associative)coll).assoc(key, val);
        }

        public static object dissoc(object coll, object key) { return coll == null ? null : ((IPersistentMap)coll).without(key); }

        public static IPersistentCollection conj(IPersistentCollection coll, object x)
        {
            if (coll == null) return new PersistentList(x);
            return coll.cons(x);
        }

        public static object nth(object coll, int n)
        {
            if (coll is Indexed ix) return ix.nth(n);
            if (coll == null) return null;
            if (coll is string s) return s[n];
            if (coll is IMapEntry e) return n == 0 ? e.key() : n == 1 ? e.val() : throw new ArgumentOutOfRangeException("n");
            // A seq's IList indexer comes back here, so seqs walk before the IList case.
            if (coll is Sequential)
            {
                ISeq q = seq(coll);
                for (int i = 0; i <= n && q != null; i++, q = q.next()) if (i == n) return q.first();
                throw new ArgumentOutOfRangeException("n");
            }
            if (coll is IList l) return l[n];
            throw new InvalidOperationException("nth not supported on this type: " + coll.GetType().Name);
        }

        public static object nth(object coll, int n, object notFound)
        {
            if (coll is Indexed ix) return ix.nth(n, notFound);
            if (coll == null || n < 0) return notFound;
            if (coll is string s) return n < s.Length ? (object)s[n] : notFound;
            if (coll is Sequential)
            {
                ISeq q = seq(coll);
                for (int i = 0; i <= n && q != null; i++, q = q.next()) if (i == n) return q.first();
                return notFound;
            }
            if (coll is IList l) return n < l.Count ? l[n] : notFound;
            throw new InvalidOperationException("nth not supported on this type: " + coll.GetType().Name);
        }

        public static ISeq keys(object coll) { return coll is IPersistentMap m ? APersistentMap.KeySeq.create(m.seq()) : APersistentMap.KeySeq.create(seq(coll)); }
        public static ISeq vals(object coll) { return coll is IPersistentMap m ? APersistentMap.ValSeq.create(m.seq()) : APersistentMap.ValSeq.create(seq(coll)); }
        public static IPersistentMap meta(object x) { return x is IMeta m ? m.meta() : null; }

        // ---- casts ----

        public static bool booleanCast(object x) { return x is bool b ? b : x != null; }
        public static bool booleanCast(bool x) { return x; }
        public static bool isTrue(object x) { return booleanCast(x); }
        public static bool boolCast(object x) { return booleanCast(x); }
        public static int intCast(object x) { return x is char c ? c : Util.ConvertToInt(x); }
        /// <summary>
        /// An out-of-range value, such as 3000000000, throws OverflowException from the checked
        /// cast; the double overload below does the same. Clojure throws ArgumentException naming
        /// the value.
        /// </summary>
        public static int intCast(long x) { return checked((int)x); }
        public static int intCast(double x) { return checked((int)x); }
        public static int intCast(int x) { return x; }
        public static int uncheckedIntCast(object x) { return x is char c ? c : unchecked((int)Util.ConvertToLong(x)); }
        public static int uncheckedIntCast(long x) { return unchecked((int)x); }
        public static int uncheckedIntCast(double x) { return unchecked((int)x); }
        public static long longCast(object x) { return Util.ConvertToLong(x); }
        public static double doubleCast(object x) { return Convert.ToDouble(x); }
        public static double doubleCast(double x) { return x; }
        public static float floatCast(object x) { return Convert.ToSingle(x); }
        public static float floatCast(double x) { return (float)x; }
        public static float uncheckedFloatCast(object x) { return Convert.ToSingle(x); }
        public static float uncheckedFloatCast(double x) { return (float)x; }
        /// <summary>
        /// There is no range check: under the default unchecked context, 65601 wraps to 65 ('A')
        /// and -1 wraps to 65535. Clojure throws ArgumentException for values outside 0 to 65535.
        /// </summary>
        public static char charCast(object x) { return x is char c ? c : (char)Util.ConvertToInt(x); }
    }

    sealed class SeqEnumerator : IEnumerator
    {
        readonly ISeq start;
        ISeq cur;
        bool begun;
        public SeqEnumerator(ISeq s) { start = s; }
        public object Current { get { return cur.first(); } }
        public bool MoveNext()
        {
            cur = begun ? cur?.next() : start;
            begun = true;
            return cur != null;
        }
        public void Reset() { begun = false; cur = null; }
    }
}
