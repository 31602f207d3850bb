/*
 * Holds a five-field card combination record (type, cards, as-cards, replace, strength) that also
 * acts as a persistent map, a read-only .NET dictionary and a keyword-lookup target. Any keys
 * beyond the five fields go into a separate extension map. Lookup, assoc, seq, count and equality
 * all handle the five fields as fixed entries first and then turn to that extension map. Five
 * small thunk classes give keyword call sites a direct path to one field once the target's class
 * is confirmed. The eval routine binds the positional and map factory vars, and
 * CombinationFromArgsFunction builds its records through the map factory var, so it needs eval to
 * have run first.
 */
using clojure.core.protocols;
using clojure.lang;

namespace nornerio.gd.combination {
    public partial class GDCombination : Associative, Combination, IObj, IPersistentMap, ILookup, System.Collections.IDictionary, IPersistentCollection, Datafiable, IRecord, IHashEq, IKeywordLookup, Counted {
        public readonly object type;

        public readonly object cards;

        public readonly object AsCards;

        public readonly object replace;

        public readonly object strength;

        /// <summary>
        /// Metadata map. It takes no part in equality or hashing, and assoc carries it over
        /// unchanged.
        /// </summary>
        public readonly object __meta;

        /// <summary>
        /// Holds keys other than the five fields. It is null when there are none, and RT.count and
        /// RT.get treat null as empty.
        /// </summary>
        public readonly object __extmap;

        /// <summary>
        /// Cached result of GetHashCode. A value of 0 means it has not been computed yet, so a
        /// record whose real hash is 0 recomputes it on every call.
        /// </summary>
        public int __hash;

        /// <summary>
        /// Cached result of hasheq, using the same rule that 0 means not yet computed.
        /// </summary>
        public int __hasheq;

        /// <summary>
        /// These keywords are interned once, so valAt, assoc and the lookup thunks can match a key
        /// against them by reference.
        /// </summary>
        internal static readonly Keyword ReplaceKeyword;

        internal static readonly Keyword AsCardsKeyword;

        internal static readonly Keyword TypeKeyword;

        internal static readonly Keyword StrengthKeyword;

        internal static readonly Keyword CardsKeyword;

        /// <summary>
        /// The Vars are resolved once here, but their roots are read with getRawRoot at each call,
        /// so a later change to a root takes effect on the next call.
        /// </summary>
        internal static readonly Var ContainsVar;

        internal static readonly Var EqualsVar;

        internal static readonly Var SetVar;

        internal static readonly Var StrVar;

        internal static readonly Var CountVar;

        internal static readonly Var NotVar;

        internal static readonly Var ValsVar;

        internal static readonly Var HigherVar;

        internal static readonly Var KeysVar;

        internal static readonly Var DissocVar;

        internal static readonly Var ConcatVar;

        internal static readonly Var NotEmptyVar;

        internal static readonly Var NegateStrengthVar;

        internal static readonly Var WithMetaVar;

        internal static readonly Var IdenticalVar;

        internal static readonly Var AddVar;

        internal static readonly Var IntVar;

        internal static readonly Var IntoVar;

        internal static readonly Var AssocVar;

        internal static readonly Var SeqVar;

        internal static readonly Var ClassVar;

        /// <summary>
        /// Per-thread call site used by assocEx. Each thread creates its own lazily on first use,
        /// so the field can be null on entry.
        /// </summary>
        [System.ThreadStatic]
        internal static Magic.CallsiteInstanceMethod02 AssocCallsite;

        static GDCombination() {
            ReplaceKeyword = Keyword.intern(null, "replace");
            AsCardsKeyword = Keyword.intern(null, "as-cards");
            TypeKeyword = Keyword.intern(null, "type");
            StrengthKeyword = Keyword.intern(null, "strength");
            CardsKeyword = Keyword.intern(null, "cards");
            ContainsVar = RT.var("clojure.core", "contains?");
            EqualsVar = RT.var("clojure.core", "=");
            SetVar = RT.var("clojure.core", "set");
            StrVar = RT.var("clojure.core", "str");
            CountVar = RT.var("clojure.core", "count");
            NotVar = RT.var("clojure.core", "not");
            ValsVar = RT.var("clojure.core", "vals");
            HigherVar = RT.var("nornerio.gd.combination.strength", "higher?");
            KeysVar = RT.var("clojure.core", "keys");
            DissocVar = RT.var("clojure.core", "dissoc");
            ConcatVar = RT.var("clojure.core", "concat");
            NotEmptyVar = RT.var("clojure.core", "not-empty");
            NegateStrengthVar = RT.var("nornerio.gd.combination", "-strength");
            WithMetaVar = RT.var("clojure.core", "with-meta");
            IdenticalVar = RT.var("clojure.core", "identical?");
            AddVar = RT.var("clojure.core", "+");
            IntVar = RT.var("clojure.core", "int");
            IntoVar = RT.var("clojure.core", "into");
            AssocVar = RT.var("clojure.core", "assoc");
            SeqVar = RT.var("clojure.core", "seq");
            ClassVar = RT.var("clojure.core", "class");
        }

