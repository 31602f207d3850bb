// Stands in for the Clojure CLR runtime's transient collections (transient, assoc!, conj!, persistent!): a private mutable copy.
using System;
using System.Collections.Generic;

namespace clojure.lang
{
    public sealed class TransientMap : AFn, ITransientMap
    {
        Dictionary<object, object> dict;
        bool hasNull;
        object nullValue;
        IPersistentMap meta;

        public TransientMap(IPersistentMap m)
        {
            meta = ((IMeta)m).meta();
            dict = new Dictionary<object, object>(EquivComparer.Instance);
            for (ISeq s = m.seq(); s != null; s = s.next())
            {
                IMapEntry e = (IMapEntry)s.first();
                assoc(e.key(), e.val());
            }
        }

        void ensure() { if (dict == null) throw new InvalidOperationException("Transient used after persistent! call"); }
        public bool containsKey(object key) { ensure(); return key == null ? hasNull : dict.ContainsKey(key); }
        public int count() { ensure(); return dict.Count + (hasNull ? 1 : 0); }
        public object valAt(object key) { return valAt(key, null); }
        public object valAt(object key, object notFound)
        {
            ensure();
            if (key == null) return hasNull ? nullValue : notFound;
            object v;
            return dict.TryGetValue(key, out v) ? v : notFound;
        }
        public ITransientMap assoc(object key, object val)
        {
            ensure();
            if (key == null) { hasNull = true; nullValue = val; } else dict[key] = val;
            return this;
        }
        ITransientAssociative ITransientAssociative.assoc(object key, object val) { return assoc(key, val); }
        public ITransientMap without(object key)
        {
            ensure();
            if (key == null) { hasNull = false; nullValue = null; } else dict.Remove(key);
            return this;
        }
        public ITransientCollection conj(object o)
        {
            if (o is IMapEntry e) return assoc(e.key(), e.val());
            IPersistentVector v = o as IPersistentVector;
            // Clojure's map conj! throws when a vector argument is not a pair of two items. This
            // stub uses the first two items of a longer vector, and lets nth throw on a shorter
            // one.
            if (v != null) return assoc(v.nth(0), v.nth(1));
            for (ISeq s = RT.seq(o); s != null; s = s.next()) { IMapEntry me = (IMapEntry)s.first(); assoc(me.key(), me.val()); }
            return this;
        }
        internal APersistentMap toHashMap()
        {
            ensure();
            APersistentMap m = new PersistentHashMap(meta, dict, hasNull, nullValue);
            dict = null;
            return m;
        }
        public IPersistentCollection persistent() { return toHashMap(); }
        public override object invoke(object key) { return valAt(key); }
        public override object invoke(object key, object notFound) { return valAt(key, notFound); }
    }

    public sealed class TransientVector : AFn, ITransientVector
    {
        List<object> list;
        public TransientVector(object[] items) { list = new List<object>(items); }
        void ensure() { if (list == null) throw new InvalidOperationException("Transient used after persistent! call"); }
        public int count() { ensure(); return list.Count; }
        public object nth(int i) { ensure(); return list[i]; }
        public object nth(int i, object notFound) { ensure(); return i >= 0 && i < list.Count ? list[i] : notFound; }
        public object valAt(object key) { return valAt(key, null); }
        public object valAt(object key, object notFound) { return Util.IsIntegral(key) ? nth(Util.ConvertToInt(key), notFound) : notFound; }
        public ITransientAssociative assoc(object key, object val)
        {
            ensure();
            // Clojure's transient vector assoc! throws for a key that is not an integer. This stub
            // converts any key, so a double key of 1.5 becomes index 1.
            int i = Util.ConvertToInt(key);
            if (i == list.Count) list.Add(val); else list[i] = val;
            return this;
        }
        public ITransientCollection conj(object val) { ensure(); list.Add(val); return this; }
        public ITransientVector pop() { ensure(); list.RemoveAt(list.Count - 1); return this; }
        public IPersistentCollection persistent() { ensure(); object[] a = list.ToArray(); list = null; return LazilyPersistentVector.createOwning(a); }
        public override object invoke(object key) { return valAt(key); }
    }

    public sealed class TransientSet : AFn, ITransientSet
    {
        readonly TransientMap impl;
        readonly IPersistentMap meta;
        public TransientSet(PersistentHashSet s) { impl = new TransientMap(s.impl); meta = s.meta(); }
        public int count() { return impl.count(); }
        public bool contains(object key) { return impl.containsKey(key); }
        public ITransientCollection conj(object val) { impl.assoc(val, val); return this; }
        public ITransientSet disjoin(object key) { impl.without(key); return this; }
        public IPersistentCollection persistent() { return new PersistentHashSet(meta, (IPersistentMap)impl.persistent()); }
        public override object invoke(object key) { return impl.containsKey(key) ? impl.valAt(key) : null; }
    }
}
