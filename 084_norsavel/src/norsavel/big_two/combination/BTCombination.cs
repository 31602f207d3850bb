/*
 * Implements a Clojure record with two fixed fields, TypesDef (:types-def) and cards (:cards), and
 * keeps any other keys in __extmap, so it behaves as an immutable persistent map. Lookups, counts,
 * seq and enumeration read the fixed fields first and then fall through to __extmap. Every assoc
 * or withMeta returns a new instance. The combination methods forward to functions held in the
 * static Vars, with _strength and ComputeRank first calling -type on the record. Fixed keys are
 * matched by reference, which works because keywords are interned, so the ones created in the
 * static constructor are the same objects any caller gets.
 */
using System;
using System.Collections;
using clojure.core.protocols;
using clojure.lang;
using clojure.lang.Runtime;
using Magic;
using Datafiable = clojure.core.protocols.Datafiable;

namespace norsavel.big_two.combination
{
    public partial class BTCombination : Associative, Combination, IObj, IPersistentMap, Hand, ILookup, System.Collections.IDictionary, IPersistentCollection, Datafiable, IRecord, IHashEq, IKeywordLookup, Counted
    {
        /// <summary>
        /// Vars are resolved once here, but getRawRoot is read on every call, so a later
        /// redefinition of one of these functions is seen by existing records.
        /// </summary>
        static BTCombination()
        {
            NumKey = Keyword.intern((string)null, "num");
            StartLineKey = Keyword.intern((string)null, "start-line");
            CtorKey = Keyword.intern((string)null, "ctor");
            SourceSpanKey = Keyword.intern((string)null, "source-span");
            ThisKey = Keyword.intern((string)null, "this");
            NumMapKey = Keyword.intern((string)null, "num-map");
            OtherKey = Keyword.intern((string)null, "other");
            NameKey = Keyword.intern((string)null, "name");
            EndColumnKey = Keyword.intern((string)null, "end-column");
            ColumnKey = Keyword.intern((string)null, "column");
            LineKey = Keyword.intern((string)null, "line");
            IdKey = Keyword.intern((string)null, "id");
            CardsKey = Keyword.intern((string)null, "cards");
            EndLineKey = Keyword.intern((string)null, "end-line");
            StartColumnKey = Keyword.intern((string)null, "start-column");
            FStrengthKey = Keyword.intern((string)null, "f-strength");
            TypesDefKey = Keyword.intern((string)null, "types-def");
            ContainsVar = RT.var("clojure.core", "contains?");
            CntTypeVar = RT.var("norsavel.big-two.combination.type", "cnt-type");
            TypeTableVar = RT.var("norsavel.big-two.combination", "-type-table");
            EqualsVar = RT.var("clojure.core", "=");
            SetVar = RT.var("clojure.core", "set");
            ChunkFirstVar = RT.var("clojure.core", "chunk-first");
            StrVar = RT.var("clojure.core", "str");
            LastVar = RT.var("clojure.core", "last");
            SortCardsVar = RT.var("norsavel.big-two.combination.rank", "sort-cards");
            CountVar = RT.var("clojure.core", "count");
            ChunkVar = RT.var("clojure.core", "chunk");
            NotVar = RT.var("clojure.core", "not");
            ConsVar = RT.var("clojure.core", "cons");
            NumRankVar = RT.var("norsavel.big-two.combination.rank", "num-rank");
            UnknownCardVar = RT.var("norsavel.poker-utils.card", "unknown-card?");
            TypeVar = RT.var("norsavel.big-two.combination", "-type");
            FilterVar = RT.var("clojure.core", "filter");
            ChunkConsVar = RT.var("clojure.core", "chunk-cons");
            LessThanVar = RT.var("clojure.core", "<");
            ValsVar = RT.var("clojure.core", "vals");
            ChunkBufferVar = RT.var("clojure.core", "chunk-buffer");
            OfTypeVar = RT.var("norsavel.big-two.combination", "of-type");
            CardsToOnmapVar = RT.var("norsavel.big-two.combination", "cards->onmap");
            UncheckedIncVar = RT.var("clojure.core", "unchecked-inc");
            DatafyVar = RT.var("norsavel.big-two.utils", "datafy");
            KeysVar = RT.var("clojure.core", "keys");
            DissocVar = RT.var("clojure.core", "dissoc");
            MapVar = RT.var("clojure.core", "map");
            ConcatVar = RT.var("clojure.core", "concat");
            NotEmptyVar = RT.var("clojure.core", "not-empty");
            ExInfoVar = RT.var("clojure.core", "ex-info");
            RankVar = RT.var("norsavel.big-two.combination", "-rank");
            ChunkedSeqPredVar = RT.var("clojure.core", "chunked-seq?");
            StrengthVar = RT.var("norsavel.big-two.combination", "-strength");
            CardsMinusVar = RT.var("norsavel.big-two.combination", "cards-minus");
            WithMetaVar = RT.var("clojure.core", "with-meta");
            SubCollPredVar = RT.var("norsavel.big-two.combination", "sub-coll?");
            IdenticalVar = RT.var("clojure.core", "identical?");
            PlusVar = RT.var("clojure.core", "+");
            IntVar = RT.var("clojure.core", "int");
            ChunkAppendVar = RT.var("clojure.core", "chunk-append");
            IntoVar = RT.var("clojure.core", "into");
            FirstVar = RT.var("clojure.core", "first");
            RestVar = RT.var("clojure.core", "rest");
            AssocVar = RT.var("clojure.core", "assoc");
            SomeVar = RT.var("clojure.core", "some");
            ContainsFnVar = RT.var("norsavel.big-two.combination", "-contains?");
            SeqVar = RT.var("clojure.core", "seq");
            ClassVar = RT.var("clojure.core", "class");
            CreateTypesVar = RT.var("norsavel.big-two.combination.type", "create-types");
            ChunkRestVar = RT.var("clojure.core", "chunk-rest");
        }

