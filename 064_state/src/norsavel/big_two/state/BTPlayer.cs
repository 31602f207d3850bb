/*
 * Defines BTPlayer, an immutable Clojure record with three fixed fields (combi, penalty-single?,
 * penalty-card?), an extension map for any other keys, and optional metadata. Lookups go through
 * valAt, which buckets the key by the low two bits of its hasheq and compares it by reference with
 * the interned field keywords. Any other key falls back to the extension map. Both assoc methods
 * return a new instance with one slot replaced, and the two hash codes are cached lazily in
 * mutable ints where zero means not yet computed. The IDictionary members expose the record
 * read-only to .NET code, with every mutator throwing. The three lookup thunk classes at the end
 * serve keyword call sites, returning a field only while the target's class matches the class
 * captured when the thunk was made.
 */
using clojure.lang;

namespace norsavel.big_two.state {

public partial class BTPlayer : global::clojure.lang.IObj, global::System.Collections.IDictionary,
    global::clojure.lang.IKeywordLookup, global::clojure.lang.ILookup, global::clojure.lang.IPersistentMap, global::clojure.lang.IRecord, global::clojure.lang.IHashEq, global::clojure.lang.IPersistentCollection, global::clojure.core.protocols.Datafiable, global::clojure.lang.Associative, global::clojure.lang.Counted {
    /// <summary>
    /// Value under :combi; like the two flags it may be null when created from a map that lacks the
    /// key.
    /// </summary>
    public readonly object combi;

    public readonly object PenaltySingle;

    public readonly object PenaltyCard;

    /// <summary>
    /// Metadata only; it takes no part in equiv, Equals or either hash, so withMeta can keep the
    /// cached hashes.
    /// </summary>
    public readonly object __meta;

    /// <summary>
    /// Holds every non-field key; null when there are none, which RT.count treats as 0 and RT.get
    /// treats as not found.
    /// </summary>
    public readonly object __extmap;

    /// <summary>
    /// Cached GetHashCode value, where 0 means not computed, so a record whose real hash is 0
    /// recomputes it on every call.
    /// </summary>
    public int __hash;

    /// <summary>
    /// Cached hasheq value, with the same zero-means-unset rule as __hash.
    /// </summary>
    public int __hasheq;

    internal static readonly global::clojure.lang.Keyword CombiKey;

    internal static readonly global::clojure.lang.Keyword PenaltyCardKey;

    internal static readonly global::clojure.lang.Keyword PenaltySingleKey;

    internal static readonly global::clojure.lang.Var IntoVar;

    internal static readonly global::clojure.lang.Var SetVar;

    internal static readonly global::clojure.lang.Var ContainsVar;

    internal static readonly global::clojure.lang.Var NotEmptyVar;

    internal static readonly global::clojure.lang.Var StrVar;

    internal static readonly global::clojure.lang.Var IntVar;

    internal static readonly global::clojure.lang.Var ValsVar;

    internal static readonly global::clojure.lang.Var ClassVar;

    internal static readonly global::clojure.lang.Var NotVar;

    internal static readonly global::clojure.lang.Var WithMetaVar;

    internal static readonly global::clojure.lang.Var ConcatVar;

    internal static readonly global::clojure.lang.Var DatafyVar;

    internal static readonly global::clojure.lang.Var AssocVar;

    internal static readonly global::clojure.lang.Var SeqVar;

    internal static readonly global::clojure.lang.Var DissocVar;

    internal static readonly global::clojure.lang.Var IdenticalVar;

    internal static readonly global::clojure.lang.Var CountVar;

    internal static readonly global::clojure.lang.Var PlusVar;

    internal static readonly global::clojure.lang.Var EqualsVar;

    internal static readonly global::clojure.lang.Var KeysVar;

    /// <summary>
    /// Each thread lazily builds its own callsite in assocEx, so threads never share one instance.
    /// </summary>
    [global::System.ThreadStatic]
    internal static global::Magic.CallsiteInstanceMethod02 AssocCallsite;
    static BTPlayer() {
        // The keywords are interned, so valAt, assoc and the thunks can compare keys by reference.
        CombiKey = global::clojure.lang.Keyword.intern(null, "combi");
        PenaltyCardKey = global::clojure.lang.Keyword.intern(null, "penalty-card?");
        PenaltySingleKey = global::clojure.lang.Keyword.intern(null, "penalty-single?");
        IntoVar = global::clojure.lang.RT.var("clojure.core", "into");
        SetVar = global::clojure.lang.RT.var("clojure.core", "set");
        ContainsVar = global::clojure.lang.RT.var("clojure.core", "contains?");
        NotEmptyVar = global::clojure.lang.RT.var("clojure.core", "not-empty");
        StrVar = global::clojure.lang.RT.var("clojure.core", "str");
        IntVar = global::clojure.lang.RT.var("clojure.core", "int");
        ValsVar = global::clojure.lang.RT.var("clojure.core", "vals");
        ClassVar = global::clojure.lang.RT.var("clojure.core", "class");
        NotVar = global::clojure.lang.RT.var("clojure.core", "not");
        WithMetaVar = global::clojure.lang.RT.var("clojure.core", "with-meta");
        ConcatVar = global::clojure.lang.RT.var("clojure.core", "concat");
        DatafyVar = global::clojure.lang.RT.var("norsavel.big-two.utils", "datafy");
        AssocVar = global::clojure.lang.RT.var("clojure.core", "assoc");
        SeqVar = global::clojure.lang.RT.var("clojure.core", "seq");
        DissocVar = global::clojure.lang.RT.var("clojure.core", "dissoc");
        IdenticalVar = global::clojure.lang.RT.var("clojure.core", "identical?");
        CountVar = global::clojure.lang.RT.var("clojure.core", "count");
        PlusVar = global::clojure.lang.RT.var("clojure.core", "+");
        EqualsVar = global::clojure.lang.RT.var("clojure.core", "=");
        KeysVar = global::clojure.lang.RT.var("clojure.core", "keys");
        }

    /// <summary>
    /// hash and hashEq carry cached values; passing 0 makes the next GetHashCode or hasheq
    /// recompute.
    /// </summary>
    public BTPlayer(object combi, object penaltySingle, object penaltyCard, object meta, object extmap, int hash, int hashEq) {
    this.combi = combi;
    this.PenaltySingle = penaltySingle;
    this.PenaltyCard = penaltyCard;
    this.__meta = meta;
    this.__extmap = extmap;
    this.__hash = hash;
    this.__hasheq = hashEq;
    }

    /// <summary>
    /// Used by assoc, which must reset both caches to 0 because a changed field changes the hash.
    /// </summary>
    public BTPlayer(object combi, object penaltySingle, object penaltyCard, object meta, object extmap) : 
            this(combi,penaltySingle,penaltyCard,meta,extmap,0,0) {
    }

    public BTPlayer(object combi, object penaltySingle, object penaltyCard) : 
            this(combi,penaltySingle,penaltyCard,null,null,0,0) {
    }

    /// <summary>
    /// Field symbols are listed in declaration order, the same order seq and the enumerator use.
    /// </summary>
    public static global::clojure.lang.IPersistentVector getBasis() {
        return global::clojure.lang.RT.vector(new object[] {global::clojure.lang.Symbol.intern(null, "combi"), global::clojure.lang.Symbol.intern(null, "penalty-single?"), global::clojure.lang.Symbol.intern(null, "penalty-card?")});
    }

    /// <summary>
    /// Each field key is read and then removed, so only the leftover keys reach the extension map;
    /// e.g. {:combi c :score 5} gives combi c, both flags null and extmap {:score 5}, while a map
    /// with only field keys gives a null extmap.
    /// </summary>
    public static global::norsavel.big_two.state.BTPlayer create(global::clojure.lang.IPersistentMap fields) {
        global::clojure.lang.Keyword key;
        object combiValue;
        object penaltySingle;

        key = global::clojure.lang.Keyword.intern(null, "combi");
        combiValue = ((global::clojure.lang.ILookup)(fields)).valAt(key);
        fields = ((global::clojure.lang.IPersistentMap)(fields)).without(key);
        key = global::clojure.lang.Keyword.intern(null, "penalty-single?");
        penaltySingle = ((global::clojure.lang.ILookup)(fields)).valAt(key);
        fields = ((global::clojure.lang.IPersistentMap)(fields)).without(key);
        key = global::clojure.lang.Keyword.intern(null, "penalty-card?");
        var penaltyCard = ((global::clojure.lang.ILookup)(fields)).valAt(key);
        fields = ((global::clojure.lang.IPersistentMap)(fields)).without(key);
        return new global::norsavel.big_two.state.BTPlayer(combiValue,penaltySingle,penaltyCard,null, global::clojure.lang.RT.seqOrElse(fields),0,0);
    }

    public bool IsReadOnly {
        get { return true; }
    }
    /// <summary>
    /// imap-cons adds a map entry or a pair by assoc, so the result is still a BTPlayer.
    /// </summary>
    global::clojure.lang.IPersistentMap global::clojure.lang.IPersistentMap.cons(object entry) {
        return (global::clojure.lang.IPersistentMap)((global::clojure.lang.IFn)(global::clojure.lang.RT.var("clojure.core", "imap-cons"))).invoke(this,entry);
    }

    public bool Contains(object key) {
        return ((global::clojure.lang.Associative)(this)).containsKey(key);
    }

    /// <summary>
    /// mapHash depends only on entries, so metadata never affects the cached value.
    /// </summary>
    public override int GetHashCode() {
            int cached;
            int computed;
            int result;
        cached = this.__hash;
        if (!(global::clojure.lang.Numbers.isZero(cached))) {
            result = cached;
        } else {
            computed = global::clojure.lang.APersistentMap.mapHash(((global::clojure.lang.IPersistentMap)(this)));
            this.__hash = computed;
            result = computed;
        }
        return result;
    }

    /// <summary>
    /// Reads go through valAt with a null default; writes always throw because the record is
    /// immutable.
    /// </summary>
    public object this[object key] {
        get { return ((global::clojure.lang.ILookup)(this)).valAt(key); }
        set { throw (new global::System.NotSupportedException()); }
    }

    public object SyncRoot {
        get { return this; }
    }
    /// <summary>
    /// Keys are matched with identical?, so only the interned field keywords replace a field; any
    /// other key, including an equal but non-interned one, is assoc'd into the extension map, which
    /// assoc creates from nil when needed.
    /// </summary>
    global::clojure.lang.Associative global::clojure.lang.Associative.assoc(object key, object value) {
            object identical;
            object isCombi;
            object isPenaltySingle;
            object isPenaltyCard;
            global::norsavel.big_two.state.BTPlayer result;
        identical = norsavel.big_two.state.BTPlayer.IdenticalVar.getRawRoot();
        isCombi = ((global::clojure.lang.IFn)(identical)).invoke(norsavel.big_two.state.BTPlayer.CombiKey,key);
        if (!(isCombi is bool ? (bool)isCombi : isCombi != null)) {
            isPenaltySingle = ((global::clojure.lang.IFn)(identical)).invoke(norsavel.big_two.state.BTPlayer.PenaltySingleKey,key);
            if (!(isPenaltySingle is bool ? (bool)isPenaltySingle : isPenaltySingle != null)) {
                isPenaltyCard = ((global::clojure.lang.IFn)(identical)).invoke(norsavel.big_two.state.BTPlayer.PenaltyCardKey,key);
                // The five-argument constructor is used so both cached hashes reset to 0 in the
                // new instance.
                result = (isPenaltyCard is bool ? (bool)isPenaltyCard : isPenaltyCard != null) ? new norsavel.big_two.state.BTPlayer(this.combi,this.PenaltySingle,value,this.__meta,this.__extmap) : new norsavel.big_two.state.BTPlayer(this.combi,this.PenaltySingle,this.PenaltyCard,this.__meta,((global::clojure.lang.IFn)(norsavel.big_two.state.BTPlayer.AssocVar.getRawRoot())).invoke(this.__extmap,key,value));
            } else {
                result = new norsavel.big_two.state.BTPlayer(this.combi,value,this.PenaltyCard,this.__meta,this.__extmap);
            }
        } else {
            result = new norsavel.big_two.state.BTPlayer(value,this.PenaltySingle,this.PenaltyCard,this.__meta,this.__extmap);
        }
        return result;
    }

    public object valAt(object key) {
        return ((global::clojure.lang.ILookup)(this)).valAt(key,null);
    }
    /// <summary>
    /// Same dispatch as Associative.assoc; both must stay in step so either interface yields the
    /// same record.
    /// </summary>
    global::clojure.lang.IPersistentMap global::clojure.lang.IPersistentMap.assoc(object key, object value) {
            object identical;
            object isCombi;
            object isPenaltySingle;
            object isPenaltyCard;
            global::norsavel.big_two.state.BTPlayer result;
        identical = norsavel.big_two.state.BTPlayer.IdenticalVar.getRawRoot();
        isCombi = ((global::clojure.lang.IFn)(identical)).invoke(norsavel.big_two.state.BTPlayer.CombiKey,key);
        if (!(isCombi is bool ? (bool)isCombi : isCombi != null)) {
            isPenaltySingle = ((global::clojure.lang.IFn)(identical)).invoke(norsavel.big_two.state.BTPlayer.PenaltySingleKey,key);
            if (!(isPenaltySingle is bool ? (bool)isPenaltySingle : isPenaltySingle != null)) {
                isPenaltyCard = ((global::clojure.lang.IFn)(identical)).invoke(norsavel.big_two.state.BTPlayer.PenaltyCardKey,key);
                result = (isPenaltyCard is bool ? (bool)isPenaltyCard : isPenaltyCard != null) ? new norsavel.big_two.state.BTPlayer(this.combi,this.PenaltySingle,value,this.__meta,this.__extmap) : new norsavel.big_two.state.BTPlayer(this.combi,this.PenaltySingle,this.PenaltyCard,this.__meta,((global::clojure.lang.IFn)(norsavel.big_two.state.BTPlayer.AssocVar.getRawRoot())).invoke(this.__extmap,key,value));
            } else {
                result = new norsavel.big_two.state.BTPlayer(this.combi,value,this.PenaltyCard,this.__meta,this.__extmap);
            }
        } else {
            result = new norsavel.big_two.state.BTPlayer(value,this.PenaltySingle,this.PenaltyCard,this.__meta,this.__extmap);
        }
        return result;
    }

    /// <summary>
    /// The hash caches are copied because metadata does not take part in hashing.
    /// </summary>
    public global::clojure.lang.IObj withMeta(global::clojure.lang.IPersistentMap meta) {
        return new global::norsavel.big_two.state.BTPlayer(this.combi,this.PenaltySingle,this.PenaltyCard,meta,this.__extmap,this.__hash,this.__hasheq);
    }

    global::System.Collections.IDictionaryEnumerator System.Collections.IDictionary.GetEnumerator() {
        return new global::clojure.lang.Runtime.ImmutableDictionaryEnumerator(this);
    }
    global::clojure.lang.IPersistentCollection global::clojure.lang.IPersistentCollection.cons(object entry) {
        return (global::clojure.lang.IPersistentCollection)((global::clojure.lang.IFn)(global::clojure.lang.RT.var("clojure.core", "imap-cons"))).invoke(this,entry);
    }

    public void Clear() {
        throw (new global::System.NotSupportedException());
    }

    /// <summary>
    /// Values is built with set, so duplicates collapse; with both flags true and nothing else, the
    /// set can hold fewer items than Count.
    /// </summary>
    public global::System.Collections.ICollection Values {
        get { return (global::System.Collections.ICollection)((global::clojure.lang.IFn)(norsavel.big_two.state.BTPlayer.SetVar.getRawRoot())).invoke(((global::clojure.lang.IFn)(norsavel.big_two.state.BTPlayer.ValsVar.getRawRoot())).invoke(this)); }
    }

    global::System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
        // Enumerates the three fields in fixed order and then the extension map's entries.
        return (global::System.Collections.IEnumerator)new global::clojure.lang.RecordEnumerable(((global::clojure.lang.ILookup)(this)), ((global::clojure.lang.IPersistentVector)(global::clojure.lang.RT.vector(new object[] {global::norsavel.big_two.state.BTPlayer.CombiKey,global::norsavel.big_two.state.BTPlayer.PenaltySingleKey,global::norsavel.big_two.state.BTPlayer.PenaltyCardKey}))), global::clojure.lang.RT.iter(this.__extmap)).GetEnumerator();
    }