        /// <summary>
        /// Full constructor that takes cached hashes. withMeta uses it to keep them; the shorter
        /// constructors pass 0 so the hashes are recomputed on demand.
        /// </summary>
        public GDCombination(object type, object cards, object asCards, object replace, object strength, object meta, object extmap, int hash, int hasheq) {
            this.type = type;
            this.cards = cards;
            AsCards = asCards;
            this.replace = replace;
            this.strength = strength;
            __meta = meta;
            __extmap = extmap;
            __hash = hash;
            __hasheq = hasheq;
        }

        /// <summary>
        /// Each assoc path uses this form, so a changed record always starts with both hash caches
        /// unset.
        /// </summary>
        public GDCombination(object type, object cards, object asCards, object replace, object strength, object meta, object extmap) : this(type, cards, asCards, replace, strength, meta, extmap, 0, 0) {
        }

        public GDCombination(object type, object cards, object asCards, object replace, object strength) : this(type, cards, asCards, replace, strength, null, null, 0, 0) {
        }

        /// <summary>
        /// Lists the field symbols in the same order the constructor takes them and seq emits them.
        /// </summary>
        public static IPersistentVector getBasis() {
            return (APersistentVector) RT.vector(Symbol.intern(null, "type"), Symbol.intern(null, "cards"), Symbol.intern(null, "as-cards"), Symbol.intern(null, "replace"), Symbol.intern(null, "strength"));
        }

        /// <summary>
        /// Splits a map into the five fields and a remainder. Each known key is read (a missing key
        /// gives null) and then removed. Whatever is left becomes the extension map, and
        /// RT.seqOrElse turns an empty remainder into null. For example, {:type t :strength 3 :x 1}
        /// gives type t, strength 3, null cards, as-cards and replace, and extension map {:x 1}.
        /// The input's metadata is not kept.
        /// </summary>
        public static GDCombination create(IPersistentMap fields) {
            Keyword key = Keyword.intern(null, "type");
            object typeValue = ((ILookup) fields).valAt(key, null);
            fields = fields.without(key);
            key = Keyword.intern(null, "cards");
            object cardsValue = ((ILookup) fields).valAt(key, null);
            fields = fields.without(key);
            key = Keyword.intern(null, "as-cards");
            object asCardsValue = ((ILookup) fields).valAt(key, null);
            fields = fields.without(key);
            key = Keyword.intern(null, "replace");
            object replaceValue = ((ILookup) fields).valAt(key, null);
            fields = fields.without(key);
            key = Keyword.intern(null, "strength");
            object strengthValue = ((ILookup) fields).valAt(key, null);
            fields = fields.without(key);
            return new GDCombination(typeValue, cardsValue, asCardsValue, replaceValue, strengthValue, null, RT.seqOrElse(fields), 0, 0);
        }

        /// <summary>
        /// Passes the record itself as the not-found value, so a key that maps to null still counts
        /// as present.
        /// </summary>
        public bool containsKey(object key) {
            return !Util.identical(this, ((ILookup) this).valAt(key, this));
        }

        /// <summary>
        /// mapEquals compares entries only, so a plain map with the same entries is Equal here,
        /// while equiv below also requires the same class.
        /// </summary>
        public override bool Equals(object other) {
            return APersistentMap.mapEquals(this, other);
        }

        /// <summary>
        /// These accessors return the stored field as is, with no lookup through the extension map.
        /// </summary>
        public object _strength() {
            return strength;
        }

        public object _cards() {
            return cards;
        }