        /// <summary>
        /// Lists the field symbols in declaration order: types-def, then cards.
        /// </summary>
        public static IPersistentVector getBasis() => (APersistentVector)RT.vector((object)Symbol.intern((string)null, "types-def"), (object)Symbol.intern((string)null, "cards"));

        /// <summary>
        /// Splits a map into the two fields and the remaining entries; missing fields become null.
        /// RT.seqOrElse leaves __extmap null when nothing remains, so {:cards c} gives a record
        /// with TypesDef null, cards c and no extra keys.
        /// </summary>
        public static BTCombination create(IPersistentMap map)
        {
            Keyword typesDefKey = Keyword.intern((string)null, "types-def");
            object typesDef = ((ILookup)map).valAt((object)typesDefKey, (object)null);
            IPersistentMap restMap1 = map.without((object)typesDefKey);
            Keyword cardsKey = Keyword.intern((string)null, "cards");
            object cards = ((ILookup)restMap1).valAt((object)cardsKey, (object)null);
            IPersistentMap restMap2 = restMap1.without((object)cardsKey);
            return new BTCombination(typesDef, cards, (object)null, (object)RT.seqOrElse((object)restMap2), 0, 0);
        }

        public readonly object TypesDef;
        public readonly object cards;
        public readonly object __meta;
        public readonly object __extmap;
        /// <summary>
        /// __hash and __hasheq cache hash values, with 0 meaning not yet computed.
        /// </summary>
        public int __hash;
        public int __hasheq;
        internal static Keyword NumKey;
        internal static Keyword StartLineKey;
        internal static Keyword CtorKey;
        internal static Keyword SourceSpanKey;
        internal static Keyword ThisKey;
        internal static Keyword NumMapKey;
        internal static Keyword OtherKey;
        internal static Keyword NameKey;
        internal static Keyword EndColumnKey;
        internal static Keyword ColumnKey;
        internal static Keyword LineKey;
        internal static Keyword IdKey;
        internal static Keyword CardsKey;
        internal static Keyword EndLineKey;
        internal static Keyword StartColumnKey;
        internal static Keyword FStrengthKey;
        internal static Keyword TypesDefKey;
        internal static Var ContainsVar;
        internal static Var CntTypeVar;
        internal static Var TypeTableVar;
        internal static Var EqualsVar;
        internal static Var SetVar;
        internal static Var ChunkFirstVar;
        internal static Var StrVar;
        internal static Var LastVar;
        internal static Var SortCardsVar;
        internal static Var CountVar;
        internal static Var ChunkVar;
        internal static Var NotVar;
        internal static Var ConsVar;
        internal static Var NumRankVar;
        internal static Var UnknownCardVar;
        internal static Var TypeVar;
        internal static Var FilterVar;
        internal static Var ChunkConsVar;
        internal static Var LessThanVar;
        internal static Var ValsVar;
        internal static Var ChunkBufferVar;
        internal static Var OfTypeVar;
        internal static Var CardsToOnmapVar;
        internal static Var UncheckedIncVar;
        internal static Var DatafyVar;
        internal static Var KeysVar;
        internal static Var DissocVar;
        internal static Var MapVar;
        internal static Var ConcatVar;
        internal static Var NotEmptyVar;
        internal static Var ExInfoVar;
        internal static Var RankVar;
        internal static Var ChunkedSeqPredVar;
        internal static Var StrengthVar;
        internal static Var CardsMinusVar;
        internal static Var WithMetaVar;
        internal static Var SubCollPredVar;
        internal static Var IdenticalVar;
        internal static Var PlusVar;
        internal static Var IntVar;
        internal static Var ChunkAppendVar;
        internal static Var IntoVar;
        internal static Var FirstVar;
        internal static Var RestVar;
        internal static Var AssocVar;
        internal static Var SomeVar;
        internal static Var ContainsFnVar;
        internal static Var SeqVar;
        internal static Var ClassVar;
        internal static Var CreateTypesVar;
        internal static Var ChunkRestVar;
        /// <summary>
        /// Created lazily by assocEx, one per thread because the field is ThreadStatic.
        /// </summary>
        [ThreadStatic]
        internal static CallsiteInstanceMethod02 AssocCallsite;