    /// <summary>
    /// The record itself serves as the not-found sentinel, so a field holding nil still counts as
    /// present; the three field keys are always present.
    /// </summary>
    public bool containsKey(object key) {
        return !(global::clojure.lang.Util.identical(this,((global::clojure.lang.ILookup)(this)).valAt(key,this)));
    }

    public int Count {
        get { return ((global::clojure.lang.IPersistentMap)(this)).count(); }
    }

    public global::clojure.lang.IPersistentMap meta() {
        return (global::clojure.lang.IPersistentMap)this.__meta;
    }

    /// <summary>
    /// Requires the exact same class, compares combi, penalty-single? and penalty-card? in turn,
    /// stopping at the first falsy result, and then compares the extension maps; metadata is
    /// ignored.
    /// </summary>
    public bool equiv(object other) {
            bool same;
            object combiEqual;
            object penaltySingleEqual;
            object penaltyCardEqual;
            object result;
        same = global::clojure.lang.Util.identical(this,other);
        if (! same) {
            if (! global::clojure.lang.Util.identical(((global::clojure.lang.IFn)(norsavel.big_two.state.BTPlayer.ClassVar.getRawRoot())).invoke(this),((global::clojure.lang.IFn)(norsavel.big_two.state.BTPlayer.ClassVar.getRawRoot())).invoke(other))) {
                // A different class leaves result null, which booleanCast turns into false.
                result = null;
            } else {
                var that = (global::norsavel.big_two.state.BTPlayer)other;
                combiEqual = ((global::clojure.lang.IFn)(norsavel.big_two.state.BTPlayer.EqualsVar.getRawRoot())).invoke(this.combi,that.combi);
                if (!(combiEqual is bool ? (bool)combiEqual : combiEqual != null)) {
                    result = combiEqual;
                } else {
                    penaltySingleEqual = ((global::clojure.lang.IFn)(norsavel.big_two.state.BTPlayer.EqualsVar.getRawRoot())).invoke(this.PenaltySingle,that.PenaltySingle);
                    if (!(penaltySingleEqual is bool ? (bool)penaltySingleEqual : penaltySingleEqual != null)) {
                        result = penaltySingleEqual;
                    } else {
                        penaltyCardEqual = ((global::clojure.lang.IFn)(norsavel.big_two.state.BTPlayer.EqualsVar.getRawRoot())).invoke(this.PenaltyCard,that.PenaltyCard);
                        result = (penaltyCardEqual is bool ? (bool)penaltyCardEqual : penaltyCardEqual != null) ? ((global::clojure.lang.IFn)(norsavel.big_two.state.BTPlayer.EqualsVar.getRawRoot())).invoke(this.__extmap,that.__extmap) : penaltyCardEqual;
                    }
                }
            }
        } else {
            result = (same ? true : false);
        }
        return global::clojure.lang.RT.booleanCast(result);
    }

