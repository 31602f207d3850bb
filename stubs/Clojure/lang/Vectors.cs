// Stands in for the Clojure CLR runtime's vectors and sets (clojure.lang APersistentVector, PersistentVector, MapEntry, APersistentSet, PersistentHashSet, PersistentTreeSet), copy-on-write.
using System;
using System.Collections;
using System.Collections.Generic;

namespace clojure.lang
{
    public abstract class APersistentVector : AFn, IPersistentVector, IList, IHashEq, IComparable, Reversible, IObj, IEnumerable<object>
    {
        int _hasheq;
        public abstract int count();
        public abstract object nth(int i);
        public abstract IPersistentVector assocN(int i, object val);
        public abstract IPersistentVector cons(object o);
        public abstract IPersistentStack pop();
        public abstract IPersistentCollection empty();
        public abstract IPersistentMap meta();
        public abstract IObj withMeta(IPersistentMap meta);

        public object nth(int i, object notFound) { return i >= 0 && i < count() ? nth(i) : notFound; }
        public int length() { return count(); }
        public object peek() { return count() > 0 ? nth(count() - 1) : null; }
        IPersistentCollection IPersistentCollection.cons(object o) { return cons(o); }
        /// <summary>
        /// Each call copies every element into a fresh array before wrapping it. Clojure's vector
        /// seq walks the vector in place instead.
        /// </summary>
        public ISeq seq() { return count() == 0 ? null : ArraySeq.create(toArray()); }
        public ISeq rseq() { object[] a = toArray(); System.Array.Reverse(a); return ArraySeq.create(a); }
        public virtual object[] toArray() { object[] a = new object[count()]; for (int i = 0; i < a.Length; i++) a[i] = nth(i); return a; }

        public bool containsKey(object key) { return Util.IsIntegral(key) && Util.ConvertToLong(key) >= 0 && Util.ConvertToLong(key) < count(); }
        public IMapEntry entryAt(object key) { return containsKey(key) ? MapEntry.create(key, nth(Util.ConvertToInt(key))) : null; }
        public IPersistentVector assoc(object key, object val)
        {
            if (!Util.IsIntegral(key)) throw new ArgumentException("Key must be integer");
            return assocN(Util.ConvertToInt(key), val);
        }
        Associative Associative.assoc(object key, object val) { return assoc(key, val); }
        public object valAt(object key) { return valAt(key, null); }
        public object valAt(object key, object notFound) { return containsKey(key) ? nth(Util.ConvertToInt(key)) : notFound; }

        public bool equiv(object o) { return SeqUtil.equiv(this, o); }
        public override bool Equals(object o) { return ReferenceEquals(this, o) || SeqUtil.equiv(this, o); }
        public override int GetHashCode() { return hasheq(); }
        public int hasheq() { if (_hasheq == 0) _hasheq = SeqUtil.hashOrdered(this); return _hasheq; }
        public override string ToString() { return RT.printString(this); }
        public int CompareTo(object o)
        {
            IPersistentVector v = (IPersistentVector)o;
            if (count() != v.count()) return count() < v.count() ? -1 : 1;
            for (int i = 0; i < count(); i++) { int c = Util.compare(nth(i), v.nth(i)); if (c != 0) return c; }
            return 0;
        }

        public override object invoke(object key) { if (Util.IsIntegral(key)) return nth(Util.ConvertToInt(key)); throw new ArgumentException("Key must be integer"); }
        public override bool HasArity(int arity) { return arity == 1; }

        public IEnumerator GetEnumerator() { for (int i = 0; i < count(); i++) yield return nth(i); }
        IEnumerator<object> IEnumerable<object>.GetEnumerator() { for (int i = 0; i < count(); i++) yield return nth(i); }
        public int Count { get { return count(); } }
        public object this[int index] { get { return nth(index); } set { throw new InvalidOperationException(); } }
        public bool Contains(object o) { for (int i = 0; i < count(); i++) if (Util.equiv(nth(i), o)) return true; return false; }
        public int IndexOf(object o) { for (int i = 0; i < count(); i++) if (Util.equiv(nth(i), o)) return i; return -1; }
        public void CopyTo(System.Array a, int index) { for (int i = 0; i < count(); i++) a.SetValue(nth(i), index + i); }
        public bool IsReadOnly { get { return true; } }
        public bool IsFixedSize { get { return true; } }
        public bool IsSynchronized { get { return true; } }
        public object SyncRoot { get { return this; } }
        public int Add(object o) { throw new InvalidOperationException(); }
        public void Clear() { throw new InvalidOperationException(); }
        public void Insert(int i, object o) { throw new InvalidOperationException(); }
        public void Remove(object o) { throw new InvalidOperationException(); }
        public void RemoveAt(int i) { throw new InvalidOperationException(); }
    }

