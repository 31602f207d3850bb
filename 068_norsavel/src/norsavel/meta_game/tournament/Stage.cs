/*
 * Defines an immutable tournament-stage record with four fixed fields (id, players, matches,
 * properties), plus extra keys kept in __extmap and metadata in __meta, exposed as a persistent
 * Clojure map and a read-only IDictionary. It plays the Game protocol by delegating to its
 * matches: a move goes only to the match whose :id equals the move's :match-id, the stage ends
 * when every match's meta-game has ended, and the winners come from applying match-winner to each
 * match. Every change builds a new Stage, and the per-instance hash caches start at zero. The four
 * lookup-thunk classes give fast keyword access to the fields. The small function classes supply
 * the closures _advance uses, a score reducer, the positional and map-based constructors, and the
 * steps that split players into indexed groups and turn each group into a match.
 */
namespace norsavel.meta_game.tournament {
    
    public partial class Stage : global::clojure.lang.Associative, global::clojure.lang.IObj, global::clojure.lang.IPersistentMap, global::clojure.lang.ILookup, global::System.Collections.IDictionary, global::clojure.lang.IPersistentCollection, global::clojure.lang.IRecord, global::clojure.lang.IHashEq, global::clojure.lang.IKeywordLookup, global::clojure.lang.Counted, norsavel.game_protocols.game.Game {
        
        /// <summary>
        /// Runs once per type. It interns the keywords and resolves the vars the instance methods
        /// use, so later calls only read static fields. Keyword.intern hands back the one shared
        /// instance for a given name, and that is why valAt and getLookupThunk can compare keys
        /// with == and identical?.
        /// </summary>
        static Stage() {
            PropertiesKey = global::clojure.lang.Keyword.intern(default(string), "properties");
            StartLineKey = global::clojure.lang.Keyword.intern(default(string), "start-line");
            SourceSpanKey = global::clojure.lang.Keyword.intern(default(string), "source-span");
            EndColumnKey = global::clojure.lang.Keyword.intern(default(string), "end-column");
            MatchesKey = global::clojure.lang.Keyword.intern(default(string), "matches");
            ColumnKey = global::clojure.lang.Keyword.intern(default(string), "column");
            LineKey = global::clojure.lang.Keyword.intern(default(string), "line");
            IdKey = global::clojure.lang.Keyword.intern(default(string), "id");
            EndLineKey = global::clojure.lang.Keyword.intern(default(string), "end-line");
            StartColumnKey = global::clojure.lang.Keyword.intern(default(string), "start-column");
            MetaGameKey = global::clojure.lang.Keyword.intern(default(string), "meta-game");
            PlayersKey = global::clojure.lang.Keyword.intern(default(string), "players");
            MatchIdKey = global::clojure.lang.Keyword.intern(default(string), "match-id");
            AdvanceVar = global::clojure.lang.RT.var("norsavel.game-protocols.game", "-advance");
            IntoVar = global::clojure.lang.RT.var("clojure.core", "into");
            SetVar = global::clojure.lang.RT.var("clojure.core", "set");
            FirstVar = global::clojure.lang.RT.var("clojure.core", "first");
            ContainsVar = global::clojure.lang.RT.var("clojure.core", "contains?");
            NotEmptyVar = global::clojure.lang.RT.var("clojure.core", "not-empty");
            StrVar = global::clojure.lang.RT.var("clojure.core", "str");
            IntVar = global::clojure.lang.RT.var("clojure.core", "int");
            ValsVar = global::clojure.lang.RT.var("clojure.core", "vals");
            ClassVar = global::clojure.lang.RT.var("clojure.core", "class");
            NotVar = global::clojure.lang.RT.var("clojure.core", "not");
            ScoreVar = global::clojure.lang.RT.var("norsavel.game-protocols.game", "-score");
            IsEndVar = global::clojure.lang.RT.var("norsavel.game-protocols.game", "-end?");
            UpdateVar = global::clojure.lang.RT.var("clojure.core", "update");
            ReduceVar = global::clojure.lang.RT.var("clojure.core", "reduce");
            WithMetaVar = global::clojure.lang.RT.var("clojure.core", "with-meta");
            ConcatVar = global::clojure.lang.RT.var("clojure.core", "concat");
            AssocVar = global::clojure.lang.RT.var("clojure.core", "assoc");
            SeqVar = global::clojure.lang.RT.var("clojure.core", "seq");
            DissocVar = global::clojure.lang.RT.var("clojure.core", "dissoc");
            MapVar = global::clojure.lang.RT.var("clojure.core", "map");
            IdenticalVar = global::clojure.lang.RT.var("clojure.core", "identical?");
            FilterVar = global::clojure.lang.RT.var("clojure.core", "filter");
            CountVar = global::clojure.lang.RT.var("clojure.core", "count");
            PlusVar = global::clojure.lang.RT.var("clojure.core", "+");
            EveryVar = global::clojure.lang.RT.var("clojure.core", "every?");
            EqualsVar = global::clojure.lang.RT.var("clojure.core", "=");
            KeysVar = global::clojure.lang.RT.var("clojure.core", "keys");
            MatchWinnerVar = global::clojure.lang.RT.var("norsavel.meta-game.tournament", "match-winner");
        }
        
        /// <summary>
        /// The four fixed fields are readonly. Each "change" therefore returns a new Stage rather
        /// than editing this one.
        /// </summary>
        public readonly object id;

        public readonly object players;

        public readonly object matches;

        public readonly object properties;

        /// <summary>
        /// Metadata map, or null. It takes no part in equiv, so two stages that differ only in
        /// metadata compare equal.
        /// </summary>
        public readonly object __meta;

        /// <summary>
        /// Holds every key beyond the four fixed fields, or null when there are none. RT.get,
        /// RT.count and clojure.core/assoc all treat null as an empty map, so no method needs a
        /// separate null check.
        /// </summary>
        public readonly object __extmap;

        /// <summary>
        /// Lazily cached GetHashCode value, where zero means not yet computed. A stage whose map
        /// hash really is zero is recomputed on every call.
        /// </summary>
        public int __hash;

