/*
 * A tournament value that acts as an immutable Clojure map with two fixed fields, stage and
 * properties, plus any other keys kept in __extmap. It answers the game protocol by handing score,
 * end and winner questions to its current stage. Lookups, assoc and counting send the two field
 * keywords to the fields and every other key to __extmap, so each change returns a new Tournament
 * and leaves this one as it was. Hash codes are computed lazily and cached in __hash and __hasheq,
 * where zero means not yet computed. The static constructor has to fill the keyword and var fields
 * first, because valAt, assoc and the protocol methods compare against and call them.
 */
using System;
using System.Collections;
using clojure.lang;

namespace norsavel.meta_game.tournament {
    
    public partial class Tournament : Associative, IObj, IPersistentMap, ILookup, IDictionary, IPersistentCollection, IRecord, IHashEq, IKeywordLookup, Counted, norsavel.game_protocols.game.Game {
        
        /// <summary>
        /// Keywords are interned, so the same name always gives the same instance, which lets valAt
        /// and getLookupThunk compare keys by reference. Vars are resolved once here, but their
        /// roots are read at each call, so a later redefinition of a var is still seen.
        /// </summary>
        static Tournament() {
            PropertiesKey = Keyword.intern(null, "properties");
            StagesKey = Keyword.intern(null, "stages");
            StageKey = Keyword.intern(null, "stage");
            ElseKey = Keyword.intern(null, "else");
            TournamentEndedKey = Keyword.intern(null, "tournament-ended");
            ReasonKey = Keyword.intern(null, "reason");
            IdKey = Keyword.intern(null, "id");
            AdvanceVar = RT.var("norsavel.game-protocols.game", "-advance");
            TournamentCtorVar = RT.var("norsavel.meta-game.tournament", "->Tournament");
            IntoVar = RT.var("clojure.core", "into");
            SetVar = RT.var("clojure.core", "set");
            FirstVar = RT.var("clojure.core", "first");
            NextStageVar = RT.var("norsavel.meta-game.tournament", "next-stage");
            ContainsVar = RT.var("clojure.core", "contains?");
            NotEmptyVar = RT.var("clojure.core", "not-empty");
            StrVar = RT.var("clojure.core", "str");
            IntVar = RT.var("clojure.core", "int");
            ValsVar = RT.var("clojure.core", "vals");
            ClassVar = RT.var("clojure.core", "class");
            NotVar = RT.var("clojure.core", "not");
            ScoreVar = RT.var("norsavel.game-protocols.game", "-score");
            EndVar = RT.var("norsavel.game-protocols.game", "-end?");
            WinnerVar = RT.var("norsavel.game-protocols.game", "-winner");
            WithMetaVar = RT.var("clojure.core", "with-meta");
            ExInfoVar = RT.var("clojure.core", "ex-info");
            LastVar = RT.var("clojure.core", "last");
            ConcatVar = RT.var("clojure.core", "concat");
            AssocVar = RT.var("clojure.core", "assoc");
            SeqVar = RT.var("clojure.core", "seq");
            DissocVar = RT.var("clojure.core", "dissoc");
            IdenticalVar = RT.var("clojure.core", "identical?");
            CountVar = RT.var("clojure.core", "count");
            PlusVar = RT.var("clojure.core", "+");
            EqualVar = RT.var("clojure.core", "=");
            KeysVar = RT.var("clojure.core", "keys");
        }
        
        /// <summary>
        /// Passing 0 for either hash means that hash is computed on first use.
        /// </summary>
        public Tournament(object stage, object properties, object __meta, object __extmap, int __hash, int __hasheq) {
            this.stage = stage;
            this.properties = properties;
            this.__meta = __meta;
            this.__extmap = __extmap;
            this.__hash = __hash;
            this.__hasheq = __hasheq;
        }
        
        /// <summary>
        /// Hashes start at 0, so every instance built through this overload computes them again;
        /// assoc uses it because a changed field changes the hash.
        /// </summary>
        public Tournament(object stage, object properties, object __meta, object __extmap) : 
                this(stage, properties, __meta, __extmap, 0, 0) {
        }
        
        public Tournament(object stage, object properties) : 
                this(stage, properties, null, null, 0, 0) {
        }
        
