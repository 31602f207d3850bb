/*
 * Immutable map-like record that holds a required count, a type name and a predicate, plus any
 * extra keys in __extmap. In valAt, a hash-bucket switch sends the three field keywords straight
 * to their fields, and every other key falls through to __extmap. containsKey, entryAt, the
 * indexer and the lookup thunks all build on that path. Each assoc returns a new record, and the
 * mutating IDictionary members throw. Hash codes are computed lazily and cached in __hash and
 * __hasheq, where zero means not yet computed.
 */
namespace nornerio.eqw.core
{
    using System;
    using System.Collections;
    using clojure.lang;
    
    public partial class CardsType : Associative, IObj, IPersistentMap, ILookup, IDictionary, IPersistentCollection, IRecord, IHashEq, IKeywordLookup, Counted
    {
        
        /// <summary>
        /// Value under :require-cnt. It is untyped, and no range is checked here.
        /// </summary>
        public readonly object RequireCnt;
        
        public readonly object TypeName;
        
        /// <summary>
        /// Value under :pred. TractorMatchFunction calls it as a function on a card collection.
        /// </summary>
        public readonly object pred;
        
        /// <summary>
        /// Metadata map or null. It takes no part in equiv or the map hashes, which is why withMeta
        /// keeps the cached hashes.
        /// </summary>
        public readonly object __meta;
        
        /// <summary>
        /// Keys other than the three fields, as a map or null. count, seq, enumeration, valAt and
        /// equiv all consult it.
        /// </summary>
        public readonly object __extmap;
        
        /// <summary>
        /// Cached GetHashCode result, where 0 means not computed. Unlike the readonly fields, it is
        /// public and writable.
        /// </summary>
        public int __hash;
        
        /// <summary>
        /// Cached hasheq result, using the same zero convention as __hash.
        /// </summary>
        public int __hasheq;

        internal static Keyword PredKey;
        
        internal static Keyword RequireCntKey;
        
        internal static Keyword TypeNameKey;

        internal static Var IntoVar;

        internal static Var SetVar;

        internal static Var ContainsVar;

        internal static Var NotEmptyVar;

        internal static Var StrVar;
        
        internal static Var IntVar;
        
        internal static Var ValsVar;
        
        internal static Var ClassVar;
        
        internal static Var NotVar;
        
        internal static Var WithMetaVar;
        
        internal static Var ConcatVar;
        
        internal static Var AssocVar;
        
        internal static Var SeqVar;
        
        internal static Var DissocVar;
        
        internal static Var IdenticalVar;
        
        internal static Var CountVar;
        
        internal static Var AddVar;
        
        internal static Var EqualVar;
        
        internal static Var KeysVar;
        
        /// <summary>
        /// One call-site cache per thread, created lazily by assocEx, so threads do not share an
        /// instance.
        /// </summary>
        [ThreadStatic()]
        internal static Magic.CallsiteInstanceMethod02 AssocCallsiteCache;

        
        /// <summary>
        /// Interns the field keywords and resolves the core vars once for the type. valAt and
        /// getLookupThunk compare keys by reference against these interned keywords.
        /// </summary>
        static CardsType()
        {
            PredKey = Keyword.intern(null, "pred");
            RequireCntKey = Keyword.intern(null, "require-cnt");
            TypeNameKey = Keyword.intern(null, "type-name");
            IntoVar = RT.var("clojure.core", "into");
            SetVar = RT.var("clojure.core", "set");
            ContainsVar = RT.var("clojure.core", "contains?");
            NotEmptyVar = RT.var("clojure.core", "not-empty");
            StrVar = RT.var("clojure.core", "str");
            IntVar = RT.var("clojure.core", "int");
            ValsVar = RT.var("clojure.core", "vals");
            ClassVar = RT.var("clojure.core", "class");
            NotVar = RT.var("clojure.core", "not");
            WithMetaVar = RT.var("clojure.core", "with-meta");
            ConcatVar = RT.var("clojure.core", "concat");
            AssocVar = RT.var("clojure.core", "assoc");
            SeqVar = RT.var("clojure.core", "seq");
            DissocVar = RT.var("clojure.core", "dissoc");
            IdenticalVar = RT.var("clojure.core", "identical?");
            CountVar = RT.var("clojure.core", "count");
            AddVar = RT.var("clojure.core", "+");
            EqualVar = RT.var("clojure.core", "=");
            KeysVar = RT.var("clojure.core", "keys");
        }
        