        /// <summary>
        /// Lazily cached hasheq value, with the same zero-means-unset rule as __hash.
        /// </summary>
        public int __hasheq;

        internal static readonly global::clojure.lang.Keyword PropertiesKey;

        internal static readonly global::clojure.lang.Keyword StartLineKey;

        internal static readonly global::clojure.lang.Keyword SourceSpanKey;

        internal static readonly global::clojure.lang.Keyword EndColumnKey;

        internal static readonly global::clojure.lang.Keyword MatchesKey;

        internal static readonly global::clojure.lang.Keyword ColumnKey;

        internal static readonly global::clojure.lang.Keyword LineKey;

        internal static readonly global::clojure.lang.Keyword IdKey;

        internal static readonly global::clojure.lang.Keyword EndLineKey;

        internal static readonly global::clojure.lang.Keyword StartColumnKey;

        internal static readonly global::clojure.lang.Keyword MetaGameKey;

        internal static readonly global::clojure.lang.Keyword PlayersKey;

        internal static readonly global::clojure.lang.Keyword MatchIdKey;

        internal static readonly global::clojure.lang.Var AdvanceVar;

        internal static readonly global::clojure.lang.Var IntoVar;

        internal static readonly global::clojure.lang.Var SetVar;

        internal static readonly global::clojure.lang.Var FirstVar;

        internal static readonly global::clojure.lang.Var ContainsVar;

        internal static readonly global::clojure.lang.Var NotEmptyVar;

        internal static readonly global::clojure.lang.Var StrVar;

        internal static readonly global::clojure.lang.Var IntVar;

        internal static readonly global::clojure.lang.Var ValsVar;

        internal static readonly global::clojure.lang.Var ClassVar;

        internal static readonly global::clojure.lang.Var NotVar;

        internal static readonly global::clojure.lang.Var ScoreVar;

        internal static readonly global::clojure.lang.Var IsEndVar;

        internal static readonly global::clojure.lang.Var UpdateVar;

        internal static readonly global::clojure.lang.Var ReduceVar;

        internal static readonly global::clojure.lang.Var WithMetaVar;

        internal static readonly global::clojure.lang.Var ConcatVar;

        internal static readonly global::clojure.lang.Var AssocVar;

        internal static readonly global::clojure.lang.Var SeqVar;

        internal static readonly global::clojure.lang.Var DissocVar;

        internal static readonly global::clojure.lang.Var MapVar;

        internal static readonly global::clojure.lang.Var IdenticalVar;

        internal static readonly global::clojure.lang.Var FilterVar;

        internal static readonly global::clojure.lang.Var CountVar;

        internal static readonly global::clojure.lang.Var PlusVar;

        internal static readonly global::clojure.lang.Var EveryVar;

        internal static readonly global::clojure.lang.Var EqualsVar;

        internal static readonly global::clojure.lang.Var KeysVar;

        internal static readonly global::clojure.lang.Var MatchWinnerVar;

        /// <summary>
        /// ThreadStatic, so each thread starts with null and builds its own call site the first
        /// time _advance runs on that thread.
        /// </summary>
        [global::System.ThreadStatic()]
        internal static global::Magic.CallsiteInstanceMethod01 IndexOfSite;

        /// <summary>
        /// Per-thread call site for assocEx, created lazily in the same way as IndexOfSite.
        /// </summary>
        [global::System.ThreadStatic()]
        internal static global::Magic.CallsiteInstanceMethod02 AssocSite;

        /// <summary>
        /// Full constructor. Passing nonzero hash values reuses cached hashes; withMeta does this
        /// because metadata never changes the hash.
        /// </summary>
        public Stage(object id, object players, object matches, object properties, object __meta, object __extmap, int __hash, int __hasheq) {
            this.id = id;
            this.players = players;
            this.matches = matches;
            this.properties = properties;
            this.__meta = __meta;
            this.__extmap = __extmap;
            this.__hash = __hash;
            this.__hasheq = __hasheq;
        }
        
        /// <summary>
        /// Starts both hash caches at zero, so a stage built through assoc recomputes its hashes on
        /// demand.
        /// </summary>
        public Stage(object id, object players, object matches, object properties, object __meta, object __extmap) : 
                this(id, players, matches, properties, __meta, __extmap, 0, 0) {
        }
        
        /// <summary>
        /// Positional form with no metadata and no extra keys. _advance and StageConstructor use
        /// it.
        /// </summary>
        public Stage(object id, object players, object matches, object properties) : 
                this(id, players, matches, properties, null, null, 0, 0) {
        }
        
        /// <summary>
        /// Builds a stage from any persistent map. It takes each of the four field keys out of the
        /// map and leaves whatever remains as the extra-key map. A missing field key gives a null
        /// field. For example, {:id 1 :players [a b] :x 9} yields id 1, players [a b], matches null
        /// and properties null, with __extmap {:x 9}. When nothing is left over, RT.seqOrElse turns
        /// the empty remainder into null.
        /// </summary>
        public static norsavel.meta_game.tournament.Stage create(global::clojure.lang.IPersistentMap m) {
            global::clojure.lang.Keyword idKeyword = global::clojure.lang.Keyword.intern(null, "id");
            object idValue = ((global::clojure.lang.ILookup)(m)).valAt(idKeyword, null);
            // Removes the key once its value has been read, so the remainder handed to __extmap
            // never repeats a fixed field.
            m = m.without(idKeyword);
            global::clojure.lang.Keyword playersKeyword = global::clojure.lang.Keyword.intern(null, "players");
            object playersValue = ((global::clojure.lang.ILookup)(m)).valAt(playersKeyword, null);
            m = m.without(playersKeyword);
            global::clojure.lang.Keyword matchesKeyword = global::clojure.lang.Keyword.intern(null, "matches");
            object matchesValue = ((global::clojure.lang.ILookup)(m)).valAt(matchesKeyword, null);
            m = m.without(matchesKeyword);
            global::clojure.lang.Keyword propertiesKeyword = global::clojure.lang.Keyword.intern(null, "properties");
            object propertiesValue = ((global::clojure.lang.ILookup)(m)).valAt(propertiesKeyword, null);
            m = m.without(propertiesKeyword);
            return new norsavel.meta_game.tournament.Stage(idValue, playersValue, matchesValue, propertiesValue, null, global::clojure.lang.RT.seqOrElse(m), 0, 0);
        }
        