        public BTCombination(object types_def, object cards, object __meta, object __extmap, int __hash, int __hasheq)
        {
            this.TypesDef = types_def;
            this.cards = cards;
            this.__meta = __meta;
            this.__extmap = __extmap;
            this.__hash = __hash;
            this.__hasheq = __hasheq;
        }

        /// <summary>
        /// Constructors that omit the hashes start with empty caches, so hashes are computed on
        /// first use.
        /// </summary>
        public BTCombination(object types_def, object cards, object __meta, object __extmap)
          : this(types_def, cards, __meta, __extmap, 0, 0)
        {
        }

        public BTCombination(object types_def, object cards)
          : this(types_def, cards, (object)null, (object)null, 0, 0)
        {
        }

        /// <summary>
        /// The record itself is the not-found sentinel, so a key mapped to nil still counts as
        /// present.
        /// </summary>
        public bool containsKey(object key) => !Util.identical((object)this, ((ILookup)this).valAt(key, (object)this));

        /// <summary>
        /// Equals accepts any map with the same entries, while equiv below also requires the same
        /// class.
        /// </summary>
        public override bool Equals(object obj) => APersistentMap.mapEquals((IPersistentMap)this, obj);

        /// <summary>
        /// The keys :types-def and :cards replace the matching field. Any other key goes into
        /// __extmap through clojure.core/assoc, which creates a map when __extmap is null. Metadata
        /// is kept, and the hash caches restart at 0.
        /// </summary>
        IPersistentMap IPersistentMap.assoc(object k, object v)
        {
            object identicalFn = IdenticalVar.getRawRoot();
            object key = k;
            object isTypesDef = ((IFn)identicalFn).invoke((object)TypesDefKey, key);
            BTCombination result;
            if (!(!(isTypesDef is bool) ? isTypesDef != null : (bool)isTypesDef))
            {
                object isCards = ((IFn)identicalFn).invoke((object)CardsKey, key);
                result = !(!(isCards is bool) ? isCards != null : (bool)isCards) ? new BTCombination(this.TypesDef, this.cards, this.__meta, (object)((IFn)AssocVar.getRawRoot()).invoke(this.__extmap, k, v)) : new BTCombination(this.TypesDef, v, this.__meta, this.__extmap);
            }
            else
            {
                result = new BTCombination(v, this.cards, this.__meta, this.__extmap);
            }
            return (IPersistentMap)result;
        }