        /// <summary>
        /// Checks the key by identity against each field keyword in turn: type, cards, as-cards,
        /// replace, strength. The first match builds a record with only that field replaced,
        /// keeping metadata and extension map. Assoc :strength 3, for example, changes strength and
        /// nothing else.
        /// </summary>
        IPersistentMap IPersistentMap.assoc(object key, object val) {
            object identicalFn = IdenticalVar.getRawRoot();
            object k = key;
            object isType = ((IFn) identicalFn).invoke(TypeKeyword, k);
            GDCombination result;
            // Repeats Clojure truthiness: a bool result is used directly, and any other non-null
            // result counts as true.
            if (!(isType is bool ? (bool)isType : isType != null)) {
                object isCards = ((IFn) identicalFn).invoke(CardsKeyword, k);
                if (!(isCards is bool ? (bool)isCards : isCards != null)) {
                    object isAsCards = ((IFn) identicalFn).invoke(AsCardsKeyword, k);
                    if (!(isAsCards is bool ? (bool)isAsCards : isAsCards != null)) {
                        object isReplace = ((IFn) identicalFn).invoke(ReplaceKeyword, k);
                        if (!(isReplace is bool ? (bool)isReplace : isReplace != null)) {
                            object isStrength = ((IFn) identicalFn).invoke(StrengthKeyword, k);
                            // Only a key matching none of the five keywords reaches the extension
                            // map, and assoc on a null extension map creates a new one. Assoc :x 1
                            // on a record without extras gives extension map {:x 1} and a count of
                            // 6.
                            result = (isStrength is bool ? (bool)isStrength : isStrength != null) ? new GDCombination(type, cards, AsCards, replace, val, __meta, __extmap) : new GDCombination(type, cards, AsCards, replace, strength, __meta, (object) ((IFn) (object) AssocVar.getRawRoot()).invoke(__extmap, key, val));
                        } else {
                            result = new GDCombination(type, cards, AsCards, val, strength, __meta, __extmap);
                        }
                    } else {
                        result = new GDCombination(type, cards, val, replace, strength, __meta, __extmap);
                    }
                } else {
                    result = new GDCombination(type, val, AsCards, replace, strength, __meta, __extmap);
                }
            } else {
                result = new GDCombination(val, cards, AsCards, replace, strength, __meta, __extmap);
            }

            return result;
        }

        /// <summary>
        /// Computes the map hasheq, XORs it with a fixed constant in 64-bit arithmetic, truncates
        /// the result to int without overflow checks, and caches it in __hasheq.
        /// </summary>
        public int hasheq() {
            int cached = __hasheq;
            int result;
            if (!Numbers.isZero(cached)) {
                result = cached;
            } else {
                int computed = __hasheq = unchecked((int) Numbers.xor(unchecked((long) (-482499757L)), (long) APersistentMap.mapHasheq(this)));

                result = computed;
            }

            return result;
        }

        public bool IsFixedSize {
            get { return true; }
        }

        public bool IsSynchronized {
            get { return true; }
        }

        /// <summary>
        /// Returns true at once for the same instance. Otherwise the other object must have the
        /// identical class, and then the fields are compared with = in field order, stopping at the
        /// first falsy result.
        /// </summary>
        public bool equiv(object other) {
            bool same = Util.identical(this, other);
            object result;
            if (!same) {
                // For a different class the result is null, which booleanCast turns into false. A
                // plain map or another record type with the same entries is therefore never equiv.
                if (!Util.identical(((IFn) (object) ClassVar.getRawRoot()).invoke(this), ((IFn) (object) ClassVar.getRawRoot()).invoke(other))) {
                    result = null;
                } else {
                    GDCombination that = (GDCombination) other;
                    object typeEqual = ((IFn) (object) EqualsVar.getRawRoot()).invoke(type, that.type);
                    object typeTest = typeEqual;
                    if (!(typeEqual is bool ? (bool)typeTest : typeTest != null)) {
                        result = typeEqual;
                    } else {
                        object cardsEqual = ((IFn) (object) EqualsVar.getRawRoot()).invoke(cards, that.cards);
                        object cardsTest = cardsEqual;
                        if (!(cardsEqual is bool ? (bool)cardsTest : cardsTest != null)) {
                            result = cardsEqual;
                        } else {
                            object asCardsEqual = ((IFn) (object) EqualsVar.getRawRoot()).invoke(AsCards, that.AsCards);
                            object asCardsTest = asCardsEqual;
                            if (!(asCardsEqual is bool ? (bool)asCardsTest : asCardsTest != null)) {
                                result = asCardsEqual;
                            } else {
                                object replaceEqual = ((IFn) (object) EqualsVar.getRawRoot()).invoke(replace, that.replace);
                                object replaceTest = replaceEqual;
                                if (!(replaceEqual is bool ? (bool)replaceTest : replaceTest != null)) {
                                    result = replaceEqual;
                                } else {
                                    object strengthEqual = ((IFn) (object) EqualsVar.getRawRoot()).invoke(strength, that.strength);
                                    object strengthTest = strengthEqual;
                                    // The extension maps are compared last, so two records with
                                    // equal fields differ if only one holds an extra key. Metadata
                                    // is not compared.
                                    result = (strengthEqual is bool ? (bool)strengthTest : strengthTest != null) ? (object) ((IFn) (object) EqualsVar.getRawRoot()).invoke(__extmap, that.__extmap) : strengthEqual;
                                }
                            }
                        }
                    }
                }
            } else {
                result = same ? Magic.Constants.True : Magic.Constants.False;
            }

            return RT.booleanCast(result);
        }