        /// <summary>
        /// Splits a plain map: :stage and :properties become fields, and whatever is left becomes
        /// __extmap, or null when nothing is left. For {:stage s :properties p :id 7} the extmap is
        /// {:id 7} and the count is 3.
        /// </summary>
        public static Tournament create(IPersistentMap m) {
            Keyword key = Keyword.intern(null, "stage");
            object stage = ((ILookup)m).valAt(key, null);
            m = m.without(key);
            key = Keyword.intern(null, "properties");
            object properties = ((ILookup)m).valAt(key, null);
            m = m.without(key);
            return new Tournament(stage, properties, null, RT.seqOrElse(m));
        }
        
        public bool IsReadOnly {
            get { return true; }
        }
        
        /// <summary>
        /// Adding goes through clojure.core imap-cons, which is resolved on every call instead of
        /// being cached like the other vars.
        /// </summary>
        IPersistentMap IPersistentMap.cons(object m) {
            return (IPersistentMap)((IFn)RT.var("clojure.core", "imap-cons")).invoke(this, m);
        }
        
        public bool Contains(object key) {
            return ((Associative)this).containsKey(key);
        }
        
        /// <summary>
        /// Zero doubles as the not-yet-computed mark, so a map whose hash really is 0 is hashed
        /// again on every call.
        /// </summary>
        public override int GetHashCode() {
            int h__22686__auto__ = this.__hash;
            int span_10436 = h__22686__auto__;
            if (!Numbers.isZero(span_10436)) {
                return span_10436;
            } else {
                int add_10437 = APersistentMap.mapHash(this);
                this.__hash = add_10437;
                return add_10437;
            }
        }
        
        /// <summary>
        /// The score is whatever -score gives for the current stage.
        /// </summary>
        public object _score() {
            return ((IFn)ScoreVar.getRawRoot()).invoke(this.stage);
        }
        
        public object SyncRoot {
            get { return this; }
        }
        
        /// <summary>
        /// Keys are matched by identity against the interned keywords, so only the keyword :stage
        /// or :properties replaces a field. Any other key, including the string "stage", is added
        /// to __extmap. Metadata is kept and the cached hashes are dropped.
        /// </summary>
        Associative Associative.assoc(object k__22588__auto__, object G__61506) {
            object G__61505 = k__22588__auto__;
            IFn pred__61507 = (IFn)IdenticalVar.getRawRoot();
            object expr__61510 = G__61505;
            object isStage = pred__61507.invoke(StageKey, expr__61510);
            if (isStage is bool ? (bool)isStage : isStage != null) {
                return new Tournament(G__61506, this.properties, this.@__meta, this.@__extmap);
            }
            object isProperties = pred__61507.invoke(PropertiesKey, expr__61510);
            return (isProperties is bool ? (bool)isProperties : isProperties != null) ? new Tournament(this.stage, G__61506, this.@__meta, this.@__extmap) : new Tournament(this.stage, this.properties, this.@__meta, ((IFn)AssocVar.getRawRoot()).invoke(this.@__extmap, k__22588__auto__, G__61506));
        }
        
        public object valAt(object k) {
            return ((ILookup)this).valAt(k, null);
        }
        
        /// <summary>
        /// Same routing as Associative.assoc, reached through the IPersistentMap interface.
        /// </summary>
        IPersistentMap IPersistentMap.assoc(object k__22578__auto__, object G__61508) {
            object G__61505 = k__22578__auto__;
            IFn pred__61509 = (IFn)IdenticalVar.getRawRoot();
            object expr__61512 = G__61505;
            object isStage = pred__61509.invoke(StageKey, expr__61512);
            if (isStage is bool ? (bool)isStage : isStage != null) {
                return new Tournament(G__61508, this.properties, this.@__meta, this.@__extmap);
            }
            object isProperties = pred__61509.invoke(PropertiesKey, expr__61512);
            return (isProperties is bool ? (bool)isProperties : isProperties != null) ? new Tournament(this.stage, G__61508, this.@__meta, this.@__extmap) : new Tournament(this.stage, this.properties, this.@__meta, ((IFn)AssocVar.getRawRoot()).invoke(this.@__extmap, k__22578__auto__, G__61508));
        }
        