    public bool IsFixedSize {
        get { return true; }
    }
    int global::clojure.lang.IPersistentCollection.count() {
        // Three fixed fields plus the extras; checked makes an overflowing count throw rather than
        // wrap.
        return checked((int)(3 + global::clojure.lang.RT.count(this.__extmap)));
    }
    int global::clojure.lang.Counted.count() {
        return checked((int)(3 + global::clojure.lang.RT.count(this.__extmap)));
    }

    public void Add(object key, object value) {
        throw (new global::System.NotSupportedException());
    }

    /// <summary>
    /// A set of keys is returned, holding the three field keywords and any extension keys.
    /// </summary>
    public global::System.Collections.ICollection Keys {
        get { return (global::System.Collections.ICollection)((global::clojure.lang.IFn)(norsavel.big_two.state.BTPlayer.SetVar.getRawRoot())).invoke(((global::clojure.lang.IFn)(norsavel.big_two.state.BTPlayer.KeysVar.getRawRoot())).invoke(this)); }
    }
    int global::clojure.lang.IPersistentMap.count() {
        return checked((int)(3 + global::clojure.lang.RT.count(this.__extmap)));
    }

    public global::clojure.lang.ISeq seq() {
        // The three field entries come first and the extension map's entries follow, so the seq
        // always has at least three entries and is never null.
        return (global::clojure.lang.ISeq)((global::clojure.lang.IFn)(norsavel.big_two.state.BTPlayer.SeqVar.getRawRoot())).invoke(((global::clojure.lang.IFn)(norsavel.big_two.state.BTPlayer.ConcatVar.getRawRoot())).invoke(global::clojure.lang.RT.vector(new object[] {global::clojure.lang.MapEntry.create(global::norsavel.big_two.state.BTPlayer.CombiKey,this.combi),global::clojure.lang.MapEntry.create(global::norsavel.big_two.state.BTPlayer.PenaltySingleKey,this.PenaltySingle),global::clojure.lang.MapEntry.create(global::norsavel.big_two.state.BTPlayer.PenaltyCardKey,this.PenaltyCard)}),this.__extmap));
    }

