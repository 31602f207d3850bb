using System;
using System.Collections.Generic;
using clojure.lang;
using zalnotia.fun_map.wrapper;

namespace zalnotia.fun_map
{
    /// <summary>
    /// The map type behind fun-map. It holds the entries as given; an entry whose value is a
    /// ValueWrapper is worked out from this map each time its key is read (a cache-wrapper keeps
    /// the last value). Conj of another fun-map takes its entries as given, so merged wrappers are
    /// worked out against the merged map; two fun-maps are = when their given entries are.
    /// </summary>
    public class FunMap : APersistentMap, Haltable, IType, IPersistentCollection, IPersistentMap, IHashEq
    {
        public readonly IPersistentMap m;
        readonly IPersistentMap _meta;

        public FunMap(IPersistentMap m) : this(m, null) {
        }
        public FunMap(IPersistentMap m, IPersistentMap meta) {
            this.m = m ?? PersistentArrayMap.EMPTY;
            _meta = meta;
        }

        static readonly object NotFound = new object();

        public override object valAt(object key, object notFound) {
            object v = m.valAt(key, NotFound);
            if (v == NotFound) {
                return notFound;
            }
            while (v is ValueWrapper w) {
                v = w.unwrap(this, key);
            }
            return v;
        }
        public override int count() {
            return m.count();
        }
        /// <summary>
        /// Entries come out with their values worked out, one entry at a time as the seq is walked.
        /// </summary>
        public override ISeq seq() {
            return EntrySeq(RT.seq(m));
        }
        ISeq EntrySeq(ISeq raw) {
            if (raw == null) {
                return null;
            }
            return new LazySeq(new EntryStep(this, raw));
        }
        sealed class EntryStep : AFunction {
            readonly FunMap owner;
            readonly ISeq raw;
            public EntryStep(FunMap owner, ISeq raw) {
                this.owner = owner;
                this.raw = raw;
            }
            public override object invoke() {
                IMapEntry e = (IMapEntry)raw.first();
                return new Cons(MapEntry.create(e.key(), owner.valAt(e.key())), owner.EntrySeq(raw.next()));
            }
        }
        public override IPersistentMap assoc(object key, object val) {
            return new FunMap(m.assoc(key, val), _meta);
        }
        public override IPersistentMap without(object key) {
            return new FunMap(m.without(key), _meta);
        }
        public override IPersistentCollection empty() {
            return new FunMap(PersistentArrayMap.EMPTY, _meta);
        }
        public override IPersistentMap meta() {
            return _meta;
        }
        public override IObj withMeta(IPersistentMap meta) {
            return new FunMap(m, meta);
        }

        IPersistentMap IPersistentMap.cons(object o) {
            if (o is FunMap other) {
                IPersistentMap ret = this;
                for (ISeq s = RT.seq(other.m); s != null; s = s.next()) {
                    IMapEntry e = (IMapEntry)s.first();
                    ret = ret.assoc(e.key(), e.val());
                }
                return ret;
            }
            return cons(o);
        }
        IPersistentCollection IPersistentCollection.cons(object o) {
            return ((IPersistentMap)this).cons(o);
        }
        bool IPersistentCollection.equiv(object o) {
            if (o is FunMap other) {
                return Util.equiv(m, other.m);
            }
            return equiv(o);
        }
        public override bool Equals(object o) {
            return ((IPersistentCollection)this).equiv(o);
        }
        int IHashEq.hasheq() {
            return Util.hasheq(m);
        }
        public override int GetHashCode() {
            return Util.hasheq(m);
        }

        /// <summary>
        /// Halts every value already held (not worked out) that is Haltable, then gives the map.
        /// </summary>
        public object halt_BANG_() {
            for (ISeq s = RT.seq(m); s != null; s = s.next()) {
                if (((IMapEntry)s.first()).val() is Haltable h) {
                    h.halt_BANG_();
                }
            }
            return this;
        }

        /// <summary>
        /// Works out every entry once and gives the map.
        /// </summary>
        public object touch() {
            for (ISeq s = seq(); s != null; s = s.next()) {
                ((IMapEntry)s.first()).val();
            }
            return this;
        }
    }
}