        /// <summary>
        /// Metadata takes no part in equality, so the cached hashes carry over unchanged.
        /// </summary>
        public IObj withMeta(IPersistentMap meta__22587__auto__) {
            return new Tournament(this.stage, this.properties, meta__22587__auto__, this.@__extmap, this.@__hash, this.@__hasheq);
        }
        
        IDictionaryEnumerator IDictionary.GetEnumerator() {
            return new clojure.lang.Runtime.ImmutableDictionaryEnumerator(this);
        }
        
        IPersistentCollection IPersistentCollection.cons(object o) {
            return (IPersistentCollection)((IFn)RT.var("clojure.core", "imap-cons")).invoke(this, o);
        }
        
        /// <summary>
        /// The map is immutable, so in-place IDictionary changes are refused; assoc or without give
        /// a new value instead.
        /// </summary>
        public void Clear() {
            throw new System.NotSupportedException();
        }
        
        /// <summary>
        /// Built as a set of the values, so equal values appear only once.
        /// </summary>
        public ICollection Values {
            get { return (ICollection)((IFn)SetVar.getRawRoot()).invoke(((IFn)ValsVar.getRawRoot()).invoke(this)); }
        }
        
        public object this[object k] {
            get { return ((ILookup)this).valAt(k); }
            set { throw new System.NotSupportedException(); }
        }
        
        /// <summary>
        /// The map itself is passed as the not-found value, so a key bound to null still counts as
        /// present.
        /// </summary>
        public bool containsKey(object k) {
            return !Util.identical(this, ((ILookup)this).valAt(k, this));
        }
        
        public int Count {
            get { return ((IPersistentCollection)this).count(); }
        }
        
        public IPersistentMap meta() {
            return (IPersistentMap)this.__meta;
        }
        
        /// <summary>
        /// A winner exists only once -end? is truthy for the whole tournament. It is then the first
        /// item of the stage's -winner result; otherwise the result is null.
        /// </summary>
        public object _winner() {
            object G__61481 = ((IFn)EndVar.getRawRoot()).invoke(this);
            return (G__61481 is bool ? (bool)G__61481 : G__61481 != null) ? ((IFn)FirstVar.getRawRoot()).invoke(((IFn)WinnerVar.getRawRoot()).invoke(this.stage)) : null;
        }
        
        /// <summary>
        /// Identity is the fast path. Otherwise both must be the same class and have equal stage,
        /// properties and __extmap, checked in that order and stopping at the first difference.
        /// Metadata is not compared.
        /// </summary>
        public bool equiv(object k__22591__auto__) {
            bool and__4120__auto__ = Util.identical(this, k__22591__auto__);
            if (and__4120__auto__) {
                return and__4120__auto__;
            } else {
                bool sameClass = Util.identical(((IFn)ClassVar.getRawRoot()).invoke(this), ((IFn)ClassVar.getRawRoot()).invoke(k__22591__auto__));
                if (sameClass) {
                    Tournament G__61482 = (Tournament)k__22591__auto__;
                    object sameStage = ((IFn)EqualVar.getRawRoot()).invoke(this.stage, G__61482.stage);
                    if (RT.booleanCast(sameStage)) {
                        object sameProperties = ((IFn)EqualVar.getRawRoot()).invoke(this.properties, G__61482.properties);
                        return RT.booleanCast(sameProperties) ? RT.booleanCast(((IFn)EqualVar.getRawRoot()).invoke(this.@__extmap, G__61482.@__extmap)) : false;
                    } else {
                        return false;
                    }
                } else {
                    return false;
                }
            }
        }
        
        public bool IsFixedSize {
            get { return true; }
        }
        
        /// <summary>
        /// The two fields always count, plus the entries of __extmap. A null extmap counts 0, so a
        /// Tournament holding only stage and properties has a count of 2.
        /// </summary>
        int IPersistentCollection.count() {
            return (2 + RT.count(this.@__extmap));
        }
        
        int Counted.count() {
            return (2 + RT.count(this.@__extmap));
        }
        
        public void Add(object key, object val) {
            throw new System.NotSupportedException();
        }
        
        public ICollection Keys {
            get { return (ICollection)((IFn)SetVar.getRawRoot()).invoke(((IFn)KeysVar.getRawRoot()).invoke(this)); }
        }
        