    public override bool Equals(object other) {
        // Unlike equiv, mapEquals is not bound to this class, so comparing with another map that
        // has the same entries can succeed.
        return global::clojure.lang.APersistentMap.mapEquals(((global::clojure.lang.IPersistentMap)this), other);
    }

    public bool IsSynchronized {
        // Reported as synchronized because no member mutates the visible entries; only the hash
        // caches are written.
        get { return true; }
    }

    public int hasheq() {
            int cached;
            int computed;
            int result;
        cached = this.__hasheq;
        if (!(global::clojure.lang.Numbers.isZero(cached))) {
            result = cached;
        } else {
            // The map's hasheq is mixed with a fixed constant and then truncated to int; the
            // zero-means-unset rule applies to the mixed result.
            computed = ((int)(global::clojure.lang.Numbers.xor(1070290603L,((long)(global::clojure.lang.APersistentMap.mapHasheq(this))))));
            this.__hasheq = computed;
            result = computed;
        }
        return result;
    }

    public void CopyTo(global::System.Array array, int index) {
        throw (new global::System.InvalidOperationException());
    }

    /// <summary>
    /// Each field keyword sits in its own bucket of hasheq &amp; 3 (penalty-single? 0, combi 1,
    /// penalty-card? 3), so a key costs one hash and one reference check; a bucket-2 key or a
    /// non-matching key falls through to the extension map.
    /// </summary>
    public object valAt(object key, object notFound) {
        switch (global::clojure.lang.Util.hasheq(key) & 3) {
            case 0: 
                if (key == (object)(global::norsavel.big_two.state.BTPlayer.PenaltySingleKey)) {
                    return this.PenaltySingle;
                }
                break;
            case 1: 
                if (key == (object)(global::norsavel.big_two.state.BTPlayer.CombiKey)) {
                    return this.combi;
                }
                break;
            case 3: 
                if (key == (object)(global::norsavel.big_two.state.BTPlayer.PenaltyCardKey)) {
                    return this.PenaltyCard;
                }
                break;
        }
        // RT.get returns notFound when the extension map is null or lacks the key.
        return global::clojure.lang.RT.get(this.__extmap,key,notFound);
    }