        /// <summary>
        /// Reports the dictionary as read-only. Add, Clear, Remove and the indexer setter all throw
        /// NotSupportedException.
        /// </summary>
        public virtual bool IsReadOnly {
            get {
                return true;
            }
        }
        
        /// <summary>
        /// Adding an entry goes through clojure.core/imap-cons, which works through the assoc
        /// methods below. The var is looked up by name on every call instead of being cached in a
        /// static field.
        /// </summary>
        global::clojure.lang.IPersistentMap global::clojure.lang.IPersistentMap.cons(object entry) {
            return ((global::clojure.lang.IPersistentMap)(((global::clojure.lang.IFn)(global::clojure.lang.RT.var("clojure.core", "imap-cons"))).invoke(this, entry)));
        }
        
        public virtual bool Contains(object o) {
            return ((global::clojure.lang.Associative)(this)).containsKey(o);
        }
        
        /// <summary>
        /// Computes the map hash once and stores it in __hash. A stage carries a different hash
        /// only after assoc builds a new instance, which starts from zero again.
        /// </summary>
        public override int GetHashCode() {
            int hash = this.__hash;
            if (global::clojure.lang.Numbers.isZero((long)hash)) {
                hash = global::clojure.lang.APersistentMap.mapHash((global::clojure.lang.IPersistentMap)(this));
                this.__hash = hash;
            }
            return hash;
        }
        
        public virtual object this[object key] {
            get {
                return ((global::clojure.lang.ILookup)(this)).valAt(key);
            }
            set {
                throw new global::System.NotSupportedException();
            }
        }
        
        public virtual object SyncRoot {
            get {
                return this;
            }
        }
        
        /// <summary>
        /// Compares the key by identity with each interned field keyword and rebuilds the stage
        /// with only that field replaced. Any other key goes into __extmap through
        /// clojure.core/assoc, and assoc on a null extmap produces a fresh one-entry map. The
        /// six-argument constructor resets both hash caches, so hashes from the old stage are never
        /// carried over. Only the Keyword instances themselves match a fixed field.
        /// </summary>
        global::clojure.lang.Associative global::clojure.lang.Associative.assoc(object key, object val) {
            global::clojure.lang.IFn identical = (global::clojure.lang.IFn)(IdenticalVar.getRawRoot());
            norsavel.meta_game.tournament.Stage result;
            if (global::clojure.lang.RT.booleanCast(identical.invoke(IdKey, key))) {
                result = new norsavel.meta_game.tournament.Stage(val, this.players, this.matches, this.properties, this.__meta, this.__extmap);
            }
            else if (global::clojure.lang.RT.booleanCast(identical.invoke(PlayersKey, key))) {
                result = new norsavel.meta_game.tournament.Stage(this.id, val, this.matches, this.properties, this.__meta, this.__extmap);
            }
            else if (global::clojure.lang.RT.booleanCast(identical.invoke(MatchesKey, key))) {
                result = new norsavel.meta_game.tournament.Stage(this.id, this.players, val, this.properties, this.__meta, this.__extmap);
            }
            else if (global::clojure.lang.RT.booleanCast(identical.invoke(PropertiesKey, key))) {
                result = new norsavel.meta_game.tournament.Stage(this.id, this.players, this.matches, val, this.__meta, this.__extmap);
            }
            else {
                result = new norsavel.meta_game.tournament.Stage(this.id, this.players, this.matches, this.properties, this.__meta, ((global::clojure.lang.IFn)(AssocVar.getRawRoot())).invoke(this.__extmap, key, val));
            }
            return result;
        }
        
        public virtual object valAt(object key) {
            return ((global::clojure.lang.ILookup)(this)).valAt(key, null);
        }
        
        /// <summary>
        /// Same branching as Associative.assoc, exposed through IPersistentMap. Keep both in step
        /// when a field is added.
        /// </summary>
        global::clojure.lang.IPersistentMap global::clojure.lang.IPersistentMap.assoc(object key, object val) {
            global::clojure.lang.IFn identical = (global::clojure.lang.IFn)(IdenticalVar.getRawRoot());
            norsavel.meta_game.tournament.Stage result;
            if (global::clojure.lang.RT.booleanCast(identical.invoke(IdKey, key))) {
                result = new norsavel.meta_game.tournament.Stage(val, this.players, this.matches, this.properties, this.__meta, this.__extmap);
            }
            else if (global::clojure.lang.RT.booleanCast(identical.invoke(PlayersKey, key))) {
                result = new norsavel.meta_game.tournament.Stage(this.id, val, this.matches, this.properties, this.__meta, this.__extmap);
            }
            else if (global::clojure.lang.RT.booleanCast(identical.invoke(MatchesKey, key))) {
                result = new norsavel.meta_game.tournament.Stage(this.id, this.players, val, this.properties, this.__meta, this.__extmap);
            }
            else if (global::clojure.lang.RT.booleanCast(identical.invoke(PropertiesKey, key))) {
                result = new norsavel.meta_game.tournament.Stage(this.id, this.players, this.matches, val, this.__meta, this.__extmap);
            }
            else {
                result = new norsavel.meta_game.tournament.Stage(this.id, this.players, this.matches, this.properties, this.__meta, ((global::clojure.lang.IFn)(AssocVar.getRawRoot())).invoke(this.__extmap, key, val));
            }
            return result;
        }
        
        /// <summary>
        /// Keeps both cached hashes because metadata affects neither GetHashCode nor hasheq.
        /// </summary>
        public virtual global::clojure.lang.IObj withMeta(global::clojure.lang.IPersistentMap meta) {
            return new norsavel.meta_game.tournament.Stage(this.id, this.players, this.matches, this.properties, meta, this.__extmap, this.__hash, this.__hasheq);
        }
        