        /// <summary>
        /// All mutating IDictionary members throw. The record changes only by producing new
        /// instances through assoc.
        /// </summary>
        public void Add(object key, object value) {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Assoc that refuses to overwrite an existing key, including one whose value is null, and
        /// throws instead.
        /// </summary>
        public IPersistentMap assocEx(object key, object val) {
            object result;
            if (!((Associative) this).containsKey(key)) {
                if ((object) AssocCallsite == null) {
                    AssocCallsite = new Magic.CallsiteInstanceMethod02("assoc");
                }

                // The call site dispatches by name to this instance's two-argument assoc, so the
                // result follows the field-or-extension rules above.
                result = AssocCallsite.Invoke(this, key, val);
            } else {
                throw new System.Exception("Key already present");
            }

            return (IPersistentMap) result;
        }

        /// <summary>
        /// Builds a Clojure set from the keys. Map keys are distinct, so its size matches Count.
        /// </summary>
        public System.Collections.ICollection Keys {
            get { return (System.Collections.ICollection) (object) ((IFn) (object) SetVar.getRawRoot()).invoke(((IFn) (object) KeysVar.getRawRoot()).invoke(this)); }
        }

        /// <summary>
        /// Throws, so the dictionary cannot be copied into an array.
        /// </summary>
        public void CopyTo(System.Array array, int index) {
            throw new System.InvalidOperationException();
        }

        /// <summary>
        /// Always the five fixed fields plus the extension entries. An extension map with two keys
        /// gives 7, and a null one gives 5. The three count implementations share this formula.
        /// </summary>
        int IPersistentCollection.count() {
            return 5 + RT.count(__extmap);
        }

        /// <summary>
        /// Emits the five field entries in basis order, including those with null values, followed
        /// by the extension entries. Concatenating a null extension map adds nothing.
        /// </summary>
        public ISeq seq() {
            return (ISeq) (object) ((IFn) (object) SeqVar.getRawRoot()).invoke(((IFn) (object) ConcatVar.getRawRoot()).invoke((APersistentVector) RT.vector(MapEntry.create(TypeKeyword, type), MapEntry.create(CardsKeyword, cards), MapEntry.create(AsCardsKeyword, AsCards), MapEntry.create(ReplaceKeyword, replace), MapEntry.create(StrengthKeyword, strength)), __extmap));
        }

        /// <summary>
        /// Picks a bucket from bits 2 to 4 of the key's hasheq and compares the key by reference
        /// with the single keyword under that bucket. A hash of 20, for example, gives 20 &gt;&gt;
        /// 2 = 5 and 5 &amp; 7 = 5, so only :cards is tested.
        /// </summary>
        public object valAt(object key, object notFound) {
            object k = key;
            switch ((Util.hasheq(k) >> 2) & 7) {
                case 1:
                    if (k == (object) ReplaceKeyword) {
                        return replace;
                    }

                    break;
                case 2:
                    if (k == (object) AsCardsKeyword) {
                        return AsCards;
                    }

                    break;
                case 3:
                    if (k == (object) TypeKeyword) {
                        return type;
                    }

                    break;
                case 4:
                    if (k == (object) StrengthKeyword) {
                        return strength;
                    }

                    break;
                case 5:
                    if (k == (object) CardsKeyword) {
                        return cards;
                    }

                    break;
            }

            // A key that is not one of the field keywords falls through to the extension map,
            // which returns notFound when the key is absent there too.
            return RT.get(__extmap, key, notFound);
        }

        /// <summary>
        /// Returns null for a missing key and an entry for a present one, even when the stored
        /// value is null.
        /// </summary>
        public IMapEntry entryAt(object key) {
            object value = ((ILookup) this).valAt(key, this);
            return (IMapEntry) (Util.identical(this, value) ? null : MapEntry.create(key, value));
        }

        /// <summary>
        /// Uses the same bucket test as valAt and returns a thunk tied to this record's class for
        /// the matching field keyword. Any other keyword gets null.
        /// </summary>
        public ILookupThunk getLookupThunk(Keyword key) {
            object targetClass = ((IFn) (object) ClassVar.getRawRoot()).invoke(this);
            object k = key;
            switch ((Util.hasheq(k) >> 2) & 7) {
                case 1:
                    if (k == (object) ReplaceKeyword) {
                        return new ReplaceLookupThunk(targetClass);
                    }

                    break;
                case 2:
                    if (k == (object) AsCardsKeyword) {
                        return new AsCardsLookupThunk(targetClass);
                    }

                    break;
                case 3:
                    if (k == (object) TypeKeyword) {
                        return new TypeLookupThunk(targetClass);
                    }

                    break;
                case 4:
                    if (k == (object) StrengthKeyword) {
                        return new StrengthLookupThunk(targetClass);
                    }

                    break;
                case 5:
                    if (k == (object) CardsKeyword) {
                        return new CardsLookupThunk(targetClass);
                    }

                    break;
            }

            return null;
        }

        /// <summary>
        /// Caches mapHash in __hash, using the same zero-means-unset rule as hasheq.
        /// </summary>
        public override int GetHashCode() {
            int cached = __hash;
            int result;
            if (!Numbers.isZero(cached)) {
                result = cached;
            } else {
                int computed = __hash = APersistentMap.mapHash(this);

                result = computed;
            }

            return result;
        }

        /// <summary>
        /// Enumerates the five field keywords in basis order, then whatever the extension map's
        /// iterator yields.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return new RecordEnumerable(this, (IPersistentVector) (APersistentVector) RT.vector(TypeKeyword, CardsKeyword, AsCardsKeyword, ReplaceKeyword, StrengthKeyword), RT.iter(__extmap)).GetEnumerator();
        }

