// Stands in for the Clojure CLR runtime's maps (clojure.lang APersistentMap, PersistentArrayMap, PersistentHashMap, PersistentTreeMap), copy-on-write.
using System;
using System.Collections;
using System.Collections.Generic;

namespace clojure.lang
{
    /// <summary>Clojure '=' and hash as a .NET comparer.</summary>
    public sealed class EquivComparer : IEqualityComparer<object>
    {
        public static readonly EquivComparer Instance = new EquivComparer();
        public new bool Equals(object x, object y) { return Util.equiv(x, y); }
        public int GetHashCode(object o) { return Util.hasheq(o); }
    }

    public abstract class APersistentMap : AFn, IPersistentMap, IDictionary, MapEquivalence, IHashEq, IObj, IEnumerable<IMapEntry>
    {
        int _hasheq;
        public abstract int count();
        public abstract ISeq seq();
        public abstract object valAt(object key, object notFound);
        public abstract IPersistentMap assoc(object key, object val);
        public abstract IPersistentMap without(object key);
        public abstract IPersistentCollection empty();
        public abstract IPersistentMap meta();
        public abstract IObj withMeta(IPersistentMap meta);

        static readonly object NotFound = new object();
        public object valAt(object key) { return valAt(key, null); }
        public bool containsKey(object key) { return valAt(key, NotFound) != NotFound; }
        public IMapEntry entryAt(object key) { object v = valAt(key, NotFound); return v == NotFound ? null : MapEntry.create(key, v); }
        public IPersistentMap assocEx(object key, object val)
        {
            if (containsKey(key)) throw new InvalidOperationException("Key already present");
            return assoc(key, val);
        }
        Associative Associative.assoc(object key, object val) { return assoc(key, val); }
        IPersistentCollection IPersistentCollection.cons(object o) { return cons(o); }

        public IPersistentMap cons(object o)
        {
            if (o == null) return this;
            if (o is IMapEntry e) return assoc(e.key(), e.val());
            if (o is DictionaryEntry de) return assoc(de.Key, de.Value);
            if (o is IPersistentVector v)
            {
                if (v.count() != 2) throw new ArgumentException("Vector arg to map conj must be a pair");
                return assoc(v.nth(0), v.nth(1));
            }
            IPersistentMap ret = this;
            for (ISeq s = RT.seq(o); s != null; s = s.next())
            {
                IMapEntry me = (IMapEntry)s.first();
                ret = ret.assoc(me.key(), me.val());
            }
            return ret;
        }

        public bool equiv(object o)
        {
            if (!(o is IDictionary)) return false;
            if (o is IPersistentMap && !(o is MapEquivalence)) return false;
            return mapEquals(this, o);
        }

        /// <summary>
        /// Compares values with Util.equiv, where Clojure's mapEquals uses Util.equals, so here
        /// Equals and equiv give the same answer.
        /// </summary>
        public static bool mapEquals(IPersistentMap m1, object obj)
        {
            if (ReferenceEquals(m1, obj)) return true;
            IDictionary d = obj as IDictionary;
            if (d == null || d.Count != m1.count()) return false;
            for (ISeq s = m1.seq(); s != null; s = s.next())
            {
                IMapEntry e = (IMapEntry)s.first();
                object v = obj is ILookup l ? l.valAt(e.key(), NotFound) : d.Contains(e.key()) ? d[e.key()] : NotFound;
                if (v == NotFound || !Util.equiv(e.val(), v)) return false;
            }
            return true;
        }

        /// <summary>
        /// Gives the hasheq value, whereas in Clojure mapHash is a separate hash built from
        /// Util.hash of keys and values.
        /// </summary>
        public static int mapHash(IPersistentMap m) { return mapHasheq(m); }

        /// <summary>
        /// Sums hasheq(key) ^ hasheq(val) over the entries, unlike Clojure's mapHasheq, which feeds
        /// the entries to Murmur3.hashUnordered, so hashes here differ from the runtime's; for {:a
        /// 1} the result is just hasheq(:a) ^ hasheq(1).
        /// </summary>
        public static int mapHasheq(IPersistentMap m)
        {
            int h = 0;
            for (ISeq s = m.seq(); s != null; s = s.next())
            {
                IMapEntry e = (IMapEntry)s.first();
                h += Util.hasheq(e.key()) ^ Util.hasheq(e.val());
            }
            return h;
        }

        public override bool Equals(object o) { return equiv(o); }
        public override int GetHashCode() { return hasheq(); }
        public int hasheq() { if (_hasheq == 0) _hasheq = mapHasheq(this); return _hasheq; }
        public override string ToString() { return RT.printString(this); }

