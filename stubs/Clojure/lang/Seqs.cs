// Stands in for the Clojure CLR runtime's seqs (clojure.lang Obj, ASeq, Cons, ArraySeq, StringSeq, PersistentList, LazySeq, chunks).
using System;
using System.Collections;
using System.Collections.Generic;

namespace clojure.lang
{
    public abstract class Obj : IObj
    {
        protected readonly IPersistentMap _meta;
        protected Obj() { }
        protected Obj(IPersistentMap meta) { _meta = meta; }
        public IPersistentMap meta() { return _meta; }
        public abstract IObj withMeta(IPersistentMap meta);
    }

    public abstract class ASeq : Obj, ISeq, Sequential, IList, IHashEq, IEnumerable<object>
    {
        int _hasheq;
        protected ASeq() { }
        protected ASeq(IPersistentMap meta) : base(meta) { }
        public abstract object first();
        public abstract ISeq next();
        public virtual ISeq more() { return next() ?? (ISeq)PersistentList.EMPTY; }
        public virtual ISeq cons(object o) { return new Cons(o, this); }
        IPersistentCollection IPersistentCollection.cons(object o) { return cons(o); }
        public ISeq seq() { return this; }
        public virtual int count()
        {
            int i = 1;
            for (ISeq s = next(); s != null; s = s.next(), i++) if (s is Counted c) return i + c.count();
            return i;
        }
        public virtual IPersistentCollection empty() { return PersistentList.EMPTY; }
        public bool equiv(object o) { return SeqUtil.equiv(this, o); }
        /// <summary>
        /// Equals here compares elements with Util.equiv, where Clojure's seq Equals uses the
        /// stricter Util.equals.
        /// </summary>
        public override bool Equals(object o) { return ReferenceEquals(this, o) || SeqUtil.equiv(this, o); }
        /// <summary>
        /// GetHashCode returns hasheq in this stub, whereas in Clojure a seq's host hash code is
        /// computed apart from hasheq, so the two can differ there.
        /// </summary>
        public override int GetHashCode() { return hasheq(); }
        public int hasheq() { if (_hasheq == 0) _hasheq = SeqUtil.hashOrdered(this); return _hasheq; }
        public override string ToString() { return RT.printString(this); }
        public IEnumerator GetEnumerator() { return new SeqEnumerator(this); }
        IEnumerator<object> IEnumerable<object>.GetEnumerator() { for (ISeq s = this; s != null; s = s.next()) yield return s.first(); }
        public int Count { get { return count(); } }
        public object this[int index] { get { return RT.nth(this, index); } set { throw new NotSupportedException(); } }
        public bool Contains(object o) { foreach (object x in this) if (Util.equiv(x, o)) return true; return false; }
        public int IndexOf(object o) { int i = 0; foreach (object x in this) { if (Util.equiv(x, o)) return i; i++; } return -1; }
        public void CopyTo(System.Array a, int index) { foreach (object x in this) a.SetValue(x, index++); }
        public bool IsReadOnly { get { return true; } }
        public bool IsFixedSize { get { return true; } }
        public bool IsSynchronized { get { return true; } }
        public object SyncRoot { get { return this; } }
        public int Add(object o) { throw new NotSupportedException(); }
        public void Clear() { throw new NotSupportedException(); }
        public void Insert(int i, object o) { throw new NotSupportedException(); }
        public void Remove(object o) { throw new NotSupportedException(); }
        public void RemoveAt(int i) { throw new NotSupportedException(); }
    }

    static class SeqUtil
    {
        public static bool equiv(object self, object o)
        {
            if (ReferenceEquals(self, o)) return true;
            if (!(o is Sequential || o is IList) || o is string) return false;
            ISeq ms = RT.seq(o);
            for (ISeq s = RT.seq(self); s != null; s = s.next(), ms = ms.next())
                if (ms == null || !Util.equiv(s.first(), ms.first())) return false;
            return ms == null;
        }

        public static int hashOrdered(object coll)
        {
            int h = 1, n = 0;
            for (ISeq s = RT.seq(coll); s != null; s = s.next(), n++) h = 31 * h + Util.hasheq(s.first());
            // Clojure passes the running hash and the count through Murmur3 mixing, but this stub
            // only XORs them, so its hashes don't match the runtime's; for example, one element
            // with hasheq 5 gives (31 * 1 + 5) ^ 1 = 37.
            return h ^ n;
        }