    public global::clojure.lang.IMapEntry entryAt(object key) {
            object value;
        // The record itself is the sentinel, so a nil-valued field still yields an entry and only
        // truly absent keys give null.
        value = ((global::clojure.lang.ILookup)(this)).valAt(key,this);
        return (global::clojure.lang.IMapEntry)((global::clojure.lang.Util.identical(this,value)) ? null : global::clojure.lang.MapEntry.create(key,value));
    }

    public global::clojure.lang.IPersistentCollection empty() {
        // A record cannot exist without its fixed fields, so there is no empty instance to return.
        throw (new global::System.InvalidOperationException((string)(((global::clojure.lang.IFn)(norsavel.big_two.state.BTPlayer.StrVar.getRawRoot())).invoke("Can't create empty: ","norsavel.big_two.state.BTPlayer"))));
    }

    public global::clojure.lang.IPersistentMap assocEx(object key, object value) {
        object result;
        // Because field keys are always present, assocEx with any of them throws, and only new
        // extension keys are added.
        if (!(((global::clojure.lang.Associative)(this)).containsKey(key))) {
            if ((object) AssocCallsite == null) {
                norsavel.big_two.state.BTPlayer.AssocCallsite = new Magic.CallsiteInstanceMethod02("assoc");
            }
            // The callsite invokes the instance's assoc dynamically with key and value and returns
            // the new record.
            result = norsavel.big_two.state.BTPlayer.AssocCallsite.Invoke(this,key,value);
        } else {
            throw (new global::System.Exception("Key already present"));
        }
        return (global::clojure.lang.IPersistentMap)result;
    }