        public object _replace() {
            return replace;
        }

        /// <summary>
        /// Returns the type field. The name differs, but the value is the same one stored under
        /// :type.
        /// </summary>
        public object CombiType() {
            return type;
        }

        public void Remove(object key) {
            throw new System.NotSupportedException();
        }

        public bool IsReadOnly {
            get { return true; }
        }

        /// <summary>
        /// The record itself serves as the sync root.
        /// </summary>
        public object SyncRoot {
            get { return this; }
        }

        /// <summary>
        /// Throws instead of returning an empty collection; the message names the record class.
        /// </summary>
        public IPersistentCollection empty() {
            throw new System.InvalidOperationException((string) ((IFn) (object) StrVar.getRawRoot()).invoke("Can't create empty: ", "nornerio.gd.combination.GDCombination"));
        }

        public bool Contains(object key) {
            return ((Associative) this).containsKey(key);
        }

        /// <summary>
        /// The getter returns null for a missing key. The setter always throws.
        /// </summary>
        public object this[object key] {
            get { return ((ILookup) this).valAt(key); }
            set { throw new System.NotSupportedException(); }
        }

        int IPersistentMap.count() {
            return 5 + RT.count(__extmap);
        }

        public object valAt(object key) {
            return ((ILookup) this).valAt(key, null);
        }

        /// <summary>
        /// Resolves clojure.core/imap-cons by name on each call instead of through a cached static
        /// Var field.
        /// </summary>
        IPersistentMap IPersistentMap.cons(object o) {
            return (IPersistentMap) (object) ((IFn) (object) RT.var("clojure.core", "imap-cons")).invoke(this, o);
        }

        /// <summary>
        /// Returns whatever higher? yields, without converting it to bool.
        /// </summary>
        public object _higher_QMARK_(object other) {
            // Compares this record's strength against the value that
            // nornerio.gd.combination/-strength returns for the other combination, using
            // strength/higher?.
            return ((IFn) (object) HigherVar.getRawRoot()).invoke(strength, ((IFn) (object) NegateStrengthVar.getRawRoot()).invoke(other));
        }

        int Counted.count() {
            return 5 + RT.count(__extmap);
        }

        public object _as_cards() {
            return AsCards;
        }

        /// <summary>
        /// Enumerates key/value pairs through the record's own map view.
        /// </summary>
        System.Collections.IDictionaryEnumerator System.Collections.IDictionary.GetEnumerator() {
            return new clojure.lang.Runtime.ImmutableDictionaryEnumerator(this);
        }

        public void Clear() {
            throw new System.NotSupportedException();
        }

        IPersistentCollection IPersistentCollection.cons(object o) {
            return (IPersistentCollection) (object) ((IFn) (object) RT.var("clojure.core", "imap-cons")).invoke(this, o);
        }

        /// <summary>
        /// Builds a set, so equal values collapse. A record whose cards, as-cards and replace are
        /// all null yields a single null, so Values can hold fewer items than Count.
        /// </summary>
        public System.Collections.ICollection Values {
            get { return (System.Collections.ICollection) (object) ((IFn) (object) SetVar.getRawRoot()).invoke(((IFn) (object) ValsVar.getRawRoot()).invoke(this)); }
        }

        /// <summary>
        /// Returns null when no metadata was set.
        /// </summary>
        public IPersistentMap meta() {
            return (IPersistentMap) __meta;
        }

        /// <summary>
        /// Goes through the persistent-map count, so it includes the extension entries.
        /// </summary>
        public int Count {
            get { return ((IPersistentMap) this).count(); }
        }