        System.Collections.IDictionaryEnumerator System.Collections.IDictionary.GetEnumerator() {
            return new global::clojure.lang.Runtime.ImmutableDictionaryEnumerator(((System.Collections.IDictionary)(this)));
        }
        
        global::clojure.lang.IPersistentCollection global::clojure.lang.IPersistentCollection.cons(object entry) {
            return ((global::clojure.lang.IPersistentCollection)(((global::clojure.lang.IFn)(global::clojure.lang.RT.var("clojure.core", "imap-cons"))).invoke(this, entry)));
        }
        
        public virtual void Clear() {
            throw new global::System.NotSupportedException();
        }
        
        /// <summary>
        /// Passes the values through clojure.core/set, so equal values collapse. For example, when
        /// id and properties are both null, Values holds fewer items than Count reports.
        /// </summary>
        public virtual System.Collections.ICollection Values {
            get {
                return ((System.Collections.ICollection)(((global::clojure.lang.IFn)(SetVar.getRawRoot())).invoke(((global::clojure.lang.IFn)(ValsVar.getRawRoot())).invoke(this))));
            }
        }
        
        /// <summary>
        /// Passes the stage itself as the not-found sentinel, since no stored value can be this
        /// instance. The four field keys therefore always count as present, even when the field
        /// holds null.
        /// </summary>
        public virtual bool containsKey(object o) {
            return !(global::clojure.lang.Util.identical(this, ((global::clojure.lang.ILookup)(this)).valAt(o, this)));
        }
        
        public virtual int Count {
            get {
                return ((global::clojure.lang.IPersistentMap)(this)).count();
            }
        }

        public virtual global::clojure.lang.IPersistentMap meta() {
            return ((global::clojure.lang.IPersistentMap)(this.__meta));
        }

        /// <summary>
        /// Returns a lazy sequence with one match-winner result per match, in match order. Nothing
        /// is computed until the sequence is consumed.
        /// </summary>
        public virtual object _winner() {
            return ((global::clojure.lang.IFn)(MapVar.getRawRoot())).invoke(MatchWinnerVar.getRawRoot(), this.matches);
        }

        /// <summary>
        /// Returns true at once for the same instance and false when the other object's class
        /// differs. It also returns false for a plain map holding the same entries. Otherwise it
        /// compares id, players, matches, properties and then __extmap with clojure.core/=,
        /// stopping at the first field that differs.
        /// </summary>
        public virtual bool equiv(object other) {
            object result;
            if (global::clojure.lang.Util.identical(this, other)) {
                result = global::Magic.Constants.True;
            }
            else if (!global::clojure.lang.Util.identical(((global::clojure.lang.IFn)(ClassVar.getRawRoot())).invoke(this), ((global::clojure.lang.IFn)(ClassVar.getRawRoot())).invoke(other))) {
                result = null;
            }
            else {
                norsavel.meta_game.tournament.Stage that = ((norsavel.meta_game.tournament.Stage)(other));
                global::clojure.lang.IFn equals = (global::clojure.lang.IFn)(EqualsVar.getRawRoot());
                result = equals.invoke(this.id, that.id);
                if (global::clojure.lang.RT.booleanCast(result)) {
                    result = equals.invoke(this.players, that.players);
                    if (global::clojure.lang.RT.booleanCast(result)) {
                        result = equals.invoke(this.matches, that.matches);
                        if (global::clojure.lang.RT.booleanCast(result)) {
                            result = equals.invoke(this.properties, that.properties);
                            if (global::clojure.lang.RT.booleanCast(result)) {
                                result = equals.invoke(this.__extmap, that.__extmap);
                            }
                        }
                    }
                }
            }
            return global::clojure.lang.RT.booleanCast(result);
        }
        
        /// <summary>
        /// Routes a move to one match. It reads :match-id from the move and finds the first match
        /// whose :id equals it. It then replaces that match's :meta-game with the result of
        /// -advance on the old meta-game and the move, and puts the updated match back at its old
        /// index. The move's :match-id must name an existing match. The returned stage is built
        /// from the four fields alone, so this stage's metadata and extra keys are not carried into
        /// it.
        /// </summary>
        public virtual object _advance(object move) {
            object matchId = ((global::clojure.lang.IFn)(MatchIdKey)).invoke(move);
            global::IdMatchPredicate predicate = new global::IdMatchPredicate();
            predicate.expectedId = matchId;
            object match = ((global::clojure.lang.IFn)(FirstVar.getRawRoot())).invoke(((global::clojure.lang.IFn)(FilterVar.getRawRoot())).invoke(predicate, this.matches));
            global::AdvanceMoveFunction advanceMove = new global::AdvanceMoveFunction();
            advanceMove.move = move;
            object advancedMatch = ((global::clojure.lang.IFn)(UpdateVar.getRawRoot())).invoke(match, MetaGameKey, advanceMove);
            // Lazy per-thread setup. The ThreadStatic field is null on any thread that has not yet
            // called this method.
            if (IndexOfSite == null) {
                IndexOfSite = new global::Magic.CallsiteInstanceMethod01("IndexOf");
            }
            // Finds the position through the collection's own IndexOf method. This relies on
            // matches being a collection that offers IndexOf, such as a persistent vector, and the
            // found position becomes the assoc index.
            object index = IndexOfSite.Invoke(this.matches, match);
            return new norsavel.meta_game.tournament.Stage(this.id, this.players, ((global::clojure.lang.IFn)(AssocVar.getRawRoot())).invoke(this.matches, index, advancedMatch), this.properties);
        }
        
        public virtual bool IsFixedSize {
            get {
                return true;
            }
        }
        
        /// <summary>
        /// The four fixed fields always count, whatever they hold, and any extra keys are added on
        /// top. With extra keys {:x 1 :y 2}, for example, the count is 6.
        /// </summary>
        int global::clojure.lang.IPersistentCollection.count() {
            return (4 + global::clojure.lang.RT.count(this.__extmap));
        }
        