    public global::clojure.lang.ILookupThunk getLookupThunk(global::clojure.lang.Keyword key) {
            object cls;
        // The class is captured now so each thunk can later check that a target is still this same
        // type.
        cls = ((global::clojure.lang.IFn)(norsavel.big_two.state.BTPlayer.ClassVar.getRawRoot())).invoke(this);
        switch (global::clojure.lang.Util.hasheq(key) & 3) {
            case 0: 
                if ((object)key == (object)(global::norsavel.big_two.state.BTPlayer.PenaltySingleKey)) {
                    return new global::PenaltySingleLookupThunk(cls);
                }
                break;
            case 1: 
                if ((object)key == (object)(global::norsavel.big_two.state.BTPlayer.CombiKey)) {
                    return new global::CombiLookupThunk(cls);
                }
                break;
            case 3: 
                if ((object)key == (object)(global::norsavel.big_two.state.BTPlayer.PenaltyCardKey)) {
                    return new global::PenaltyCardLookupThunk(cls);
                }
                break;
        }
        // null tells the caller that no fast path exists for this keyword, so the lookup goes
        // through valAt instead.
        return null;
    }

    public void Remove(object key) {
        throw (new global::System.NotSupportedException());
    }
}
}

public sealed class PenaltySingleLookupThunk : global::clojure.lang.IObj, global::clojure.lang.ILookupThunk {
    readonly object gclass;
    readonly global::clojure.lang.IPersistentMap metadata;
    public PenaltySingleLookupThunk(object cls) {
        this.gclass = cls;
    }