        /// <summary>
        /// Repeats the IPersistentMap.assoc logic branch for branch. A change to one must be made
        /// to the other, or the two interfaces will disagree.
        /// </summary>
        Associative Associative.assoc(object key, object val) {
            object identicalFn = IdenticalVar.getRawRoot();
            object k = key;
            object isType = ((IFn) identicalFn).invoke(TypeKeyword, k);
            GDCombination result;
            if (!(isType is bool ? (bool)isType : isType != null)) {
                object isCards = ((IFn) identicalFn).invoke(CardsKeyword, k);
                if (!(isCards is bool ? (bool)isCards : isCards != null)) {
                    object isAsCards = ((IFn) identicalFn).invoke(AsCardsKeyword, k);
                    if (!(isAsCards is bool ? (bool)isAsCards : isAsCards != null)) {
                        object isReplace = ((IFn) identicalFn).invoke(ReplaceKeyword, k);
                        if (!(isReplace is bool ? (bool)isReplace : isReplace != null)) {
                            object isStrength = ((IFn) identicalFn).invoke(StrengthKeyword, k);
                            result = (isStrength is bool ? (bool)isStrength : isStrength != null) ? new GDCombination(type, cards, AsCards, replace, val, __meta, __extmap) : new GDCombination(type, cards, AsCards, replace, strength, __meta, (object) ((IFn) (object) AssocVar.getRawRoot()).invoke(__extmap, key, val));
                        } else {
                            result = new GDCombination(type, cards, AsCards, val, strength, __meta, __extmap);
                        }
                    } else {
                        result = new GDCombination(type, cards, val, replace, strength, __meta, __extmap);
                    }
                } else {
                    result = new GDCombination(type, val, AsCards, replace, strength, __meta, __extmap);
                }
            } else {
                result = new GDCombination(val, cards, AsCards, replace, strength, __meta, __extmap);
            }

            return result;
        }

        /// <summary>
        /// Returns only the five fields as a plain map. Extension entries and metadata are left
        /// out.
        /// </summary>
        public object datafy() {
            return RT.mapUniqueKeys(TypeKeyword, type, CardsKeyword, cards, AsCardsKeyword, AsCards, ReplaceKeyword, replace, StrengthKeyword, strength);
        }

        /// <summary>
        /// Keeps the cached hashes because metadata takes no part in them. This record is left
        /// unchanged.
        /// </summary>
        public IObj withMeta(IPersistentMap meta) {
            return new GDCombination(type, cards, AsCards, replace, strength, meta, __extmap, __hash, __hasheq);
        }
    }
}

/// <summary>
/// Remembers the class of the record that created it and reads the replace field from targets of
/// that exact class.
/// </summary>
public sealed class ReplaceLookupThunk : IObj, ILookupThunk {
    private readonly object gclass;

    private readonly IPersistentMap _meta;

    public ReplaceLookupThunk(object targetClass) {
        gclass = targetClass;
    }

    public ReplaceLookupThunk(IPersistentMap meta, object targetClass) : this(targetClass) {
        _meta = meta;
    }

    /// <summary>
    /// Returns the field when the target's class is identical to the captured one. Otherwise it
    /// returns the thunk itself, which tells the ILookupThunk caller the lookup missed; a plain map
    /// target, for example, gets the thunk back.
    /// </summary>
    public object get(object target) {
        return Util.identical(((IFn) (object) nornerio.gd.combination.GDCombination.ClassVar.getRawRoot()).invoke(target), gclass) ? ((nornerio.gd.combination.GDCombination) target).replace : this;
    }

    /// <summary>
    /// Copies the captured class into the new thunk, so only the metadata differs.
    /// </summary>
    public IObj withMeta(IPersistentMap meta) {
        return new ReplaceLookupThunk(meta, gclass);
    }

    public IPersistentMap meta() {
        return _meta;
    }
}

/// <summary>
/// Same pattern as ReplaceLookupThunk, reading the AsCards field.
/// </summary>
public sealed class AsCardsLookupThunk : IObj, ILookupThunk {
    private readonly object gclass;

    private readonly IPersistentMap _meta;

    public AsCardsLookupThunk(object targetClass) {
        gclass = targetClass;
    }

    public AsCardsLookupThunk(IPersistentMap meta, object targetClass) : this(targetClass) {
        _meta = meta;
    }

    public object get(object target) {
        return Util.identical(((IFn) (object) nornerio.gd.combination.GDCombination.ClassVar.getRawRoot()).invoke(target), gclass) ? ((nornerio.gd.combination.GDCombination) target).AsCards : this;
    }

    public IObj withMeta(IPersistentMap meta) {
        return new AsCardsLookupThunk(meta, gclass);
    }

    public IPersistentMap meta() {
        return _meta;
    }
}

/// <summary>
/// Same pattern, reading the type field.
/// </summary>
public sealed class TypeLookupThunk : IObj, ILookupThunk {
    private readonly object gclass;

    private readonly IPersistentMap _meta;

    public TypeLookupThunk(object targetClass) {
        gclass = targetClass;
    }

    public TypeLookupThunk(IPersistentMap meta, object targetClass) : this(targetClass) {
        _meta = meta;
    }

    public object get(object target) {
        return Util.identical(((IFn) (object) nornerio.gd.combination.GDCombination.ClassVar.getRawRoot()).invoke(target), gclass) ? ((nornerio.gd.combination.GDCombination) target).type : this;
    }

    public IObj withMeta(IPersistentMap meta) {
        return new TypeLookupThunk(meta, gclass);
    }