        int IPersistentMap.count() {
            return (2 + RT.count(this.@__extmap));
        }
        
        /// <summary>
        /// Equals uses map equality over the entries, unlike equiv, which also requires the same
        /// class.
        /// </summary>
        public override bool Equals(object obj) {
            return APersistentMap.mapEquals(this, obj);
        }
        
        public bool IsSynchronized {
            get { return true; }
        }
        
        /// <summary>
        /// Cached like GetHashCode: the map hash is mixed with a fixed constant, and zero again
        /// marks it as not computed.
        /// </summary>
        public int hasheq() {
            int h__22687__auto__ = this.__hasheq;
            int span_10437 = h__22687__auto__;
            if (!Numbers.isZero(span_10437)) {
                return span_10437;
            } else {
                int add_10438 = (int)Numbers.xor(437301495, APersistentMap.mapHasheq(this));
                this.__hasheq = add_10438;
                return add_10438;
            }
        }
        
        public void CopyTo(System.Array array, int arrayIndex) {
            throw new System.InvalidOperationException();
        }
        
        /// <summary>
        /// Reference comparison with the interned keywords picks a field. Any other key is looked
        /// up in __extmap with the caller's not-found value.
        /// </summary>
        public object valAt(object k__22583__auto__, object G__61511) {
            object G__61505 = k__22583__auto__;
            return (G__61505 == (object)PropertiesKey) ? this.properties : (G__61505 == (object)StageKey) ? this.stage : RT.get(this.@__extmap, k__22583__auto__, G__61511);
        }
        
        /// <summary>
        /// The map itself serves as the not-found marker, so null comes back only when the key is
        /// absent, not when its value is null.
        /// </summary>
        public IMapEntry entryAt(object k) {
            object v = ((ILookup)this).valAt(k, this);
            return (IMapEntry)(Util.identical(this, v) ? null : MapEntry.create(k, v));
        }
        
        /// <summary>
        /// The tournament ends only when the current stage is the last one listed under :stages of
        /// properties, compared by :id, and that stage itself reports -end?. With stages [{:id 1}
        /// {:id 2}], a stage with :id 1 gives false without asking the stage, while one with :id 2
        /// returns that stage's -end? result.
        /// </summary>
        public object _end_QMARK_() {
            object G__61483 = ((IFn)EqualVar.getRawRoot()).invoke(((IFn)IdKey).invoke(((IFn)LastVar.getRawRoot()).invoke(((IFn)StagesKey).invoke(this.properties))), ((IFn)IdKey).invoke(this.stage));
            return (G__61483 is bool ? (bool)G__61483 : G__61483 != null) ? ((IFn)EndVar.getRawRoot()).invoke(this.stage) : G__61483;
        }
        
        /// <summary>
        /// Stage and properties are fixed fields, so there is no empty Tournament and null is
        /// returned.
        /// </summary>
        public IPersistentCollection empty() {
            return (IPersistentCollection)null;
        }
        
        /// <summary>
        /// Throws on a key that is already present. Otherwise assoc is called through a call site
        /// that is created on first use and kept in the static hl for later calls.
        /// </summary>
        public IPersistentMap assocEx(object key, object val) {
            object ret;
            if ((((Associative)this).containsKey(key))) {
                throw new Exception("Key already present");
            } else {
                if ((Tournament.hl == null)) {
                    Tournament.hl = new Magic.CallsiteInstanceMethod02("assoc");
                }
                ret = Tournament.hl.Invoke(this, (object)key, (object)val);
            }
            return (IPersistentMap)ret;
        }
        
        /// <summary>
        /// Thunks exist only for :stage and :properties and are built with this class. For any
        /// other keyword null is returned, so the lookup falls back to valAt.
        /// </summary>
        public ILookupThunk getLookupThunk(Keyword k) {
            object gclass = ((IFn)ClassVar.getRawRoot()).invoke(this);
            object G__61484 = k;
            return (G__61484 == (object)PropertiesKey) ? new PropertiesLookupThunk(gclass) : (G__61484 == (object)StageKey) ? (ILookupThunk)new StageLookupThunk(gclass) : null;
        }
        
        public void Remove(object key) {
            throw new System.NotSupportedException();
        }
    }
}