        public static int hashUnordered(IEnumerable coll)
        {
            // Clojure adds the element hashes and then mixes the sum with the element count
            // through Murmur3, but here the raw sum is returned and the count plays no part.
            int h = 0;
            foreach (object o in coll) h += Util.hasheq(o);
            return h;
        }
    }

    public sealed class Cons : ASeq
    {
        readonly object _first;
        readonly ISeq _more;
        public Cons(object first, ISeq more) { _first = first; _more = more; }
        public Cons(IPersistentMap meta, object first, ISeq more) : base(meta) { _first = first; _more = more; }
        public override object first() { return _first; }
        public override ISeq next() { return _more == null ? null : _more.seq(); }
        public override ISeq more() { return _more ?? PersistentList.EMPTY; }
        public override IObj withMeta(IPersistentMap meta) { return new Cons(meta, _first, _more); }
    }

    public sealed class ArraySeq : ASeq, Counted, IReduce
    {
        readonly object[] array;
        readonly int i;
        ArraySeq(IPersistentMap meta, object[] array, int i) : base(meta) { this.array = array; this.i = i; }
        public static ArraySeq create(params object[] array) { return array == null || array.Length == 0 ? null : new ArraySeq(null, array, 0); }
        public static ISeq createFromArray(System.Array a)
        {
            if (a.Length == 0) return null;
            if (a is object[] oa) return new ArraySeq(null, oa, 0);
            // Clojure wraps a typed array in a typed array seq over that same array, but this stub
            // copies a non-object array into an object array, so later writes to the source array
            // are not seen through the seq.
            object[] c = new object[a.Length];
            for (int k = 0; k < c.Length; k++) c[k] = a.GetValue(k);
            return new ArraySeq(null, c, 0);
        }
        public override object first() { return array[i]; }
        public override ISeq next() { return i + 1 < array.Length ? new ArraySeq(null, array, i + 1) : null; }
        public override int count() { return array.Length - i; }
        public override IObj withMeta(IPersistentMap meta) { return new ArraySeq(meta, array, i); }
        public object reduce(IFn f) { object r = array[i]; for (int k = i + 1; k < array.Length; k++) { r = f.invoke(r, array[k]); if (r is Reduced d) return d.deref(); } return r; }
        public object reduce(IFn f, object start) { object r = start; for (int k = i; k < array.Length; k++) { r = f.invoke(r, array[k]); if (r is Reduced d) return d.deref(); } return r; }
    }

    public sealed class StringSeq : ASeq, Counted
    {
        readonly string s;
        readonly int i;
        StringSeq(IPersistentMap meta, string s, int i) : base(meta) { this.s = s; this.i = i; }
        public static StringSeq create(string s) { return s.Length == 0 ? null : new StringSeq(null, s, 0); }
        public override object first() { return s[i]; }
        public override ISeq next() { return i + 1 < s.Length ? new StringSeq(null, s, i + 1) : null; }
        public override int count() { return s.Length - i; }
        public override IObj withMeta(IPersistentMap meta) { return new StringSeq(meta, s, i); }
    }

    public sealed class Reduced : IDeref
    {
        readonly object val;
        public Reduced(object val) { this.val = val; }
        public object deref() { return val; }
    }

    public class PersistentList : ASeq, IPersistentList, IReduce, Counted
    {
        public static readonly EmptyList EMPTY = new EmptyList(null);
        readonly object _first;
        readonly PersistentList _rest;
        readonly int _count;

        public PersistentList(object first) { _first = first; _count = 1; }
        PersistentList(IPersistentMap meta, object first, PersistentList rest, int count) : base(meta) { _first = first; _rest = rest; _count = count; }

        public static IPersistentList create(IList init)
        {
            IPersistentList r = EMPTY;
            for (int i = init.Count - 1; i >= 0; i--) r = (IPersistentList)r.cons(init[i]);
            return r;
        }