        public int hasheq()
        {
            int cached = this.__hasheq;
            // The map hash is mixed with a fixed constant and cached. A result of exactly 0 is
            // recomputed on every call, because 0 marks an empty cache.
            return !Numbers.isZero((long)cached) ? cached : (this.__hasheq = (int)Numbers.xor(803483074L, (long)APersistentMap.mapHasheq((IPersistentMap)this)));
        }

        public bool IsFixedSize => true;

        /// <summary>
        /// Looks up the record's type with -type and passes it, together with the record, to -rank.
        /// </summary>
        public object ComputeRank()
        {
            object type = ((IFn)TypeVar.getRawRoot()).invoke((object)this);
            return ((IFn)RankVar.getRawRoot()).invoke((object)this, type);
        }

        public bool IsSynchronized => true;

        public bool equiv(object that)
        {
            // The same reference gives true, and different classes give nil, which booleanCast
            // turns into false. Otherwise types-def, cards and __extmap are compared with = in
            // that order, stopping at the first falsey result.
            bool same = Util.identical((object)this, that);
            object result;
            if (!same)
            {
                if (!Util.identical(((IFn)ClassVar.getRawRoot()).invoke((object)this), ((IFn)ClassVar.getRawRoot()).invoke(that)))
                {
                    result = null;
                }
                else
                {
                    BTCombination other = (BTCombination)that;
                    object typesEqual = ((IFn)EqualsVar.getRawRoot()).invoke(this.TypesDef, other.TypesDef);
                    if (!(!(typesEqual is bool) ? typesEqual != null : (bool)typesEqual))
                    {
                        result = typesEqual;
                    }
                    else
                    {
                        object cardsEqual = ((IFn)EqualsVar.getRawRoot()).invoke(this.cards, other.cards);
                        result = !(!(cardsEqual is bool) ? cardsEqual != null : (bool)cardsEqual) ? cardsEqual : (object)((IFn)EqualsVar.getRawRoot()).invoke(this.__extmap, other.__extmap);
                    }
                }
            }
            else
            {
                result = !same ? (object)Magic.Constants.False : (object)Magic.Constants.True;
            }
            return RT.booleanCast(result);
        }

        public void Add(object key, object val) => throw new NotSupportedException();

        /// <summary>
        /// Unlike assoc, this refuses keys that are already present. That includes :types-def and
        /// :cards, which are always present, so assocEx can only add new extra keys.
        /// </summary>
        public IPersistentMap assocEx(object key, object val)
        {
            object result;
            if (!((Associative)this).containsKey(key))
            {
                if (AssocCallsite == null)
                    AssocCallsite = new CallsiteInstanceMethod02("assoc");
                result = AssocCallsite.Invoke((object)this, key, val);
            }
            else
                throw new Exception("Key already present");
            return (IPersistentMap)result;
        }

        public ICollection Keys => (ICollection)((IFn)SetVar.getRawRoot()).invoke((object)((IFn)KeysVar.getRawRoot()).invoke((object)this));

        public void CopyTo(Array arr, int i) => throw new InvalidOperationException();