        /// <summary>
        /// Callers that pass nonzero hashes must pass values that match the content, because the
        /// caches are returned without being recomputed.
        /// </summary>
        public CardsType(object require_cnt, object type_name, object pred, object __meta, object __extmap, int __hash, int __hasheq)
        {
            this.RequireCnt = require_cnt;
            this.TypeName = type_name;
            this.pred = pred;
            this.__meta = __meta;
            this.__extmap = __extmap;
            this.__hash = __hash;
            this.__hasheq = __hasheq;
        }
        
        /// <summary>
        /// Starts both hash caches at zero, so a record built by assoc recomputes its hashes on
        /// first use.
        /// </summary>
        public CardsType(object require_cnt, object type_name, object pred, object __meta, object __extmap)
             : 
                this(require_cnt, type_name, pred, __meta, __extmap, 0, 0)
        {
        }
        
        public CardsType(object require_cnt, object type_name, object pred)
             : 
                this(require_cnt, type_name, pred, null, null, 0, 0)
        {
        }
        
        /// <summary>
        /// Lists the field names as symbols in the same order that seq and enumeration use for the
        /// fields.
        /// </summary>
        public static IPersistentVector getBasis()
        {
            return RT.vector(Symbol.intern(null, "require-cnt"), Symbol.intern(null, "type-name"), Symbol.intern(null, "pred"));
        }
        
        /// <summary>
        /// Takes each field key's value, or null if it is absent, and removes it from the map;
        /// whatever is left becomes __extmap. For example, {:require-cnt 2, :type-name :pair, :pred
        /// f, :x 1} gives fields 2, :pair and f with extras {:x 1}. An empty remainder is stored as
        /// null, and metadata always starts null.
        /// </summary>
        public static CardsType create(IPersistentMap map)
        {
            Keyword key = Keyword.intern(null, "require-cnt");
            object require_cnt;
            object type_name;
            object pred;
            
            require_cnt = ((ILookup)map).valAt(key, null);
            map = map.without(key);
            key = Keyword.intern(null, "type-name");
            type_name = ((ILookup)map).valAt(key, null);
            map = map.without(key);
            key = Keyword.intern(null, "pred");
            pred = ((ILookup)map).valAt(key, null);
            map = map.without(key);
            return new CardsType(require_cnt, type_name, pred, null, RT.seqOrElse(map), 0, 0);
        }
        