        public override object first() { return _first; }
        public override ISeq next() { return _count == 1 ? null : _rest; }
        public object peek() { return _first; }
        public IPersistentStack pop() { return _rest ?? (IPersistentStack)EMPTY.withMeta(_meta); }
        public override int count() { return _count; }
        public override ISeq cons(object o) { return new PersistentList(meta(), o, this, _count + 1); }
        public override IPersistentCollection empty() { return (IPersistentCollection)EMPTY.withMeta(meta()); }
        public override IObj withMeta(IPersistentMap meta) { return new PersistentList(meta, _first, _rest, _count); }
        public object reduce(IFn f) { object r = _first; for (ISeq s = next(); s != null; s = s.next()) { r = f.invoke(r, s.first()); if (r is Reduced d) return d.deref(); } return r; }
        public object reduce(IFn f, object start) { object r = start; for (ISeq s = this; s != null; s = s.next()) { r = f.invoke(r, s.first()); if (r is Reduced d) return d.deref(); } return r; }

        public sealed class EmptyList : Obj, IPersistentList, ISeq, Counted, IList, IHashEq, IEnumerable<object>
        {
            internal EmptyList(IPersistentMap meta) : base(meta) { }
            public object first() { return null; }
            public ISeq next() { return null; }
            public ISeq more() { return this; }
            public ISeq cons(object o) { return new PersistentList(meta(), o, null, 1); }
            IPersistentCollection IPersistentCollection.cons(object o) { return cons(o); }
            public ISeq seq() { return null; }
            public int count() { return 0; }
            public IPersistentCollection empty() { return this; }
            public bool equiv(object o) { return (o is Sequential || o is IList) && RT.seq(o) == null; }
            public override bool Equals(object o) { return equiv(o); }
            public override int GetHashCode() { return 1; }
            /// <summary>
            /// Clojure's empty list gives from hasheq the Murmur3 ordered hash of an empty
            /// collection, not 1, and keeps 1 only as its host hash code.
            /// </summary>
            public int hasheq() { return 1; }
            public object peek() { return null; }
            public IPersistentStack pop() { throw new InvalidOperationException("Can't pop empty list"); }
            public override IObj withMeta(IPersistentMap meta) { return new EmptyList(meta); }
            public override string ToString() { return "()"; }
            public IEnumerator GetEnumerator() { yield break; }
            IEnumerator<object> IEnumerable<object>.GetEnumerator() { yield break; }
            public int Count { get { return 0; } }
            public object this[int index] { get { throw new ArgumentOutOfRangeException("index"); } set { throw new NotSupportedException(); } }
            public bool Contains(object o) { return false; }
            public int IndexOf(object o) { return -1; }
            public void CopyTo(System.Array a, int index) { }
            public bool IsReadOnly { get { return true; } }
            public bool IsFixedSize { get { return true; } }
            public bool IsSynchronized { get { return true; } }
            public object SyncRoot { get { return this; } }
            public int Add(object o) { throw new NotSupportedException(); }
            public void Clear() { throw new NotSupportedException(); }
            public void Insert(int i, object o) { throw new NotSupportedException(); }
            public void Remove(object o) { throw new NotSupportedException(); }
            public void RemoveAt(int i) { throw new NotSupportedException(); }
        }
    }

    /// <summary>A seq computed by fn on first use, once; nested lazy seqs are unwrapped.</summary>
    public sealed class LazySeq : Obj, ISeq, Sequential, IPending, IHashEq, IList, IEnumerable<object>
    {
        IFn fn;
        object sv;
        ISeq s;

        public LazySeq(IFn fn) { this.fn = fn; }
        LazySeq(IPersistentMap meta, ISeq s) : base(meta) { this.s = s; }

        public override IObj withMeta(IPersistentMap meta) { return new LazySeq(meta, seq()); }

        object sval()
        {
            lock (this)
            {
                if (fn != null)
                {
                    sv = fn.invoke();
                    fn = null;
                }
                return sv ?? (object)s;
            }
        }

        public ISeq seq()
        {
            lock (this)
            {
                sval();
                if (sv != null)
                {
                    object ls = sv;
                    sv = null;
                    while (ls is LazySeq lz) ls = lz.sval();
                    s = RT.seq(ls);
                }
                return s;
            }
        }