        /// <summary>
        /// The two fixed fields always count, even when null, and RT.count of a null __extmap is 0,
        /// so a record without extra keys has count 2.
        /// </summary>
        int IPersistentCollection.count() => checked (2 + RT.count((object)this.__extmap));

        /// <summary>
        /// Entries come in a fixed order: :types-def, then :cards, then the __extmap entries.
        /// </summary>
        public ISeq seq() => (ISeq)((IFn)SeqVar.getRawRoot()).invoke((object)((IFn)ConcatVar.getRawRoot()).invoke((object)(APersistentVector)RT.vector((object)MapEntry.create((object)TypesDefKey, this.TypesDef), (object)MapEntry.create((object)CardsKey, this.cards)), this.__extmap));

        public object valAt(object k, object @else)
        {
            object key = k;
            object value;
            // Bit 3 of the key's hash picks the one fixed keyword it could be: the code expects
            // :cards when the bit is clear and :types-def when it is set. Any key that is not that
            // exact keyword object falls through to __extmap.
            switch (Util.hasheq(key) >> 3 & 1)
            {
                case 0:
                    value = key != (object)CardsKey ? RT.get(this.__extmap, k, @else) : this.cards;
                    break;
                case 1:
                    value = key != (object)TypesDefKey ? RT.get(this.__extmap, k, @else) : this.TypesDef;
                    break;
                default:
                    value = RT.get(this.__extmap, k, @else);
                    break;
            }
            return value;
        }

        public IMapEntry entryAt(object key)
        {
            // Uses the same sentinel as containsKey, so a key mapped to nil still yields an entry
            // whose value is nil.
            object found = ((ILookup)this).valAt(key, (object)this);
            return (IMapEntry)(!Util.identical((object)this, found) ? MapEntry.create(key, found) : (object)null);
        }

        /// <summary>
        /// Supplies cached lookup thunks for the two fixed fields, using the same hash-bit dispatch
        /// as valAt, and returns null for any other keyword.
        /// </summary>
        public ILookupThunk getLookupThunk(Keyword k)
        {
            object gclass = ((IFn)ClassVar.getRawRoot()).invoke((object)this);
            object key = k;
            object thunk;
            switch (Util.hasheq(key) >> 3 & 1)
            {
                case 0:
                    thunk = key != (object)CardsKey ? (object)null : (object)new CardsLookupThunk(gclass);
                    break;
                case 1:
                    thunk = key != (object)TypesDefKey ? (object)null : (object)new TypesDefLookupThunk(gclass);
                    break;
                default:
                    thunk = (object)null;
                    break;
            }
            return (ILookupThunk)thunk;
        }

        public override int GetHashCode()
        {
            int cached = this.__hash;
            // Uses the same 0-means-uncached scheme as hasheq, with the plain map hash and no
            // extra constant.
            return !Numbers.isZero((long)cached) ? cached : (this.__hash = APersistentMap.mapHash((IPersistentMap)this));
        }

        /// <summary>
        /// Enumerates :types-def and :cards before the __extmap entries.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator() => (IEnumerator)new RecordEnumerable((ILookup)this, (IPersistentVector)RT.vector((object)TypesDefKey, (object)CardsKey), RT.iter((object)this.__extmap)).GetEnumerator();

        public void Remove(object key) => throw new NotSupportedException();

        /// <summary>
        /// Works like ComputeRank, dispatching on the -type result, but calls -strength instead.
        /// </summary>
        public object _strength()
        {
            object type = ((IFn)TypeVar.getRawRoot()).invoke((object)this);
            return ((IFn)StrengthVar.getRawRoot()).invoke((object)this, type);
        }

        public bool IsReadOnly => true;

        public object SyncRoot => (object)this;

        /// <summary>
        /// A record cannot exist without its fields, so empty always throws.
        /// </summary>
        public IPersistentCollection empty() => throw new InvalidOperationException((string)((IFn)StrVar.getRawRoot()).invoke((object)"Can't create empty: ", (object)"norsavel.big_two.combination.BTCombination"));