        int global::clojure.lang.Counted.count() {
            return (4 + global::clojure.lang.RT.count(this.__extmap));
        }
        
        public virtual void Add(object key, object val) {
            throw new global::System.NotSupportedException();
        }
        
        public virtual System.Collections.ICollection Keys {
            get {
                return ((System.Collections.ICollection)(((global::clojure.lang.IFn)(SetVar.getRawRoot())).invoke(((global::clojure.lang.IFn)(KeysVar.getRawRoot())).invoke(this))));
            }
        }
        
        int global::clojure.lang.IPersistentMap.count() {
            return (4 + global::clojure.lang.RT.count(this.__extmap));
        }
        
        /// <summary>
        /// Uses map equality rather than equiv. Unlike equiv, this can return true for a plain map
        /// with the same entries, and it also ignores metadata.
        /// </summary>
        public override bool Equals(object o) {
            return global::clojure.lang.APersistentMap.mapEquals(((global::clojure.lang.IPersistentMap)(this)), o);
        }
        
        public virtual bool IsSynchronized {
            get {
                return true;
            }
        }
        
        /// <summary>
        /// Computes the map hasheq once, XORs it with a fixed constant, and caches the result in
        /// __hasheq.
        /// </summary>
        public virtual int hasheq() {
            int hash = this.__hasheq;
            if (global::clojure.lang.Numbers.isZero((long)hash)) {
                hash = (int)(global::clojure.lang.Numbers.xor(-3989786L, (long)(global::clojure.lang.APersistentMap.mapHasheq((global::clojure.lang.IPersistentMap)(this)))));
                this.__hasheq = hash;
            }
            return hash;
        }
        
        public virtual void CopyTo(System.Array array, int index) {
            throw new global::System.InvalidOperationException();
        }
        
        /// <summary>
        /// Splits keys into four buckets using bits 4 and 5 of their hasheq. Each bucket then needs
        /// a single reference check against the fixed-field keyword that lands there: matches in 0,
        /// id in 1, properties in 2 and players in 3. A key that falls in a bucket but is not that
        /// exact keyword falls through to __extmap and finally to notFound.
        /// </summary>
        public virtual object valAt(object k, object notFound) {
            object result;
            // The cast to uint and the mask keep the value in the range 0 to 3 even when the hash
            // is negative.
            switch (((int)((((uint)((global::clojure.lang.Util.hasheq(k) >> 4))) & 3))))
            {
                case 0:
                {
                    // A reference comparison, which holds because keywords are interned. A
                    // non-keyword key that happens to land in this bucket fails the check and is
                    // looked up in __extmap.
                    if (k == norsavel.meta_game.tournament.Stage.MatchesKey)
                    {
                        result = this.matches;
                    }
                    else
                    {
                        result = global::clojure.lang.RT.get(this.__extmap, k, notFound);
                    }
                    break;
                }

                case 1:
                {
                    if (k == norsavel.meta_game.tournament.Stage.IdKey)
                    {
                        result = this.id;
                    }
                    else
                    {
                        result = global::clojure.lang.RT.get(this.__extmap, k, notFound);
                    }
                    break;
                }

                case 2:
                {
                    if (k == norsavel.meta_game.tournament.Stage.PropertiesKey)
                    {
                        result = this.properties;
                    }
                    else
                    {
                        result = global::clojure.lang.RT.get(this.__extmap, k, notFound);
                    }
                    break;
                }

                case 3:
                {
                    if (k == norsavel.meta_game.tournament.Stage.PlayersKey)
                    {
                        result = this.players;
                    }
                    else
                    {
                        result = global::clojure.lang.RT.get(this.__extmap, k, notFound);
                    }
                    break;
                }

                default:
                {
                    result = global::clojure.lang.RT.get(this.__extmap, k, notFound);
                    break;
                }

            }
            return result;
        }
        
        /// <summary>
        /// Uses the stage itself as the sentinel, as containsKey does. It returns null only for
        /// keys that are truly absent, and returns an entry with a null value for a fixed field
        /// that holds null.
        /// </summary>
        public virtual global::clojure.lang.IMapEntry entryAt(object key) {
            object value = ((global::clojure.lang.ILookup)(this)).valAt(key, this);
            return ((global::clojure.lang.IMapEntry)(((global::clojure.lang.Util.identical(this, value)) ? null : global::clojure.lang.MapEntry.create(key, value))));
        }
        
        /// <summary>
        /// Maps each match to its :meta-game and asks -end? of every one. With no matches at all,
        /// every? returns true, so an empty stage counts as ended. The result is turned into a
        /// boxed true or false.
        /// </summary>
        public virtual object _end_QMARK_() {
            object allEnded = ((global::clojure.lang.IFn)(EveryVar.getRawRoot())).invoke(IsEndVar.getRawRoot(), ((global::clojure.lang.IFn)(MapVar.getRawRoot())).invoke(norsavel.meta_game.tournament.Stage.MetaGameKey, this.matches));
            return (global::clojure.lang.RT.booleanCast(allEnded) ? (object)(global::Magic.Constants.True) : (object)(global::Magic.Constants.False));
        }
        
        /// <summary>
        /// A stage cannot exist without its fixed fields, so asking for an empty one always throws
        /// and names the type in the message.
        /// </summary>
        public virtual global::clojure.lang.IPersistentCollection empty() {
            throw new global::System.InvalidOperationException(((string)(((global::clojure.lang.IFn)(StrVar.getRawRoot())).invoke("Can\'t create empty: ", "norsavel.meta_game.tournament.Stage"))));
        }
        
        /// <summary>
        /// Throws when the key is already present. The four fixed keys always count as present, so
        /// assocEx with any of them always throws. For any other key it calls assoc through a
        /// per-thread call site.
        /// </summary>
        public virtual global::clojure.lang.IPersistentMap assocEx(object key, object val) {
            if (((global::clojure.lang.Associative)(this)).containsKey(key)) {
                throw new global::System.Exception("Key already present");
            }
            if (AssocSite == null) {
                AssocSite = new global::Magic.CallsiteInstanceMethod02("assoc");
            }
            return ((global::clojure.lang.IPersistentMap)(AssocSite.Invoke(this, key, val)));
        }
        