    public IPersistentMap meta() {
        return _meta;
    }
}

/// <summary>
/// Same pattern, reading the strength field.
/// </summary>
public sealed class StrengthLookupThunk : IObj, ILookupThunk {
    private readonly object gclass;

    private readonly IPersistentMap _meta;

    public StrengthLookupThunk(object targetClass) {
        gclass = targetClass;
    }

    public StrengthLookupThunk(IPersistentMap meta, object targetClass) : this(targetClass) {
        _meta = meta;
    }

    public object get(object target) {
        return Util.identical(((IFn) (object) nornerio.gd.combination.GDCombination.ClassVar.getRawRoot()).invoke(target), gclass) ? ((nornerio.gd.combination.GDCombination) target).strength : this;
    }

    public IObj withMeta(IPersistentMap meta) {
        return new StrengthLookupThunk(meta, gclass);
    }

    public IPersistentMap meta() {
        return _meta;
    }
}

/// <summary>
/// Same pattern, reading the cards field.
/// </summary>
public sealed class CardsLookupThunk : IObj, ILookupThunk {
    private readonly object gclass;

    private readonly IPersistentMap _meta;

    public CardsLookupThunk(object targetClass) {
        gclass = targetClass;
    }

    public CardsLookupThunk(IPersistentMap meta, object targetClass) : this(targetClass) {
        _meta = meta;
    }

    public object get(object target) {
        return Util.identical(((IFn) (object) nornerio.gd.combination.GDCombination.ClassVar.getRawRoot()).invoke(target), gclass) ? ((nornerio.gd.combination.GDCombination) target).cards : this;
    }

    public IObj withMeta(IPersistentMap meta) {
        return new CardsLookupThunk(meta, gclass);
    }

    public IPersistentMap meta() {
        return _meta;
    }
}

/// <summary>
/// Positional factory that builds a record with null metadata and a null extension map.
/// </summary>
public class CombinationPositionalFactory : AFunction, Magic.Function<nornerio.gd.combination.GDCombination, object, object, object, object, object> {
    public CombinationPositionalFactory() {
    }

    public override nornerio.gd.combination.GDCombination invokeTyped(object type, object cards, object asCards, object replace, object strength) {
        return new nornerio.gd.combination.GDCombination(type, cards, asCards, replace, strength);
    }

    public override object invoke(object type, object cards, object asCards, object replace, object strength) {
        return invokeTyped(type, cards, asCards, replace, strength);
    }

    /// <summary>
    /// Only a call with exactly five arguments is supported.
    /// </summary>
    public override bool HasArity(int arity) {
        if (arity != 5) {
            return false;
        }

        return true;
    }
}

/// <summary>
/// Factory that builds a record from a map of keyword field values.
/// </summary>
public class CombinationMapFactory : AFunction, Magic.Function<nornerio.gd.combination.GDCombination, object> {
    internal static readonly Var IntoVar;

    internal static readonly Var InstanceVar;

    static CombinationMapFactory() {
        IntoVar = RT.var("clojure.core", "into");
        InstanceVar = RT.var("clojure.core", "instance?");
    }

    public CombinationMapFactory() {
    }

    /// <summary>
    /// Input that already counts as a map is used directly. Anything else, such as a vector of [k
    /// v] pairs, is first poured into an empty array map with into. create then splits the map into
    /// fields and extras.
    /// </summary>
    public override nornerio.gd.combination.GDCombination invokeTyped(object fields) {
        return nornerio.gd.combination.GDCombination.create((IPersistentMap) (fields is MapEquivalence ? fields : (object) ((IFn) (object) IntoVar.getRawRoot()).invoke(PersistentArrayMap.EMPTY, fields)));
    }

    public override object invoke(object fields) {
        return invokeTyped(fields);
    }

    /// <summary>
    /// Only a single argument is supported.
    /// </summary>
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }

        return true;
    }
}