    public PenaltySingleLookupThunk(global::clojure.lang.IPersistentMap meta, object cls) : 
            this(cls) {
        this.metadata = meta;
    }

    public object @get(object target) {
        // A target of another class gets the thunk itself back, which keyword call sites treat as
        // a miss and then rebuild the lookup.
        return ((global::clojure.lang.Util.identical(((global::clojure.lang.IFn)(global::norsavel.big_two.state.BTPlayer.ClassVar.getRawRoot())).invoke(target),this.gclass)) ? ((global::norsavel.big_two.state.BTPlayer)target).PenaltySingle : this);
    }

    public global::clojure.lang.IObj withMeta(global::clojure.lang.IPersistentMap meta) {
        // Returns a new thunk sharing the captured class; only the metadata differs.
        return new global::PenaltySingleLookupThunk(meta,this.gclass);
    }

    public global::clojure.lang.IPersistentMap meta() {
        return this.metadata;
    }
}

public sealed class CombiLookupThunk : global::clojure.lang.IObj, global::clojure.lang.ILookupThunk {
    readonly object gclass;
    readonly global::clojure.lang.IPersistentMap metadata;
    public CombiLookupThunk(object cls) {
        this.gclass = cls;
    }

    public CombiLookupThunk(global::clojure.lang.IPersistentMap meta, object cls) : 
            this(cls) {
        this.metadata = meta;
    }

    public object @get(object target) {
        // Same class check as the penalty-single? thunk, returning combi on a match and the thunk
        // itself otherwise.
        return ((global::clojure.lang.Util.identical(((global::clojure.lang.IFn)(global::norsavel.big_two.state.BTPlayer.ClassVar.getRawRoot())).invoke(target),this.gclass)) ? ((global::norsavel.big_two.state.BTPlayer)target).combi : this);
    }

    public global::clojure.lang.IObj withMeta(global::clojure.lang.IPersistentMap meta) {
        // Keeps the captured class so the copy accepts the same targets.
        return new global::CombiLookupThunk(meta,this.gclass);
    }

    public global::clojure.lang.IPersistentMap meta() {
        return this.metadata;
    }
}

public sealed class PenaltyCardLookupThunk : global::clojure.lang.IObj, global::clojure.lang.ILookupThunk {
    readonly object gclass;
    readonly global::clojure.lang.IPersistentMap metadata;
    public PenaltyCardLookupThunk(object cls) {
        this.gclass = cls;
    }

    public PenaltyCardLookupThunk(global::clojure.lang.IPersistentMap meta, object cls) : 
            this(cls) {
        this.metadata = meta;
    }

    public object @get(object target) {
        // Returns penalty-card? only when the target's class is identical to the captured one;
        // otherwise the thunk itself signals a miss.
        return ((global::clojure.lang.Util.identical(((global::clojure.lang.IFn)(global::norsavel.big_two.state.BTPlayer.ClassVar.getRawRoot())).invoke(target),this.gclass)) ? ((global::norsavel.big_two.state.BTPlayer)target).PenaltyCard : this);
    }

    public global::clojure.lang.IObj withMeta(global::clojure.lang.IPersistentMap meta) {
        // Keeps the captured class so the copy accepts the same targets.
        return new global::PenaltyCardLookupThunk(meta,this.gclass);
    }

    public global::clojure.lang.IPersistentMap meta() {
        return this.metadata;
    }
}