        /// <summary>
        /// Uses the same four-bucket split as valAt. It hands out a field-reading thunk for the
        /// four fixed keywords and null for every other keyword, in which case no fast path is
        /// offered. It captures the class of this stage so the thunk can later check that it is
        /// reading from the same type.
        /// </summary>
        public virtual global::clojure.lang.ILookupThunk getLookupThunk(global::clojure.lang.Keyword k) {
            object gclass = ((global::clojure.lang.IFn)(ClassVar.getRawRoot())).invoke(this);
            object key = k;
            global::clojure.lang.ILookupThunk result;
            switch (((int)((((uint)((global::clojure.lang.Util.hasheq(key) >> 4))) & 3))))
            {
                case 0:
                {
                    if (key == norsavel.meta_game.tournament.Stage.MatchesKey)
                    {
                        result = new global::MatchesLookupThunk(gclass);
                    }
                    else
                    {
                        result = null;
                    }
                    break;
                }

                case 1:
                {
                    if (key == norsavel.meta_game.tournament.Stage.IdKey)
                    {
                        result = new global::StageIdLookupThunk(gclass);
                    }
                    else
                    {
                        result = null;
                    }
                    break;
                }

                case 2:
                {
                    if (key == norsavel.meta_game.tournament.Stage.PropertiesKey)
                    {
                        result = new global::StagePropertiesLookupThunk(gclass);
                    }
                    else
                    {
                        result = null;
                    }
                    break;
                }

                case 3:
                {
                    if (key == norsavel.meta_game.tournament.Stage.PlayersKey)
                    {
                        result = new global::StagePlayersLookupThunk(gclass);
                    }
                    else
                    {
                        result = null;
                    }
                    break;
                }

                default:
                {
                    result = null;
                    break;
                }

            }
            return result;
        }
        
        public virtual void Remove(object key) {
            throw new global::System.NotSupportedException();
        }

    }
}

/// <summary>
/// Keyword-lookup thunk for :matches, tied to the class captured when it was created.
/// </summary>
public sealed class MatchesLookupThunk : global::clojure.lang.IObj, global::clojure.lang.ILookupThunk {
    
    private readonly object gclass;

    private readonly global::clojure.lang.IPersistentMap __meta;

    public MatchesLookupThunk(object gclass) {
        this.gclass = gclass;
    }
    
    public MatchesLookupThunk(global::clojure.lang.IPersistentMap meta, object gclass) : 
            this(gclass) {
        this.__meta = meta;
    }
    
    /// <summary>
    /// Reads the field only when the target's class is identical to the captured one. For any other
    /// target it returns the thunk itself, which tells the caller the thunk does not fit that
    /// target and the lookup must be resolved another way.
    /// </summary>
    public object get(object target) {
        return ((global::clojure.lang.Util.identical(((global::clojure.lang.IFn)(norsavel.meta_game.tournament.Stage.ClassVar.getRawRoot())).invoke(target), this.gclass)) ? ((object)(((norsavel.meta_game.tournament.Stage)(target)).matches)) : ((object)(this)));
    }
    
    public global::clojure.lang.IObj withMeta(global::clojure.lang.IPersistentMap meta) {
        return new MatchesLookupThunk(meta, this.gclass);
    }
    
    public global::clojure.lang.IPersistentMap meta() {
        return this.__meta;
    }
}

/// <summary>
/// Keyword-lookup thunk for :id. It works like MatchesLookupThunk but reads the id field.
/// </summary>
public sealed class StageIdLookupThunk : global::clojure.lang.IObj, global::clojure.lang.ILookupThunk {
    
    private readonly object gclass;

    private readonly global::clojure.lang.IPersistentMap __meta;

    public StageIdLookupThunk(object gclass) {
        this.gclass = gclass;
    }
    
    public StageIdLookupThunk(global::clojure.lang.IPersistentMap meta, object gclass) : 
            this(gclass) {
        this.__meta = meta;
    }
    
    /// <summary>
    /// Returns the id for a target of the captured class, and otherwise returns itself as the "does
    /// not fit" signal.
    /// </summary>
    public object get(object target) {
        return ((global::clojure.lang.Util.identical(((global::clojure.lang.IFn)(norsavel.meta_game.tournament.Stage.ClassVar.getRawRoot())).invoke(target), this.gclass)) ? ((object)(((norsavel.meta_game.tournament.Stage)(target)).id)) : ((object)(this)));
    }
    
    public global::clojure.lang.IObj withMeta(global::clojure.lang.IPersistentMap meta) {
        return new StageIdLookupThunk(meta, this.gclass);
    }
    
    public global::clojure.lang.IPersistentMap meta() {
        return this.__meta;
    }
}

/// <summary>
/// Keyword-lookup thunk for :properties, checked against the captured class.
/// </summary>
public sealed class StagePropertiesLookupThunk : global::clojure.lang.IObj, global::clojure.lang.ILookupThunk {
    
    private readonly object gclass;

    private readonly global::clojure.lang.IPersistentMap __meta;

    public StagePropertiesLookupThunk(object gclass) {
        this.gclass = gclass;
    }
    
    public StagePropertiesLookupThunk(global::clojure.lang.IPersistentMap meta, object gclass) : 
            this(gclass) {
        this.__meta = meta;
    }
    
    /// <summary>
    /// Returns the properties for a target of the captured class, and otherwise returns itself.
    /// </summary>
    public object get(object target) {
        return ((global::clojure.lang.Util.identical(((global::clojure.lang.IFn)(norsavel.meta_game.tournament.Stage.ClassVar.getRawRoot())).invoke(target), this.gclass)) ? ((object)(((norsavel.meta_game.tournament.Stage)(target)).properties)) : ((object)(this)));
    }
    