    public sealed class PersistentVector : APersistentVector, IEditableCollection, IReduce
    {
        public static readonly PersistentVector EMPTY = new PersistentVector(null, new object[0]);
        /// <summary>
        /// The whole contents sit in one flat array, so every assocN, cons and pop copies all n
        /// elements into a new array. Clojure's PersistentVector is instead a 32-way tree that
        /// shares structure and copies only one path per update.
        /// </summary>
        internal readonly object[] array;
        readonly IPersistentMap _meta;

        internal PersistentVector(IPersistentMap meta, object[] array) { _meta = meta; this.array = array; }

        public static PersistentVector create(params object[] items) { return new PersistentVector(null, (object[])items.Clone()); }
        public static PersistentVector create(ISeq items) { return new PersistentVector(null, RT.toArray(items) is object[] a && a != null ? (object[])a.Clone() : new object[0]); }
        public static PersistentVector create(IEnumerable items)
        {
            if (items is ISeq s) return create(s);
            List<object> l = new List<object>();
            foreach (object o in items) l.Add(o);
            return new PersistentVector(null, l.ToArray());
        }

        public override int count() { return array.Length; }
        public override object nth(int i) { if (i < 0 || i >= array.Length) throw new ArgumentOutOfRangeException("i"); return array[i]; }
        public override object[] toArray() { return (object[])array.Clone(); }

        public override IPersistentVector assocN(int i, object val)
        {
            if (i == array.Length) return cons(val);
            if (i < 0 || i > array.Length) throw new ArgumentOutOfRangeException("i");
            object[] a = (object[])array.Clone();
            a[i] = val;
            return new PersistentVector(_meta, a);
        }

        public override IPersistentVector cons(object o)
        {
            object[] a = new object[array.Length + 1];
            array.CopyTo(a, 0);
            a[array.Length] = o;
            return new PersistentVector(_meta, a);
        }

        public override IPersistentStack pop()
        {
            if (array.Length == 0) throw new InvalidOperationException("Can't pop empty vector");
            object[] a = new object[array.Length - 1];
            System.Array.Copy(array, a, a.Length);
            return new PersistentVector(_meta, a);
        }

        public override IPersistentCollection empty() { return (IPersistentCollection)EMPTY.withMeta(_meta); }
        public override IPersistentMap meta() { return _meta; }
        public override IObj withMeta(IPersistentMap meta) { return new PersistentVector(meta, array); }
        public ITransientCollection asTransient() { return new TransientVector(array); }
        public object reduce(IFn f) { if (array.Length == 0) return f.invoke(); object r = array[0]; for (int k = 1; k < array.Length; k++) { r = f.invoke(r, array[k]); if (r is Reduced d) return d.deref(); } return r; }
        public object reduce(IFn f, object start) { object r = start; for (int k = 0; k < array.Length; k++) { r = f.invoke(r, array[k]); if (r is Reduced d) return d.deref(); } return r; }
    }

    public static class LazilyPersistentVector
    {
        public static APersistentVector createOwning(params object[] items) { return items.Length == 0 ? PersistentVector.EMPTY : new PersistentVector(null, items); }
        public static APersistentVector create(object obj)
        {
            if (obj is APersistentVector v && !(v is MapEntry)) return v;
            return new PersistentVector(null, RT.toArray(obj is IEnumerable && !(obj is Seqable) && !(obj is string) ? obj : RT.seq(obj)));
        }
    }

    public sealed class MapEntry : APersistentVector, IMapEntry
    {
        readonly object _key, _val;
        public MapEntry(object key, object val) { _key = key; _val = val; }
        public static MapEntry create(object key, object val) { return new MapEntry(key, val); }
        public object key() { return _key; }
        public object val() { return _val; }
        public object Key { get { return _key; } }
        public object Value { get { return _val; } }
        public override int count() { return 2; }
        public override object nth(int i) { if (i == 0) return _key; if (i == 1) return _val; throw new ArgumentOutOfRangeException("i"); }
        PersistentVector asVector() { return new PersistentVector(null, new object[] { _key, _val }); }
        public override IPersistentVector assocN(int i, object val) { return asVector().assocN(i, val); }
        public override IPersistentVector cons(object o) { return asVector().cons(o); }
        public override IPersistentStack pop() { return new PersistentVector(null, new object[] { _key }); }
        public override IPersistentCollection empty() { return null; }
        public override IPersistentMap meta() { return null; }
        public override IObj withMeta(IPersistentMap meta) { return (IObj)asVector().withMeta(meta); }
    }

    public abstract class APersistentSet : AFn, IPersistentSet, ICollection, IHashEq, IObj, IEnumerable<object>
    {
        int _hasheq;
        internal readonly IPersistentMap impl;
        protected APersistentSet(IPersistentMap impl) { this.impl = impl; }
        public abstract IPersistentSet disjoin(object key);
        public abstract IPersistentCollection cons(object o);
        public abstract IPersistentCollection empty();
        public abstract IPersistentMap meta();
        public abstract IObj withMeta(IPersistentMap meta);