        public override object invoke(object key) { return valAt(key); }
        public override object invoke(object key, object notFound) { return valAt(key, notFound); }
        public override bool HasArity(int arity) { return arity == 1 || arity == 2; }

        // .NET views
        public IEnumerator<IMapEntry> GetEnumerator() { for (ISeq s = seq(); s != null; s = s.next()) yield return (IMapEntry)s.first(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        IDictionaryEnumerator IDictionary.GetEnumerator() { return new Runtime.ImmutableDictionaryEnumerator(this); }
        public object this[object key] { get { return valAt(key); } set { throw new InvalidOperationException(); } }
        public ICollection Keys { get { return RT.toArray(RT.keys(this)); } }
        public ICollection Values { get { return RT.toArray(RT.vals(this)); } }
        public bool Contains(object key) { return containsKey(key); }
        public int Count { get { return count(); } }
        public bool IsFixedSize { get { return true; } }
        public bool IsReadOnly { get { return true; } }
        public bool IsSynchronized { get { return true; } }
        public object SyncRoot { get { return this; } }
        public void CopyTo(System.Array a, int index) { for (ISeq s = seq(); s != null; s = s.next()) a.SetValue(s.first(), index++); }
        public void Add(object key, object value) { throw new InvalidOperationException(); }
        public void Clear() { throw new InvalidOperationException(); }
        public void Remove(object key) { throw new InvalidOperationException(); }

        public sealed class KeySeq : ASeq
        {
            readonly ISeq s;
            KeySeq(IPersistentMap meta, ISeq s) : base(meta) { this.s = s; }
            public static KeySeq create(ISeq s) { return s == null ? null : new KeySeq(null, s); }
            public override object first() { object e = s.first(); return e is IMapEntry me ? me.key() : ((DictionaryEntry)e).Key; }
            public override ISeq next() { return create(s.next()); }
            public override IObj withMeta(IPersistentMap meta) { return new KeySeq(meta, s); }
        }

        public sealed class ValSeq : ASeq
        {
            readonly ISeq s;
            ValSeq(IPersistentMap meta, ISeq s) : base(meta) { this.s = s; }
            public static ValSeq create(ISeq s) { return s == null ? null : new ValSeq(null, s); }
            public override object first() { object e = s.first(); return e is IMapEntry me ? me.val() : ((DictionaryEntry)e).Value; }
            public override ISeq next() { return create(s.next()); }
            public override IObj withMeta(IPersistentMap meta) { return new ValSeq(meta, s); }
        }
    }

    /// <summary>Small map: keys and values alternate in one array, looked up by '='; grows into a hash map past 16 entries.</summary>
    public sealed class PersistentArrayMap : APersistentMap, IEditableCollection
    {
        public static readonly PersistentArrayMap EMPTY = new PersistentArrayMap(new object[0]);
        /// <summary>
        /// Counts array slots, so the switch to PersistentHashMap comes at the 17th key; Clojure's
        /// PersistentArrayMap uses a threshold of 16 slots and switches at the ninth key.
        /// </summary>
        const int Threshold = 32;
        readonly object[] array;
        readonly IPersistentMap _meta;

        public PersistentArrayMap(object[] init) { array = init; }
        PersistentArrayMap(IPersistentMap meta, object[] init) { _meta = meta; array = init; }

        public static APersistentMap createWithCheck(object[] init)
        {
            for (int i = 0; i < init.Length; i += 2)
                for (int j = i + 2; j < init.Length; j += 2)
                    if (Util.equiv(init[i], init[j])) throw new ArgumentException("Duplicate key: " + init[i]);
            return new PersistentArrayMap(init);
        }

        public static APersistentMap create(IDictionary other)
        {
            IPersistentMap ret = EMPTY;
            foreach (DictionaryEntry e in other) ret = ret.assoc(e.Key, e.Value);
            return (APersistentMap)ret;
        }

        int indexOf(object key)
        {
            for (int i = 0; i < array.Length; i += 2) if (Util.equiv(key, array[i])) return i;
            return -1;
        }

        public override int count() { return array.Length / 2; }
        public override object valAt(object key, object notFound) { int i = indexOf(key); return i < 0 ? notFound : array[i + 1]; }

        public override IPersistentMap assoc(object key, object val)
        {
            int i = indexOf(key);
            object[] a;
            if (i >= 0)
            {
                if (array[i + 1] == val) return this;
                a = (object[])array.Clone();
                a[i + 1] = val;
            }
            else
            {
                if (array.Length >= Threshold) return (IPersistentMap)((IObj)PersistentHashMap.create(array).assoc(key, val)).withMeta(_meta);
                a = new object[array.Length + 2];
                array.CopyTo(a, 0);
                a[array.Length] = key;
                a[array.Length + 1] = val;
            }
            return new PersistentArrayMap(_meta, a);
        }

        public override IPersistentMap without(object key)
        {
            int i = indexOf(key);
            if (i < 0) return this;
            object[] a = new object[array.Length - 2];
            System.Array.Copy(array, 0, a, 0, i);
            System.Array.Copy(array, i + 2, a, i, array.Length - i - 2);
            return new PersistentArrayMap(_meta, a);
        }

        public override ISeq seq()
        {
            if (array.Length == 0) return null;
            object[] es = new object[array.Length / 2];
            for (int i = 0; i < es.Length; i++) es[i] = MapEntry.create(array[2 * i], array[2 * i + 1]);
            return ArraySeq.create(es);
        }

        public override IPersistentCollection empty() { return (IPersistentCollection)EMPTY.withMeta(_meta); }
        public override IPersistentMap meta() { return _meta; }
        public override IObj withMeta(IPersistentMap meta) { return new PersistentArrayMap(meta, array); }
        public ITransientCollection asTransient() { return new TransientMap(this); }
    }

    /// <summary>Hash map over a copied Dictionary keyed by Clojure '='; keeps insertion order for its seq.</summary>
    public sealed class PersistentHashMap : APersistentMap, IEditableCollection
    {
        public static readonly PersistentHashMap EMPTY = new PersistentHashMap(null, new Dictionary<object, object>(EquivComparer.Instance), false, null);
        internal readonly Dictionary<object, object> dict;
        readonly bool hasNull;
        readonly object nullValue;
        readonly IPersistentMap _meta;

        internal PersistentHashMap(IPersistentMap meta, Dictionary<object, object> dict, bool hasNull, object nullValue)
        {
            _meta = meta;
            this.dict = dict;
            this.hasNull = hasNull;
            this.nullValue = nullValue;
        }

        public static PersistentHashMap create(params object[] init)
        {
            TransientMap t = new TransientMap(EMPTY);
            for (int i = 0; i < init.Length; i += 2) t.assoc(init[i], init[i + 1]);
            return (PersistentHashMap)t.toHashMap();
        }

        public static PersistentHashMap createWithCheck(params object[] init)
        {
            TransientMap t = new TransientMap(EMPTY);
            for (int i = 0; i < init.Length; i += 2)
            {
                if (t.containsKey(init[i])) throw new ArgumentException("Duplicate key: " + init[i]);
                t.assoc(init[i], init[i + 1]);
            }
            return (PersistentHashMap)t.toHashMap();
        }

        public static PersistentHashMap create(ISeq items)
        {
            TransientMap t = new TransientMap(EMPTY);
            for (ISeq s = items; s != null; s = s.next().next())
            {
                if (s.next() == null) throw new ArgumentException("No value supplied for key: " + s.first());
                t.assoc(s.first(), s.next().first());
            }
            return (PersistentHashMap)t.toHashMap();
        }

        public static PersistentHashMap create(IDictionary other)
        {
            TransientMap t = new TransientMap(EMPTY);
            foreach (DictionaryEntry e in other) t.assoc(e.Key, e.Value);
            return (PersistentHashMap)t.toHashMap();
        }

        public override int count() { return dict.Count + (hasNull ? 1 : 0); }

        public override object valAt(object key, object notFound)
        {
            if (key == null) return hasNull ? nullValue : notFound;
            object v;
            return dict.TryGetValue(key, out v) ? v : notFound;
        }

        public override IPersistentMap assoc(object key, object val)
        {
            // A null key always gives a new map, even when it already maps to the same value;
            // Clojure's PersistentHashMap returns the same map then.
            if (key == null) return new PersistentHashMap(_meta, dict, true, val);
            object v;
            if (dict.TryGetValue(key, out v) && v == val) return this;
            // Copies the whole Dictionary on each change, so assoc and without take time linear in
            // the size of the map, unlike the path copying of Clojure's hash trie.
            Dictionary<object, object> d = new Dictionary<object, object>(dict, EquivComparer.Instance);
            d[key] = val;
            return new PersistentHashMap(_meta, d, hasNull, nullValue);
        }

        public override IPersistentMap without(object key)
        {
            if (key == null) return hasNull ? new PersistentHashMap(_meta, dict, false, null) : this;
            if (!dict.ContainsKey(key)) return this;
            Dictionary<object, object> d = new Dictionary<object, object>(dict, EquivComparer.Instance);
            d.Remove(key);
            return new PersistentHashMap(_meta, d, hasNull, nullValue);
        }

        public override ISeq seq()
        {
            if (count() == 0) return null;
            List<object> es = new List<object>(count());
            if (hasNull) es.Add(MapEntry.create(null, nullValue));
            // After the null entry, which Clojure also puts first, entries follow the Dictionary's
            // enumeration order rather than the hash-trie order of Clojure's map, so seq and
            // printed order can differ.
            foreach (KeyValuePair<object, object> kv in dict) es.Add(MapEntry.create(kv.Key, kv.Value));
            return ArraySeq.create(es.ToArray());
        }

        public override IPersistentCollection empty() { return (IPersistentCollection)EMPTY.withMeta(_meta); }
        public override IPersistentMap meta() { return _meta; }
        public override IObj withMeta(IPersistentMap meta) { return new PersistentHashMap(meta, dict, hasNull, nullValue); }
        public ITransientCollection asTransient() { return new TransientMap(this); }
    }

    /// <summary>Sorted map: entries kept in key order by a comparator (default Util.compare).</summary>
    public sealed class PersistentTreeMap : APersistentMap, Sorted, Reversible
    {
        public static readonly PersistentTreeMap EMPTY = new PersistentTreeMap(null, null, new object[0]);
        internal readonly IComparer comp;
        /// <summary>
        /// Keys and values alternate in a sorted array searched by binary search, in place of
        /// Clojure's red-black tree, so every insert and removal copies the array.
        /// </summary>
        readonly object[] array;
        readonly IPersistentMap _meta;

        PersistentTreeMap(IPersistentMap meta, IComparer comp, object[] array) { _meta = meta; this.comp = comp; this.array = array; }
        public PersistentTreeMap(IComparer comp) : this(null, comp, new object[0]) { }

        public static PersistentTreeMap create(ISeq items)
        {
            IPersistentMap ret = EMPTY;
            for (ISeq s = items; s != null; s = s.next().next()) ret = ret.assoc(s.first(), RT.second(s));
            return (PersistentTreeMap)ret;
        }

        public static PersistentTreeMap create(IComparer comp, ISeq items)
        {
            IPersistentMap ret = new PersistentTreeMap(comp);
            for (ISeq s = items; s != null; s = s.next().next()) ret = ret.assoc(s.first(), RT.second(s));
            return (PersistentTreeMap)ret;
        }

        int cmp(object a, object b) { return comp == null ? Util.compare(a, b) : comp.Compare(a, b); }

        int search(object key)
        {
            int lo = 0, hi = array.Length / 2 - 1;
            while (lo <= hi)
            {
                int mid = (lo + hi) / 2;
                int c = cmp(array[2 * mid], key);
                if (c == 0) return mid;
                if (c < 0) lo = mid + 1; else hi = mid - 1;
            }
            return -lo - 1;
        }

        public override int count() { return array.Length / 2; }
        public override object valAt(object key, object notFound) { int i = search(key); return i < 0 ? notFound : array[2 * i + 1]; }

        public override IPersistentMap assoc(object key, object val)
        {
            int i = search(key);
            object[] a;
            if (i >= 0)
            {
                // A present key always gets a new array, even when the value is the same object;
                // Clojure's PersistentTreeMap returns the same map then.
                a = (object[])array.Clone();
                a[2 * i + 1] = val;
            }
            else
            {
                i = -i - 1;
                a = new object[array.Length + 2];
                System.Array.Copy(array, 0, a, 0, 2 * i);
                a[2 * i] = key;
                a[2 * i + 1] = val;
                System.Array.Copy(array, 2 * i, a, 2 * i + 2, array.Length - 2 * i);
            }
            return new PersistentTreeMap(_meta, comp, a);
        }

        public override IPersistentMap without(object key)
        {
            int i = search(key);
            if (i < 0) return this;
            object[] a = new object[array.Length - 2];
            System.Array.Copy(array, 0, a, 0, 2 * i);
            System.Array.Copy(array, 2 * i + 2, a, 2 * i, array.Length - 2 * i - 2);
            return new PersistentTreeMap(_meta, comp, a);
        }

        object[] entries(bool reverse)
        {
            object[] es = new object[array.Length / 2];
            for (int i = 0; i < es.Length; i++) es[reverse ? es.Length - 1 - i : i] = MapEntry.create(array[2 * i], array[2 * i + 1]);
            return es;
        }

        public override ISeq seq() { return ArraySeq.create(entries(false)); }
        public ISeq rseq() { return ArraySeq.create(entries(true)); }
        public override IPersistentCollection empty() { return new PersistentTreeMap(_meta, comp, new object[0]); }
        public override IPersistentMap meta() { return _meta; }
        public override IObj withMeta(IPersistentMap meta) { return new PersistentTreeMap(meta, comp, array); }
    }

    public interface Reversible { ISeq rseq(); }
}