    public global::clojure.lang.IObj withMeta(global::clojure.lang.IPersistentMap meta) {
        return new StagePropertiesLookupThunk(meta, this.gclass);
    }
    
    public global::clojure.lang.IPersistentMap meta() {
        return this.__meta;
    }
}

/// <summary>
/// Keyword-lookup thunk for :players, checked against the captured class.
/// </summary>
public sealed class StagePlayersLookupThunk : global::clojure.lang.IObj, global::clojure.lang.ILookupThunk {
    
    private readonly object gclass;

    private readonly global::clojure.lang.IPersistentMap __meta;

    public StagePlayersLookupThunk(object gclass) {
        this.gclass = gclass;
    }
    
    public StagePlayersLookupThunk(global::clojure.lang.IPersistentMap meta, object gclass) : 
            this(gclass) {
        this.__meta = meta;
    }
    
    /// <summary>
    /// Returns the players for a target of the captured class, and otherwise returns itself.
    /// </summary>
    public object get(object target) {
        return ((global::clojure.lang.Util.identical(((global::clojure.lang.IFn)(norsavel.meta_game.tournament.Stage.ClassVar.getRawRoot())).invoke(target), this.gclass)) ? ((object)(((norsavel.meta_game.tournament.Stage)(target)).players)) : ((object)(this)));
    }
    
    public global::clojure.lang.IObj withMeta(global::clojure.lang.IPersistentMap meta) {
        return new StagePlayersLookupThunk(meta, this.gclass);
    }
    
    public global::clojure.lang.IPersistentMap meta() {
        return this.__meta;
    }
}

/// <summary>
/// One-argument predicate used by _advance with filter. It is true for a match whose :id equals
/// expectedId under clojure.core/=, so the numbers 1 and 1N match each other.
/// </summary>
public class IdMatchPredicate : global::clojure.lang.AFunction {
    
    internal static readonly global::clojure.lang.Keyword IdKey;

    internal static readonly global::clojure.lang.Var EqualsVar;

    /// <summary>
    /// Set by the caller after construction and before the predicate is used. Left null, it matches
    /// only matches whose :id is missing or null.
    /// </summary>
    internal object expectedId;

    static IdMatchPredicate() {
        IdKey = global::clojure.lang.Keyword.intern(default(string), "id");
        EqualsVar = global::clojure.lang.RT.var("clojure.core", "=");
    }

    public IdMatchPredicate() {
    }
    
    public override object invoke(object match) {
        return ((global::clojure.lang.IFn)(EqualsVar.getRawRoot())).invoke(this.expectedId, ((global::clojure.lang.IFn)(IdKey)).invoke(match));
    }
    
    public override bool HasArity(int arity) {
        if ((arity == 1)) {
            return true;
        }
        return false;
    }
}

/// <summary>
/// One-argument closure that update applies to a match's :meta-game. It calls -advance with that
/// game and the captured move.
/// </summary>
public class AdvanceMoveFunction : global::clojure.lang.AFunction {
    
    internal static readonly global::clojure.lang.Var AdvanceVar;

    /// <summary>
    /// The move to apply. _advance sets it before handing the closure to update.
    /// </summary>
    internal object move;

    static AdvanceMoveFunction() {
        AdvanceVar = global::clojure.lang.RT.var("norsavel.game-protocols.game", "-advance");
    }

    public AdvanceMoveFunction() {
    }
    
    public override object invoke(object game) {
        return ((global::clojure.lang.IFn)(AdvanceVar.getRawRoot())).invoke(game, this.move);
    }
    
    public override bool HasArity(int arity) {
        if ((arity == 1)) {
            return true;
        }
        return false;
    }
}

/// <summary>
/// Reducing function that builds a map from match id to the score of that match's meta-game. For
/// example, with acc {} and the match {:id 0 :meta-game g}, it returns {0 (-score g)}. If two
/// matches share an id, the later one overwrites the earlier.
/// </summary>
public class ScoreAccumulator : global::clojure.lang.AFunction {
    
    internal static readonly global::clojure.lang.Keyword IdKey;

    internal static readonly global::clojure.lang.Keyword MetaGameKey;

    internal static readonly global::clojure.lang.Var ScoreVar;

    internal static readonly global::clojure.lang.Var AssocVar;

    static ScoreAccumulator() {
        IdKey = global::clojure.lang.Keyword.intern(default(string), "id");
        MetaGameKey = global::clojure.lang.Keyword.intern(default(string), "meta-game");
        ScoreVar = global::clojure.lang.RT.var("norsavel.game-protocols.game", "-score");
        AssocVar = global::clojure.lang.RT.var("clojure.core", "assoc");
    }

    public ScoreAccumulator() {
    }
    
    public override object invoke(object acc, object match) {
        return ((global::clojure.lang.IFn)(AssocVar.getRawRoot())).invoke(acc, ((global::clojure.lang.IFn)(IdKey)).invoke(match), ((global::clojure.lang.IFn)(ScoreVar.getRawRoot())).invoke(((global::clojure.lang.IFn)(MetaGameKey)).invoke(match)));
    }
    
    public override bool HasArity(int arity) {
        if ((arity == 2)) {
            return true;
        }
        return false;
    }
}

/// <summary>
/// Positional constructor function for four arguments. It builds a stage with no metadata and no
/// extra keys.
/// </summary>
public class StageConstructor : global::clojure.lang.AFunction, global::Magic.Function<norsavel.meta_game.tournament.Stage, object, object, object, object> {

    public StageConstructor() {
    }
    
    public norsavel.meta_game.tournament.Stage invokeTyped(object id, object players, object matches, object properties) {
        return new norsavel.meta_game.tournament.Stage(id, players, matches, properties);
    }
    
    public override object invoke(object id, object players, object matches, object properties) {
        return this.invokeTyped(id, players, matches, properties);
    }
    
    public override bool HasArity(int arity) {
        if ((arity == 4)) {
            return true;
        }
        return false;
    }
}