        public bool isRealized() { lock (this) return fn == null; }
        public int count() { int c = 0; for (ISeq q = seq(); q != null; q = q.next()) c++; return c; }
        public object first() { seq(); return s == null ? null : s.first(); }
        public ISeq next() { seq(); return s == null ? null : s.next(); }
        public ISeq more() { seq(); return s == null ? PersistentList.EMPTY : s.more(); }
        public ISeq cons(object o) { return RT.cons(o, seq()); }
        IPersistentCollection IPersistentCollection.cons(object o) { return cons(o); }
        public IPersistentCollection empty() { return PersistentList.EMPTY; }
        public bool equiv(object o) { ISeq q = seq(); return q != null ? q.equiv(o) : (o is Sequential || o is IList) && RT.seq(o) == null; }
        /// <summary>
        /// As in ASeq, Equals and GetHashCode fall back on equiv and hasheq in this stub, where
        /// Clojure keeps host equality and hashing apart from them.
        /// </summary>
        public override bool Equals(object o) { return equiv(o); }
        public override int GetHashCode() { return hasheq(); }
        public int hasheq() { return SeqUtil.hashOrdered(this); }
        public override string ToString() { return RT.printString(this); }
        public IEnumerator GetEnumerator() { return new SeqEnumerator(seq()); }
        IEnumerator<object> IEnumerable<object>.GetEnumerator() { for (ISeq q = seq(); q != null; q = q.next()) yield return q.first(); }
        public int Count { get { return count(); } }
        public object this[int index] { get { return RT.nth(this, index); } set { throw new NotSupportedException(); } }
        public bool Contains(object o) { for (ISeq q = seq(); q != null; q = q.next()) if (Util.equiv(q.first(), o)) return true; return false; }
        public int IndexOf(object o) { int i = 0; for (ISeq q = seq(); q != null; q = q.next(), i++) if (Util.equiv(q.first(), o)) return i; return -1; }
        public void CopyTo(System.Array a, int index) { for (ISeq q = seq(); q != null; q = q.next()) a.SetValue(q.first(), index++); }
        public bool IsReadOnly { get { return true; } }
        public bool IsFixedSize { get { return true; } }
        public bool IsSynchronized { get { return true; } }
        public object SyncRoot { get { return this; } }
        public int Add(object o) { throw new NotSupportedException(); }
        public void Clear() { throw new NotSupportedException(); }
        public void Insert(int i, object o) { throw new NotSupportedException(); }
        public void Remove(object o) { throw new NotSupportedException(); }
        public void RemoveAt(int i) { throw new NotSupportedException(); }
    }

    public sealed class ArrayChunk : IChunk
    {
        readonly object[] array;
        readonly int off, end;
        public ArrayChunk(object[] array) : this(array, 0, array.Length) { }
        public ArrayChunk(object[] array, int off, int end) { this.array = array; this.off = off; this.end = end; }
        public object nth(int i) { return array[off + i]; }
        public object nth(int i, object notFound) { return i >= 0 && i < count() ? nth(i) : notFound; }
        public int count() { return end - off; }
        public IChunk dropFirst() { if (off == end) throw new InvalidOperationException("dropFirst of empty chunk"); return new ArrayChunk(array, off + 1, end); }
    }

    public sealed class ChunkBuffer : Counted
    {
        object[] buffer;
        int end;
        public ChunkBuffer(int capacity) { buffer = new object[capacity]; }
        public void add(object o) { buffer[end++] = o; }
        public IChunk chunk() { ArrayChunk c = new ArrayChunk(buffer, 0, end); buffer = null; return c; }
        public int count() { return end; }
    }

    public sealed class ChunkedCons : ASeq, IChunkedSeq
    {
        readonly IChunk chunk;
        readonly ISeq _more;
        public ChunkedCons(IChunk chunk, ISeq more) { this.chunk = chunk; _more = more; }
        ChunkedCons(IPersistentMap meta, IChunk chunk, ISeq more) : base(meta) { this.chunk = chunk; _more = more; }
        public override object first() { return chunk.nth(0); }
        public override ISeq next() { return chunk.count() > 1 ? new ChunkedCons(chunk.dropFirst(), _more) : chunkedNext(); }
        public override ISeq more() { return chunk.count() > 1 ? new ChunkedCons(chunk.dropFirst(), _more) : (_more ?? PersistentList.EMPTY); }
        public IChunk chunkedFirst() { return chunk; }
        public ISeq chunkedNext() { return chunkedMore().seq(); }
        public ISeq chunkedMore() { return _more ?? PersistentList.EMPTY; }
        public override IObj withMeta(IPersistentMap meta) { return new ChunkedCons(meta, chunk, _more); }
    }
}