        public int count() { return impl.count(); }
        public bool contains(object key) { return impl.containsKey(key); }
        public object get(object key) { IMapEntry e = impl.entryAt(key); return e == null ? null : e.key(); }
        public ISeq seq() { return RT.keys(impl); }
        public bool equiv(object o)
        {
            if (!(o is IPersistentSet) && !(o is ICollection && o is IEnumerable && !(o is IList) && !(o is IDictionary))) return false;
            if (RT.count(o) != count()) return false;
            foreach (object x in (IEnumerable)o) if (!contains(x)) return false;
            return true;
        }
        public override bool Equals(object o) { return equiv(o); }
        public override int GetHashCode() { return hasheq(); }
        public int hasheq() { if (_hasheq == 0) _hasheq = SeqUtil.hashUnordered(this); return _hasheq; }
        public override string ToString() { return RT.printString(this); }
        public override object invoke(object key) { return get(key); }
        public override bool HasArity(int arity) { return arity == 1; }
        public IEnumerator GetEnumerator() { return new SeqEnumerator(seq()); }
        IEnumerator<object> IEnumerable<object>.GetEnumerator() { for (ISeq s = seq(); s != null; s = s.next()) yield return s.first(); }
        public int Count { get { return count(); } }
        public bool IsSynchronized { get { return true; } }
        public object SyncRoot { get { return this; } }
        public void CopyTo(System.Array a, int index) { for (ISeq s = seq(); s != null; s = s.next()) a.SetValue(s.first(), index++); }
    }

    public sealed class PersistentHashSet : APersistentSet, IEditableCollection
    {
        public static readonly PersistentHashSet EMPTY = new PersistentHashSet(null, PersistentHashMap.EMPTY);
        readonly IPersistentMap _meta;
        internal PersistentHashSet(IPersistentMap meta, IPersistentMap impl) : base(impl) { _meta = meta; }

        public static PersistentHashSet create(params object[] init)
        {
            IPersistentSet s = EMPTY;
            foreach (object o in init) s = (IPersistentSet)s.cons(o);
            return (PersistentHashSet)s;
        }

        public static PersistentHashSet createWithCheck(params object[] init)
        {
            IPersistentSet s = EMPTY;
            foreach (object o in init)
            {
                if (s.contains(o)) throw new ArgumentException("Duplicate key: " + o);
                s = (IPersistentSet)s.cons(o);
            }
            return (PersistentHashSet)s;
        }

        public static PersistentHashSet create(ISeq items)
        {
            IPersistentSet s = EMPTY;
            for (; items != null; items = items.next()) s = (IPersistentSet)s.cons(items.first());
            return (PersistentHashSet)s;
        }

        public override IPersistentSet disjoin(object key) { return contains(key) ? new PersistentHashSet(_meta, impl.without(key)) : this; }
        public override IPersistentCollection cons(object o) { return contains(o) ? this : new PersistentHashSet(_meta, impl.assoc(o, o)); }
        public override IPersistentCollection empty() { return (IPersistentCollection)EMPTY.withMeta(_meta); }
        public override IPersistentMap meta() { return _meta; }
        public override IObj withMeta(IPersistentMap meta) { return new PersistentHashSet(meta, impl); }
        public ITransientCollection asTransient() { return new TransientSet(this); }
    }

    public sealed class PersistentTreeSet : APersistentSet, Sorted, Reversible
    {
        public static readonly PersistentTreeSet EMPTY = new PersistentTreeSet(null, PersistentTreeMap.EMPTY);
        readonly IPersistentMap _meta;
        PersistentTreeSet(IPersistentMap meta, IPersistentMap impl) : base(impl) { _meta = meta; }

        public static PersistentTreeSet create(ISeq items) { return create(null, items); }
        public static PersistentTreeSet create(IComparer comp, ISeq items)
        {
            IPersistentSet s = new PersistentTreeSet(null, new PersistentTreeMap(comp));
            for (; items != null; items = items.next()) s = (IPersistentSet)s.cons(items.first());
            return (PersistentTreeSet)s;
        }

        public ISeq rseq() { return APersistentMap.KeySeq.create(((PersistentTreeMap)impl).rseq()); }
        public override IPersistentSet disjoin(object key) { return contains(key) ? new PersistentTreeSet(_meta, impl.without(key)) : this; }
        public override IPersistentCollection cons(object o) { return contains(o) ? this : new PersistentTreeSet(_meta, impl.assoc(o, o)); }
        public override IPersistentCollection empty() { return new PersistentTreeSet(_meta, (IPersistentMap)impl.empty()); }
        public override IPersistentMap meta() { return _meta; }
        public override IObj withMeta(IPersistentMap meta) { return new PersistentTreeSet(meta, impl); }
    }
}