/// <summary>
/// Builds a stage from a map or from any collection of key-value pairs.
/// </summary>
public class StageFromMapFunction : global::clojure.lang.AFunction, global::Magic.Function<norsavel.meta_game.tournament.Stage, object> {
    
    internal static readonly global::clojure.lang.Var IntoVar;

    internal static readonly global::clojure.lang.Var InstanceVar;

    static StageFromMapFunction() {
        IntoVar = global::clojure.lang.RT.var("clojure.core", "into");
        InstanceVar = global::clojure.lang.RT.var("clojure.core", "instance?");
    }

    public StageFromMapFunction() {
    }
    
    public norsavel.meta_game.tournament.Stage invokeTyped(object m) {
        // Map-like values pass through unchanged. Anything else is poured into an empty array map
        // with into, so a sequence such as ([:id 1] [:players ps]) becomes {:id 1 :players ps}
        // before create splits off the fixed fields.
        object map = ((m is global::clojure.lang.MapEquivalence) ? m : ((global::clojure.lang.IFn)(IntoVar.getRawRoot())).invoke(global::clojure.lang.PersistentArrayMap.EMPTY, m));
        return norsavel.meta_game.tournament.Stage.create(((global::clojure.lang.IPersistentMap)(map)));
    }
    
    public override object invoke(object m) {
        return this.invokeTyped(m);
    }
    
    public override bool HasArity(int arity) {
        if ((arity == 1)) {
            return true;
        }
        return false;
    }
}

/// <summary>
/// Pairs each item with its position. For example, (a b) becomes ([0 a] [1 b]), and an empty
/// collection gives an empty sequence.
/// </summary>
public class IndexVectorFunction : global::clojure.lang.AFunction {
    
    internal static readonly global::clojure.lang.Var VectorVar;
    
    internal static readonly global::clojure.lang.Var MapIndexedVar;

    static IndexVectorFunction() {
        VectorVar = global::clojure.lang.RT.var("clojure.core", "vector");
        MapIndexedVar = global::clojure.lang.RT.var("clojure.core", "map-indexed");
    }
    
    public IndexVectorFunction() {
    }
    
    public override object invoke(object coll) {
        return ((global::clojure.lang.IFn)(MapIndexedVar.getRawRoot())).invoke(VectorVar.getRawRoot(), coll);
    }
    
    public override bool HasArity(int arity) {
        if ((arity == 1)) {
            return true;
        }
        return false;
    }
}

/// <summary>
/// Splits players into groups of groupSize, tags each player with its place inside its group, and
/// then tags each group with its group number. Note that the arguments arrive as (players,
/// groupSize), but partition takes them as (groupSize, players).
/// </summary>
public class PartitionByPlayersFunction : global::clojure.lang.AFunction { 
    
    internal static readonly global::clojure.lang.Var PartitionVar;

    internal static readonly global::clojure.lang.Var MapVar;

    internal static readonly global::clojure.lang.Var VectorVar;

    internal static readonly global::clojure.lang.Var MapIndexedVar;

    static PartitionByPlayersFunction() {
        PartitionVar = global::clojure.lang.RT.var("clojure.core", "partition");
        MapVar = global::clojure.lang.RT.var("clojure.core", "map");
        VectorVar = global::clojure.lang.RT.var("clojure.core", "vector");
        MapIndexedVar = global::clojure.lang.RT.var("clojure.core", "map-indexed");
    }

    public PartitionByPlayersFunction() {
    }
    
    public override object invoke(object players, object groupSize) {
        // For example, with players [a b c d e] and groupSize 2, partition gives ((a b) (c d)),
        // and the leftover e is dropped because partition keeps only full groups. The result is
        // ([0 ([0 a] [1 b])] [1 ([0 c] [1 d])]).
        return ((global::clojure.lang.IFn)(MapIndexedVar.getRawRoot())).invoke(VectorVar.getRawRoot(), ((global::clojure.lang.IFn)(MapVar.getRawRoot())).invoke(new IndexVectorFunction(), ((global::clojure.lang.IFn)(PartitionVar.getRawRoot())).invoke(groupSize, players)));
    }
    
    public override bool HasArity(int arity) {
        if ((arity == 2)) {
            return true;
        }
        return false;
    }
}

/// <summary>
/// Turns one [index players] pair, such as an element produced by PartitionByPlayersFunction, into
/// a match by calling -&gt;Match with the index, the players and the result of setup-game on the
/// stored game.
/// </summary>
public class MatchFactoryFunction : global::clojure.lang.AFunction {

    internal static readonly global::clojure.lang.Var SetupGameVar;
    
    internal static readonly global::clojure.lang.Var NthVar;
    
    internal static readonly global::clojure.lang.Var MatchConstructorVar;

    /// <summary>
    /// The game passed to setup-game. It must be set before invoke is called, and setup-game runs
    /// again for every match built.
    /// </summary>
    internal object game;

    static MatchFactoryFunction() {
        SetupGameVar = global::clojure.lang.RT.var("norsavel.game-protocols.game", "setup-game");
        NthVar = global::clojure.lang.RT.var("clojure.core", "nth");
        MatchConstructorVar = global::clojure.lang.RT.var("norsavel.meta-game.tournament", "->Match");
    }
    
    public MatchFactoryFunction() {
    }
    
    public override object invoke(object indexedPlayers) {
        // nth is called with a default of nil, so a pair with fewer than two elements yields nil
        // for the missing parts instead of throwing.
        object idx = ((global::clojure.lang.IFn)(NthVar.getRawRoot())).invoke(indexedPlayers, 0L, null);
        object players = ((global::clojure.lang.IFn)(NthVar.getRawRoot())).invoke(indexedPlayers, 1L, null);
        return ((global::clojure.lang.IFn)(MatchConstructorVar.getRawRoot())).invoke(idx, players, ((global::clojure.lang.IFn)(SetupGameVar.getRawRoot())).invoke(this.game));
    }
    
    public override bool HasArity(int arity) {
        if ((arity == 1)) {
            return true;
        }
        return false;
    }
}