        public bool Contains(object key) => ((Associative)this).containsKey(key);

        public object this[object k]
        {
            get => ((ILookup)this).valAt(k);
            set => throw new NotSupportedException();
        }

        int IPersistentMap.count() => checked (2 + RT.count((object)this.__extmap));

        public object valAt(object k) => ((ILookup)this).valAt(k, (object)null);

        /// <summary>
        /// Delegates to clojure.core/imap-cons, whose Var is looked up by name on every call rather
        /// than in the static constructor.
        /// </summary>
        IPersistentMap IPersistentMap.cons(object entry) => ((IPersistentMap)((IFn)(object)RT.var("clojure.core", "imap-cons")).invoke((object)this, entry));

        /// <summary>
        /// Maps :id over the :cards of x and over this record's cards, then passes both id
        /// sequences to sub-coll?. x only needs a :cards entry, and because ids are compared,
        /// different card objects with equal ids match.
        /// </summary>
        public object _contains_QMARK_(object x) => ((IFn)SubCollPredVar.getRawRoot()).invoke((object)((IFn)MapVar.getRawRoot()).invoke((object)IdKey, (object)((IFn)(object)CardsKey).invoke(x)), (object)((IFn)MapVar.getRawRoot()).invoke((object)IdKey, this.cards));

        int Counted.count() => checked (2 + RT.count((object)this.__extmap));

        IDictionaryEnumerator IDictionary.GetEnumerator() => (IDictionaryEnumerator)new ImmutableDictionaryEnumerator((IDictionary)this);

        /// <summary>
        /// Builds the type table from TypesDef on every call; nothing is cached.
        /// </summary>
        public object _type_table() => ((IFn)CreateTypesVar.getRawRoot()).invoke(this.TypesDef);

        public void Clear() => throw new NotSupportedException();

        IPersistentCollection IPersistentCollection.cons(object o) => ((IPersistentCollection)((IFn)(object)RT.var("clojure.core", "imap-cons")).invoke((object)this, o));

        /// <summary>
        /// Values are collected into a set, so equal values collapse: two keys mapped to equal
        /// values give one element.
        /// </summary>
        public ICollection Values => (ICollection)((IFn)SetVar.getRawRoot()).invoke((object)((IFn)ValsVar.getRawRoot()).invoke((object)this));

        public IPersistentMap meta() => (IPersistentMap)this.__meta;

        public int Count => ((IPersistentMap)this).count();

        /// <summary>
        /// Uses the same split between fixed fields and extra keys as IPersistentMap.assoc above.
        /// </summary>
        Associative Associative.assoc(object k, object v)
        {
            object identicalFn = IdenticalVar.getRawRoot();
            object key = k;
            object isTypesDef = ((IFn)identicalFn).invoke((object)TypesDefKey, key);
            BTCombination result;
            if (!(!(isTypesDef is bool) ? isTypesDef != null : (bool)isTypesDef))
            {
                object isCards = ((IFn)identicalFn).invoke((object)CardsKey, key);
                result = !(!(isCards is bool) ? isCards != null : (bool)isCards) ? new BTCombination(this.TypesDef, this.cards, this.__meta, (object)((IFn)AssocVar.getRawRoot()).invoke(this.__extmap, k, v)) : new BTCombination(this.TypesDef, v, this.__meta, this.__extmap);
            }
            else
            {
                result = new BTCombination(v, this.cards, this.__meta, this.__extmap);
            }
            return (Associative)result;
        }

        /// <summary>
        /// Metadata does not enter map hashes, so the cached hash values are carried over
        /// unchanged.
        /// </summary>
        public IObj withMeta(IPersistentMap meta) => (IObj)new BTCombination(this.TypesDef, this.cards, (object)meta, this.__extmap, this.__hash, this.__hasheq);
    }
}