        /// <summary>
        /// Reports read-only, which matches the throwing setter, Add, Clear and Remove.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                return true;
            }
        }
        
        /// <summary>
        /// Delegates to clojure.core/imap-cons and resolves that var on every call.
        /// </summary>
        IPersistentMap IPersistentMap.cons(object e)
        {
            return (IPersistentMap)((IFn)RT.var("clojure.core", "imap-cons")).invoke(this, e);
        }
        
        public bool Contains(object key)
        {
            return ((Associative)this).containsKey(key);
        }
        
        /// <summary>
        /// Computes mapHash over all entries on the first call and caches it. A map whose real hash
        /// is 0 looks the same as one not yet computed, so it is recomputed on every call.
        /// </summary>
        public override int GetHashCode()
        {
            int cached;
            int computed;
            
            cached = this.__hash;
            if (Numbers.isZero((long)cached))
            {
                computed = APersistentMap.mapHash(this);
                this.__hash = computed;
                return computed;
            }
            else
            {
                return cached;
            }
        }
        
        public object this[object key]
        {
            get
            {
                // Gives null both for absent keys and for keys mapped to null.
                return ((ILookup)this).valAt(key);
            }
            set
            {
                throw new NotSupportedException();
            }
        }
        
        public object SyncRoot
        {
            get
            {
                return this;
            }
        }
        
        /// <summary>
        /// A field keyword replaces only that field. Any other key is assoc'ed into __extmap, which
        /// starts a new map when __extmap is null. Metadata carries over, and the five-argument
        /// constructor resets the hash caches.
        /// </summary>
        Associative Associative.assoc(object key, object val)
        {
            // Keys are matched by identity, so a key that is not one of the three interned
            // keywords, such as the symbol require-cnt, goes into __extmap.
            IFn identical = (IFn)IdenticalVar.getRawRoot();
            if (RT.booleanCast(identical.invoke(RequireCntKey, key)))
            {
                return new CardsType(val, this.TypeName, this.pred, this.__meta, this.__extmap);
            }
            else if (RT.booleanCast(identical.invoke(TypeNameKey, key)))
            {
                return new CardsType(this.RequireCnt, val, this.pred, this.__meta, this.__extmap);
            }
            else if (RT.booleanCast(identical.invoke(PredKey, key)))
            {
                return new CardsType(this.RequireCnt, this.TypeName, val, this.__meta, this.__extmap);
            }
            else
            {
                return new CardsType(this.RequireCnt, this.TypeName, this.pred, this.__meta, ((IFn)AssocVar.getRawRoot()).invoke(this.__extmap, key, val));
            }
        }
        
        public object valAt(object key)
        {
            return ((ILookup)this).valAt(key, null);
        }
        
        /// <summary>
        /// Same dispatch as Associative.assoc, exposed through IPersistentMap.
        /// </summary>
        IPersistentMap IPersistentMap.assoc(object key, object val)
        {
            IFn identical = (IFn)IdenticalVar.getRawRoot();
            if (RT.booleanCast(identical.invoke(RequireCntKey, key)))
            {
                return new CardsType(val, this.TypeName, this.pred, this.__meta, this.__extmap);
            }
            else if (RT.booleanCast(identical.invoke(TypeNameKey, key)))
            {
                return new CardsType(this.RequireCnt, val, this.pred, this.__meta, this.__extmap);
            }
            else if (RT.booleanCast(identical.invoke(PredKey, key)))
            {
                return new CardsType(this.RequireCnt, this.TypeName, val, this.__meta, this.__extmap);
            }
            else
            {
                return new CardsType(this.RequireCnt, this.TypeName, this.pred, this.__meta, ((IFn)AssocVar.getRawRoot()).invoke(this.__extmap, key, val));
            }
        }
        
        /// <summary>
        /// Keeps both cached hashes, because metadata enters neither equality nor hashing.
        /// </summary>
        public IObj withMeta(IPersistentMap __meta)
        {
            return new CardsType(this.RequireCnt, this.TypeName, this.pred, __meta, this.__extmap, this.__hash, this.__hasheq);
        }
        
        IDictionaryEnumerator IDictionary.GetEnumerator()
        {
            return new clojure.lang.Runtime.ImmutableDictionaryEnumerator(this);
        }
        
        /// <summary>
        /// Same imap-cons delegation as IPersistentMap.cons.
        /// </summary>
        IPersistentCollection IPersistentCollection.cons(object e)
        {
            return (IPersistentCollection)((IFn)RT.var("clojure.core", "imap-cons")).invoke(this, e);
        }
        
        public void Clear()
        {
            throw new NotSupportedException();
        }
        
        /// <summary>
        /// Built as a set, so equal values collapse. With fields 2, 2 and f and no extras, Values
        /// holds two elements while Count is 3.
        /// </summary>
        public ICollection Values
        {
            get
            {
                return (ICollection)((IFn)SetVar.getRawRoot()).invoke(((IFn)ValsVar.getRawRoot()).invoke(this));
            }
        }
        
        IEnumerator IEnumerable.GetEnumerator()
        {
            // Enumerates the three field entries first, in a fixed order, and then the entries of
            // __extmap.
            return new RecordEnumerable(this, RT.vector(RequireCntKey, TypeNameKey, PredKey), RT.iter(this.__extmap)).GetEnumerator();
        }
        
        public bool containsKey(object k)
        {
            // Uses this record as the not-found sentinel, which valAt returns only when it finds
            // no entry. A field keyword counts as present even when its field is null.
            return !Util.identical(this, ((ILookup)this).valAt(k, this));
        }
        
        public int Count
        {
            get
            {
                return ((IPersistentMap)this).count();
            }
        }
        
        public IPersistentMap meta()
        {
            // The stored metadata is null unless it was given to a constructor or set through
            // withMeta.
            return (IPersistentMap)this.__meta;
        }
        
        /// <summary>
        /// Requires identical classes, then compares RequireCnt, TypeName, pred and __extmap with
        /// =, in that order, and stops at the first mismatch. Metadata is ignored. Unlike Equals, a
        /// plain map with the same entries is never equiv.
        /// </summary>
        public bool equiv(object other)
        {
            if (Util.identical(this, other))
            {
                return true;
            }
            if (!Util.identical(((IFn)ClassVar.getRawRoot()).invoke(this), ((IFn)ClassVar.getRawRoot()).invoke(other)))
            {
                return false;
            }
            CardsType that = (CardsType)other;
            object result = ((IFn)EqualVar.getRawRoot()).invoke(this.RequireCnt, that.RequireCnt);
            if (RT.booleanCast(result))
            {
                result = ((IFn)EqualVar.getRawRoot()).invoke(this.TypeName, that.TypeName);
                if (RT.booleanCast(result))
                {
                    result = ((IFn)EqualVar.getRawRoot()).invoke(this.pred, that.pred);
                    if (RT.booleanCast(result))
                    {
                        result = ((IFn)EqualVar.getRawRoot()).invoke(this.__extmap, that.__extmap);
                    }
                }
            }
            return RT.booleanCast(result);
        }
        
        public bool IsFixedSize
        {
            get
            {
                return true;
            }
        }
        
        int IPersistentCollection.count()
        {
            // Counts the three fields plus the extra entries. With __extmap {:x 1, :y 2} the count
            // is 5, and with null extras RT.count gives 0, so the count is 3.
            return 3 + RT.count(this.__extmap);
        }
        
        int Counted.count()
        {
            return 3 + RT.count(this.__extmap);
        }
        
        public void Add(object key, object value)
        {
            throw new NotSupportedException();
        }
        
        public ICollection Keys
        {
            get
            {
                return (ICollection)((IFn)SetVar.getRawRoot()).invoke(((IFn)KeysVar.getRawRoot()).invoke(this));
            }
        }
        
        int IPersistentMap.count()
        {
            return 3 + RT.count(this.__extmap);
        }
        
        public ISeq seq()
        {
            // Field entries come first in basis order, followed by the __extmap entries, so the
            // seq always has at least three entries.
            return (ISeq)((IFn)SeqVar.getRawRoot()).invoke(((IFn)ConcatVar.getRawRoot()).invoke(RT.vector(MapEntry.create(RequireCntKey, this.RequireCnt), MapEntry.create(TypeNameKey, this.TypeName), MapEntry.create(PredKey, this.pred)), this.__extmap));
        }
        
        public override bool Equals(object obj)
        {
            // Uses general map equality, so a plain map with the same entries can compare equal
            // here even though equiv rejects it.
            return APersistentMap.mapEquals(this, obj);
        }
        
        public bool IsSynchronized
        {
            get
            {
                return true;
            }
        }
        
        public int hasheq()
        {
            int cached;
            int computed;
            
            cached = this.__hasheq;
            if (Numbers.isZero((long)cached))
            {
                // XORs the map hasheq with a fixed constant and caches the result. A result of 0
                // is recomputed on each call, as in GetHashCode.
                computed = (int)Numbers.xor(1578882607L, (long)APersistentMap.mapHasheq(this));
                this.__hasheq = computed;
                return computed;
            }
            else
            {
                return cached;
            }
        }
        
        public void CopyTo(Array array, int index)
        {
            throw new InvalidOperationException();
        }
        
        public object valAt(object k, object else__)
        {
            // Buckets the key by bits 1 and 2 of its hasheq. For example, a hasheq of 6 shifts to
            // 3 and lands in case 3. Within that bucket only one field keyword is compared, by
            // reference, and bucket 1 has none. Every miss falls through to RT.get on __extmap,
            // which returns else__ when the key is absent or __extmap is null.
            switch ((Util.hasheq(k) >> 1) & 3)
            {
                case 0:
                    if (k == TypeNameKey)
                    {
                        return this.TypeName;
                    }
                    break;
                case 2:
                    if (k == PredKey)
                    {
                        return this.pred;
                    }
                    break;
                case 3:
                    if (k == RequireCntKey)
                    {
                        return this.RequireCnt;
                    }
                    break;
            }
            return RT.get(this.__extmap, k, else__);
        }
        
        public IMapEntry entryAt(object k)
        {
            object value;
            
            // Uses the same sentinel as containsKey. An absent key gives null, and any other key
            // gives a fresh entry, even when the value is null.
            value = ((ILookup)this).valAt(k, this);
            return Util.identical(this, value) ? null : (IMapEntry)MapEntry.create(k, value);
        }
        
        public IPersistentCollection empty()
        {
            // A record keeps its three fields at all times and cannot be emptied, so this always
            // throws.
            throw new InvalidOperationException((string)((IFn)StrVar.getRawRoot()).invoke("Can't create empty: ", "nornerio.eqw.core.CardsType"));
        }
        
        public IPersistentMap assocEx(object k, object v)
        {
            // Throws when the key is already present, which includes each of the three field
            // keywords. Otherwise assoc is dispatched through the per-thread call-site cache.
            if (((Associative)this).containsKey(k))
            {
                throw new Exception("Key already present");
            }
            else
            {
                // A ThreadStatic field starts null on each new thread, so every thread builds its
                // own cache on first use.
                if (AssocCallsiteCache == null)
                {
                    AssocCallsiteCache = new Magic.CallsiteInstanceMethod02("assoc");
                }
                return (IPersistentMap)AssocCallsiteCache.Invoke(this, k, v);
            }
        }
        
        public ILookupThunk getLookupThunk(Keyword k)
        {
            object gclass;
            
            // The thunk captures this record's class so that it can reject targets of any other
            // class.
            gclass = ((IFn)ClassVar.getRawRoot()).invoke(this);
            // The thunk names cross over: :type-name gets RequireCntLookupThunk, whose get returns
            // TypeName, and :require-cnt gets TypeNameLookupThunk, whose get returns RequireCnt.
            // Each keyword therefore still reads its own field. Any other keyword gives null.
            switch ((Util.hasheq(k) >> 1) & 3)
            {
                case 0:
                    if (k == TypeNameKey)
                    {
                        return new RequireCntLookupThunk(gclass);
                    }
                    break;
                case 2:
                    if (k == PredKey)
                    {
                        return new PredLookupThunk(gclass);
                    }
                    break;
                case 3:
                    if (k == RequireCntKey)
                    {
                        return new TypeNameLookupThunk(gclass);
                    }
                    break;
            }
            return null;
        }
        
        public void Remove(object key)
        {
            throw new NotSupportedException();
        }
    }
}