namespace nornerio.gd {
    /// <summary>
    /// Registers the record with the runtime by setting var metadata, importing the class and
    /// binding both factory vars.
    /// </summary>
    public static class combination_expr_3 {
        public static void eval() {
            // Marks both factory vars as declared before their roots are bound further down.
            RT.var("nornerio.gd.combination", "->GDCombination").setMeta((IPersistentMap) (APersistentMap) RT.mapUniqueKeys(Keyword.intern(null, "declared"), Magic.Constants.True, Keyword.intern(null, "file"), "/Users/builder/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/combination.cljc"));
            RT.var("nornerio.gd.combination", "map->GDCombination").setMeta((IPersistentMap) (APersistentMap) RT.mapUniqueKeys(Keyword.intern(null, "declared"), Magic.Constants.True, Keyword.intern(null, "file"), "/Users/builder/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/combination.cljc"));
            _ = typeof(nornerio.gd.combination.GDCombination);
            // Imports the class into the current namespace so its short name resolves there.
            Compiler.CurrentNamespace.importClass(typeof(nornerio.gd.combination.GDCombination));
            Var positionalFactory = RT.var("nornerio.gd.combination", "->GDCombination");
            // Binds the var's root to a positional factory instance, so calls through the var
            // reach CombinationPositionalFactory.
            positionalFactory.bindRoot(new CombinationPositionalFactory());
            positionalFactory.setMeta((IPersistentMap) (APersistentMap) RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[]{(APersistentVector) RT.vector(Symbol.intern(null, "type"), Symbol.intern(null, "cards"), Symbol.intern(null, "as-cards"), Symbol.intern(null, "replace"), Symbol.intern(null, "strength"))}), Keyword.intern(null, "doc"), "Positional factory function for class nornerio.gd.combination.GDCombination.", Keyword.intern(null, "file"), "/Users/builder/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/combination.cljc"));
            Var mapFactory = RT.var("nornerio.gd.combination", "map->GDCombination");
            // CombinationFromArgsFunction reads this root at call time, so this binding must be in
            // place before that function runs.
            mapFactory.bindRoot(new CombinationMapFactory());
            mapFactory.setMeta((IPersistentMap) (APersistentMap) RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[]{(APersistentVector) RT.vector(Symbol.intern(null, "m__23527__auto__"))}), Keyword.intern(null, "doc"), "Factory function for class nornerio.gd.combination.GDCombination, taking a map of keywords to field values.", Keyword.intern(null, "file"), "/Users/builder/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/combination.cljc"));
            _ = typeof(nornerio.gd.combination.GDCombination);
        }
    }
}

/// <summary>
/// Builds a combination from named options plus a context value, working out strength along the
/// way.
/// </summary>
public class CombinationFromArgsFunction : AFunction {
    internal static readonly Keyword ReplaceKeyword;

    internal static readonly Keyword AsCardsKeyword;

    internal static readonly Keyword TypeKeyword;

    internal static readonly Keyword StrengthKeyword;

    internal static readonly Keyword CombiTypeKeyword;

    internal static readonly Keyword CardsKeyword;

    internal static readonly Var CardsStrengthVar;

    internal static readonly Var SeqPredicateVar;

    internal static readonly Var MapToCombinationVar;

    internal static readonly Var SeqVar;

    static CombinationFromArgsFunction() {
        ReplaceKeyword = Keyword.intern(null, "replace");
        AsCardsKeyword = Keyword.intern(null, "as-cards");
        TypeKeyword = Keyword.intern(null, "type");
        StrengthKeyword = Keyword.intern(null, "strength");
        CombiTypeKeyword = Keyword.intern(null, "combi-type");
        CardsKeyword = Keyword.intern(null, "cards");
        CardsStrengthVar = RT.var("nornerio.gd.combination.strength", "cards-strength");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        MapToCombinationVar = RT.var("nornerio.gd.combination", "map->GDCombination");
        SeqVar = RT.var("clojure.core", "seq");
    }

    public CombinationFromArgsFunction() {
    }

    /// <summary>
    /// Takes options either as a map or as a seq of alternating keys and values, such as
    /// (:combi-type t :cards c :as-cards a).
    /// </summary>
    public override object invoke(object options, object context) {
        object optionsValue = options;
        object isSeq = ((IFn) (object) SeqPredicateVar.getRawRoot()).invoke(optionsValue);
        // A seq is turned into a hash map of those pairs, and any other value is used as the map
        // directly.
        object optionsMap = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq) (object) ((IFn) (object) SeqVar.getRawRoot()).invoke((ISeq) optionsValue)) : optionsValue;
        // Reads the type from :combi-type, not :type, and stores it under :type in the record.
        object combiType = RT.get(optionsMap, CombiTypeKeyword);
        object cardsValue = RT.get(optionsMap, CardsKeyword);
        object asCardsValue = RT.get(optionsMap, AsCardsKeyword);
        object replaceValue = RT.get(optionsMap, ReplaceKeyword);

        // Strength comes from cards-strength applied to the type, the as-cards value (not cards)
        // and the context. Every other field is copied from the options, and the record is built
        // through the map->GDCombination var root.
        return ((IFn) (object) MapToCombinationVar.getRawRoot()).invoke((APersistentMap) RT.mapUniqueKeys(TypeKeyword, combiType, CardsKeyword, cardsValue, AsCardsKeyword, asCardsValue, ReplaceKeyword, replaceValue, StrengthKeyword, ((IFn) (object) CardsStrengthVar.getRawRoot()).invoke(combiType, asCardsValue, context)));
    }

    /// <summary>
    /// Only the two-argument form, options and context, is supported.
    /// </summary>
    public override bool HasArity(int arity) {
        if (arity != 2) {
            return false;
        }

        return true;
    }
}
