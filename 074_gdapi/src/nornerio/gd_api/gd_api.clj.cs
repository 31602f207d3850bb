/*
 * Wraps a game state from the nornerio.gd engine, together with the caller's properties, in an
 * immutable GdGame record that acts as a Clojure persistent map and implements the Game protocol.
 * Each protocol method passes the state to the matching nornerio.gd function. Where moves or
 * actions cross that boundary, their combination types are converted with the nornerio.gd-api
 * helpers on the way in and on the way out. Methods that change the game return a new GdGame,
 * built through the ->GdGame var, that keeps the same properties. Keys other than :state and
 * :properties are stored in an extension map. GameRulesBuilder, registered as the :gd method of
 * setup-game, builds the rules from the client's simple rules and sets up the first state.
 */
#pragma warning disable 1591

namespace nornerio.gd_api {
    using Boolean = System.Boolean;
    using Char = System.Char;
    using CLSCompliant = System.CLSCompliantAttribute;
    using Decimal = System.Decimal;
    using Delegate = System.Delegate;
    using Double = System.Double;
    using Exception = System.Exception;
    using Single = System.Single;
    using String = System.String;

    using clojure.lang;


    
    /// <summary>
    /// A record with two fixed fields, state and properties, plus an open extension map. It is a
    /// value: every "modifying" map operation returns a new GdGame or a plain map and leaves this
    /// one unchanged.
    /// </summary>
    public class GdGame : Associative, IObj, IPersistentMap, ILookup, System.Collections.IDictionary, IPersistentCollection, clojure.core.protocols.Datafiable, norsavel.game_protocols.game.Game, IRecord, IHashEq, IKeywordLookup, Counted {
        /// <summary>
        /// The field symbols in declaration order, which also fixes the order of the positional
        /// constructor and of seq.
        /// </summary>
        public static IPersistentVector getBasis() {
            return RT.vector(Symbol.intern(null, "state"), Symbol.intern(null, "properties"));
        }
        
        /// <summary>
        /// Keywords are interned, so the identity comparisons in valAt, assoc and the lookup thunks
        /// hold for any :properties or :state key from Clojure code.
        /// </summary>
        internal static Keyword PropertiesKey = Keyword.intern(null, "properties");
        
        internal static Keyword WinnerKey = Keyword.intern(null, "winner");
        
        internal static Keyword MovesKey = Keyword.intern(null, "moves");
        
        internal static Keyword MoveKey = Keyword.intern(null, "move");
        
        internal static Keyword StateKey = Keyword.intern(null, "state");
        
        internal static Keyword FinalKey = Keyword.intern(null, "final");
        
        internal static Keyword RulesKey = Keyword.intern(null, "rules");
        
        internal static Keyword RecordsKey = Keyword.intern(null, "records");
        
        internal static Keyword RoundsKey = Keyword.intern(null, "rounds");
        
        /// <summary>
        /// Each Var is resolved once when the class initialises. getRawRoot is read on every call,
        /// so a redefined root function takes effect without reloading this class.
        /// </summary>
        internal static Var HideOthersHandCardsVar = RT.var("nornerio.gd", "-hide-others-hand-cards");
        
        internal static Var ContainsVar = RT.var("clojure.core", "contains?");
        
        internal static Var EqualsVar = RT.var("clojure.core", "=");
        
        internal static Var SetVar = RT.var("clojure.core", "set");
        
        internal static Var StrVar = RT.var("clojure.core", "str");
        
        internal static Var MovesFromVar = RT.var("nornerio.gd", "-moves-from");
        
        internal static Var NextActsVar = RT.var("nornerio.gd", "-next-acts");
        
        internal static Var CountVar = RT.var("clojure.core", "count");
        
        internal static Var NotVar = RT.var("clojure.core", "not");
        
        internal static Var BatchUpdateCombiTypeVar = RT.var("nornerio.gd-api", "batch-update-combi-type");
        
        internal static Var OnTurnMovesVar = RT.var("nornerio.gd", "-on-turn-moves");
        
        internal static Var CardsVar = RT.var("nornerio.gd", "-cards");
        
        internal static Var ValsVar = RT.var("clojure.core", "vals");
        
        internal static Var PlayerCountVar = RT.var("nornerio.gd", "-player-count");
        
        internal static Var KeysVar = RT.var("clojure.core", "keys");
        
        internal static Var UpdateVar = RT.var("clojure.core", "update");
        
        internal static Var CombiTypesVar = RT.var("nornerio.gd", "-combi-types");
        
        internal static Var DissocVar = RT.var("clojure.core", "dissoc");
        
        internal static Var ConcatVar = RT.var("clojure.core", "concat");
        
        internal static Var NotEmptyVar = RT.var("clojure.core", "not-empty");
        
        internal static Var BatchInsertRocketOrBaseScoreInfoVar = RT.var("nornerio.gd-api", "batch-insert-rocket-or-base-score-info");
        
        internal static Var PossibleMovesVar = RT.var("nornerio.gd", "-possible-moves");
        
        internal static Var InstantiateMovesVar = RT.var("nornerio.gd", "-instantiate-moves");
        
        internal static Var RobotMoveVar = RT.var("nornerio.gd", "-robot-move");
        
        internal static Var SummaryVar = RT.var("nornerio.gd", "-summary");
        
        internal static Var KeywordCombiTypeToMapVar = RT.var("nornerio.gd-api", "keyword-combi-type->map");
        
        /// <summary>
        /// Read with deref at its call sites. That returns the thread-bound value when one is
        /// bound, and the root value otherwise.
        /// </summary>
        internal static Var GdGameConstructorVar = RT.var("nornerio.gd-api", "->GdGame");
        
        internal static Var GameResultVar = RT.var("nornerio.gd", "-game-result");
        
        internal static Var WithMetaVar = RT.var("clojure.core", "with-meta");
        
        internal static Var IdenticalVar = RT.var("clojure.core", "identical?");
        
        internal static Var PlusVar = RT.var("clojure.core", "+");
        
        internal static Var IntVar = RT.var("clojure.core", "int");
        
        internal static Var OrderByStrengthVar = RT.var("nornerio.gd", "-order-by-strength");
        
        internal static Var EndVar = RT.var("nornerio.gd", "-end?");
        
        internal static Var AdvanceVar = RT.var("nornerio.gd", "-advance");
        
        internal static Var IntoVar = RT.var("clojure.core", "into");
        
        internal static Var AssocVar = RT.var("clojure.core", "assoc");
        
        internal static Var HideMoveShouldNotKnowVar = RT.var("nornerio.gd", "-hide-move-should-not-know");
        
        internal static Var ScoreVar = RT.var("nornerio.gd", "-score");
        
        internal static Var UpdateCombiTypeVar = RT.var("nornerio.gd-api", "update-combi-type");
        
        internal static Var SeqVar = RT.var("clojure.core", "seq");
        
        internal static Var MapCombiTypeToKeywordVar = RT.var("nornerio.gd-api", "map-combi-type->keyword");
        
        internal static Var ClassVar = RT.var("clojure.core", "class");
        
        public readonly object state;
        
        public readonly object properties;
        
        public readonly object __meta;
        
        /// <summary>
        /// Keys other than :state and :properties. It is null when there are none, as after create
        /// with only those two keys, and RT.count and RT.get treat null as empty.
        /// </summary>
        public readonly object __extmap;
        
        /// <summary>
        /// Cached GetHashCode result. Zero means "not computed yet".
        /// </summary>
        public int __hash;
        
        /// <summary>
        /// Cached hasheq result. Zero means "not computed yet", as for __hash.
        /// </summary>
        public int __hasheq;
        
        /// <summary>
        /// Full constructor, used by withMeta to carry the cached hashes over.
        /// </summary>
        public GdGame(object f, object m, object @as, object by, int @do, int fd) {
            this.state = f;
            this.properties = m;
            this.__meta = @as;
            this.__extmap = by;
            this.__hash = @do;
            this.__hasheq = fd;
        }
        
        public GdGame(object f, object m, object @as, object by) : 
                this(f, m, @as, by, 0, 0) {
        }
        
        public GdGame(object f, object m) : 
                this(f, m, null, null, 0, 0) {
        }
        
        /// <summary>
        /// Builds a record from a map. :state and :properties are taken out, and whatever is left
        /// becomes the extension map. For {:state s :properties p :x 1}, the extension map is {:x
        /// 1}; for a map with only those two keys, seqOrElse gives null. A missing :state or
        /// :properties becomes a null field, not an error.
        /// </summary>
        public static GdGame create(IPersistentMap f) {
            
            Keyword m = Keyword.intern(null, "state");
            object @as = ((ILookup)(f)).valAt(m, null);
            f = f.without(m);
            m = Keyword.intern(null, "properties");
            object by = ((ILookup)(f)).valAt(m, null);
            f = f.without(m);
            return new GdGame(@as, by, null, RT.seqOrElse(f), 0, 0);
        }
        
        public IPersistentMap without(object f) {
            // Removing a field cannot keep the record shape: the result is a plain map with the
            // metadata. Any other key leaves the record type.
            if (RT.booleanCast(((IFn)ContainsVar.getRawRoot()).invoke(RT.set(StateKey, PropertiesKey), f))) {
                return (IPersistentMap)((IFn)DissocVar.getRawRoot()).invoke(((IFn)WithMetaVar.getRawRoot()).invoke(((IFn)IntoVar.getRawRoot()).invoke(PersistentArrayMap.EMPTY, this), this.__meta), f);
            }
            // Removing an extension key keeps the record. not-empty turns an extension map that
            // has become empty back into null.
            return new GdGame(this.state, this.properties, this.__meta, ((IFn)NotEmptyVar.getRawRoot()).invoke(((IFn)DissocVar.getRawRoot()).invoke(this.__extmap, f)));
        }
        
        public object datafy() {
            return RT.mapUniqueKeys(StateKey, this.state, PropertiesKey, this.properties);
        }
        
        /// <summary>
        /// The record itself is the "not found" default, so a key explicitly mapped to nil still
        /// counts as present.
        /// </summary>
        public Boolean containsKey(object f) {
            return !(Util.identical(this, ((ILookup)(this)).valAt(f, this)));
        }
        
        public override Boolean Equals(object f) {
            // Map equality over entries, so a plain map with the same entries compares equal here.
            // equiv below also requires the same class.
            return APersistentMap.mapEquals(this, f);
        }
        
        /// <summary>
        /// identical? matches only the interned keyword. Any other key goes to the extension map,
        /// and assoc on a null extension map creates a new map.
        /// </summary>
        IPersistentMap IPersistentMap.assoc(object f, object m) {
            if (RT.booleanCast(((IFn)IdenticalVar.getRawRoot()).invoke(StateKey, f))) {
                return new GdGame(m, this.properties, this.__meta, this.__extmap);
            } else if (RT.booleanCast(((IFn)IdenticalVar.getRawRoot()).invoke(PropertiesKey, f))) {
                return new GdGame(this.state, m, this.__meta, this.__extmap);
            } else {
                return new GdGame(this.state, this.properties, this.__meta, ((IFn)AssocVar.getRawRoot()).invoke(this.__extmap, f, m));
            }
        }
    
        public int hasheq() {
            if (false || (this.__hasheq != 0)) {
            return this.__hasheq;
            } else {
            
                // Mixes the entry-based map hash with a fixed constant, so the record's hasheq
                // differs from that of a plain map with the same entries. Zero doubles as "not
                // computed", so a result of zero is recomputed on every call.
                int hasheq__res = ((int)(Numbers.xor(1320345129L, APersistentMap.mapHasheq(this))));
                this.__hasheq = hasheq__res;
                return hasheq__res;
            }
        }
        
        public Boolean IsFixedSize {
            get {
                
            return true;
            }
        }
        
        public object _player_count() {
            return ((IFn)PlayerCountVar.getRawRoot()).invoke(this.state);
        }
        
        public Boolean IsSynchronized {
            get {
                
            return true;
            }
        }
        
        /// <summary>
        /// Stricter than Equals: the other object must be of the same class, and state, properties
        /// and the extension map must all be equal under Clojure's =. Metadata is not compared.
        /// </summary>
        public Boolean equiv(object f) {
            if (Util.identical(this, f)) {
                return true;
            } else if (!Util.identical(((IFn)ClassVar.getRawRoot()).invoke(this), ((IFn)ClassVar.getRawRoot()).invoke(f))) {
                return false;
            } else {
                GdGame other = (GdGame)f;
                return RT.booleanCast(((IFn)EqualsVar.getRawRoot()).invoke(this.state, other.state))
                    && RT.booleanCast(((IFn)EqualsVar.getRawRoot()).invoke(this.properties, other.properties))
                    && RT.booleanCast(((IFn)EqualsVar.getRawRoot()).invoke(this.__extmap, other.__extmap));
            }
        }
        
        public void Add(object f, object m) {
            
            throw new System.NotSupportedException();
        }
        
        /// <summary>
        /// Adds only a key that is not yet present; an existing key throws. The assoc call goes
        /// through a per-thread call site that is created on first use.
        /// </summary>
        public IPersistentMap assocEx(object f, object m) {
            
            IPersistentMap assocEx__res;
            if (!(((Associative)(this)).containsKey(f))) {
            if (AssocCallsite == null) {AssocCallsite = new Magic.CallsiteInstanceMethod02("assoc");
            }
            assocEx__res = ((IPersistentMap)(AssocCallsite.Invoke(this, f, m)));
            } else {
            throw new Exception("Key already present");
            }
            return assocEx__res;
        }
        
        public System.Collections.ICollection Keys {
            get {
                
            // Keys come back as a Clojure set, which also implements ICollection.
            return ((System.Collections.ICollection)(((IFn)SetVar.getRawRoot()).invoke(((IFn)KeysVar.getRawRoot()).invoke(this))));
            }
        }
        
        public void CopyTo(System.Array f, int m) {
            
            throw new System.InvalidOperationException();
        }
        
        /// <summary>
        /// The two fixed fields always count, so an empty extension map gives 2. The same sum is
        /// returned for IPersistentMap.count and Counted.count.
        /// </summary>
        int IPersistentCollection.count() {
            return (2 + RT.count(this.__extmap));
        }
        
        public ISeq seq() {
            // The two fixed entries come first, in basis order, followed by the extension entries.
            return ((ISeq)(((IFn)SeqVar.getRawRoot()).invoke(((IFn)ConcatVar.getRawRoot()).invoke(RT.vector(MapEntry.create(StateKey, this.state), MapEntry.create(PropertiesKey, this.properties)), this.__extmap))));
        }
        
        public object _order_by_strength(object f) {
            return ((IFn)OrderByStrengthVar.getRawRoot()).invoke(this.state, f);
        }
        /// <summary>
        /// The low bit of the key's hash picks the branch, and within that branch only one field
        /// keyword is compared by identity. The code places :properties in the even branch and
        /// :state in the odd one. A key that matches neither branch, including any non-keyword,
        /// falls through to the extension map and gets the default m when it is absent.
        /// </summary>
        public object valAt(object f, object m) {
            switch (Util.hasheq(f) & 1) {
            case 0:
                if (f == (PropertiesKey)) {
                return this.properties;
            }
            break;
            case 1:
                if (f == (StateKey)) {
                return this.state;
            }
            break;
            }
            return RT.get(this.__extmap, f, m);
        }
        
        /// <summary>
        /// Uses the record as a sentinel, as containsKey does, so a key mapped to nil still yields
        /// an entry. A missing key yields null.
        /// </summary>
        public IMapEntry entryAt(object f) {
            object v = ((ILookup)(this)).valAt(f, this);
            return ((IMapEntry)(Util.identical(this, v) ? null : MapEntry.create(f, v)));
        }
        
        /// <summary>
        /// The incoming action's combination type is converted with map-combi-type-&gt;keyword
        /// before -advance sees it. The new state is wrapped in a fresh record with the same
        /// properties, and the extension map and metadata are dropped.
        /// </summary>
        public object _advance(object f) {
            
            object each_act = ((((IFn)GdGame.UpdateCombiTypeVar.getRawRoot()).invoke
                (f, GdGame.MapCombiTypeToKeywordVar.getRawRoot())));
        return ((((IFn)GdGame.GdGameConstructorVar.deref()).invoke
                (((IFn)GdGame.AdvanceVar.getRawRoot()).invoke
                     (this.state, each_act),
                     this.properties)));
        }
        
        /// <summary>
        /// Gives keyword call sites a fast path for the two fields. The thunk remembers this
        /// record's class, and for any other keyword it returns null, which means no fast path.
        /// </summary>
        public ILookupThunk getLookupThunk(Keyword f) {
            
            object gclass = ((((IFn)GdGame.ClassVar.getRawRoot()).invoke(this)));
            object v = ((object)(f));
            switch (Util.hasheq(v) & 1)
            {
                case 0:
                {
                    if (((object)(v)) == GdGame.PropertiesKey)

                    {

                        return ((ILookupThunk)(new PropertiesLookupThunk(gclass)));
                    }

                    break;
                }

                case 1:
                {
                    if (((object)(v)) == GdGame.StateKey)

                    {

                        return ((ILookupThunk)(new StateLookupThunk(gclass)));
                    }

                    break;
                }

            }

            

            return null;
        }
        
        public override int GetHashCode() {
            if (false || (this.__hash != 0)) {
            return this.__hash;
            } else {
            
                // Entry-based map hash, the same as a plain map with the same entries. Zero is
                // recomputed on every call, as in hasheq.
                int hash__res = APersistentMap.mapHash(this);
                this.__hash = hash__res;
                return hash__res;
            }
        }
        
        public object _on_turn_moves() {
            // Updates :moves in the engine's on-turn result twice, in this order. First each
            // move's combination type is converted with keyword-combi-type->map. Then the rocket
            // or base-score info is inserted using the :rules taken from the state.
            return ((IFn)UpdateVar.getRawRoot()).invoke(((IFn)UpdateVar.getRawRoot()).invoke(((IFn)OnTurnMovesVar.getRawRoot()).invoke(this.state), GdGame.MovesKey, BatchUpdateCombiTypeVar.getRawRoot(), KeywordCombiTypeToMapVar.getRawRoot()), GdGame.MovesKey, BatchInsertRocketOrBaseScoreInfoVar.getRawRoot(), GdGame.RulesKey.invoke(this.state));
        }
        
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            // Enumerates the two field entries and then the extension map's entries.
            return new RecordEnumerable(this, RT.vector(StateKey, PropertiesKey), RT.iter(
__extmap)).GetEnumerator();
        }
        
        /// <summary>
        /// Returns a new record whose state has the other players' hand cards hidden for the given
        /// argument. The properties are kept.
        /// </summary>
        public object _hide_others_hand_cards(object f) {
            return ((IFn)GdGame.GdGameConstructorVar.deref()).invoke
                (((IFn)GdGame.HideOthersHandCardsVar.getRawRoot()).invoke
                     (this.state, f),
                     this.properties);
        }
        
        public void Remove(object f) {
            
            throw new System.NotSupportedException();
        }
        
        public object _score() {
            return ((IFn)GdGame.ScoreVar.getRawRoot()).invoke(this.state);
        }
        
        /// <summary>
        /// The IDictionary view is read-only and fixed-size: Add, Remove, Clear and the indexer
        /// setter all throw.
        /// </summary>
        public Boolean IsReadOnly {
            get {
                
            return true;
            }
        }
        
        public object _combi_types(object f, object m) {
            return ((IFn)GdGame.CombiTypesVar.getRawRoot()).invoke(this.state, f, m);
        }
        
        public object SyncRoot {
            get {
                
            return this;
            }
        }
        
        /// <summary>
        /// A record cannot exist without its fields, so an empty instance is refused.
        /// </summary>
        public IPersistentCollection empty() {
            throw new System.InvalidOperationException(((string)((((IFn)GdGame.StrVar.getRawRoot()).invoke("Can't create empty: ", "nornerio.gd_api.GdGame")))));
        }
        
        public Boolean Contains(object f) {
            return ((Associative)(this)).containsKey(f);
        }
        
        /// <summary>
        /// Reading returns null for a missing key. Writing always throws, because the map is
        /// immutable.
        /// </summary>
        public object this[object f] {
            get {
                
            return ((ILookup)(this)).valAt(f);
            }
            set {
                
            throw new System.NotSupportedException();
            }
        }
        
        int IPersistentMap.count() {
            return (2 + RT.count(this.__extmap));
        }
        
        public object _end_QMARK_() {
            return ((IFn)GdGame.EndVar.getRawRoot()).invoke(this.state);
        }
        
        public object _hide_should_not_know(object f, object m, object @as) {
            object v = ((object)(m));
            switch (Util.hasheq(v) >> 1 & 1)
            {
                case 0:
                {
                    if (((object)(v)) == GdGame.StateKey)

                    {

                        return ((IFn)GdGame.GdGameConstructorVar.deref()).invoke(((IFn)GdGame.HideOthersHandCardsVar.getRawRoot()).invoke(this.state, f), this.properties);
                    }

                    break;
                }

                case 1:
                {
                    if (((object)(v)) == GdGame.MoveKey)

                    {

                        return ((IFn)GdGame.HideMoveShouldNotKnowVar.getRawRoot()).invoke(this.state, f, @as);
                    }

                    break;
                }

            }

            

            return @as;
        }
        
        // The summary, and the same again under :final for the meta game's round records.
        public object _summary() {
            object summary = ((IFn)GdGame.SummaryVar.getRawRoot()).invoke(this.state);
            // The summary map gains a :final key whose value is the summary itself.
            return ((IFn)AssocVar.getRawRoot()).invoke(summary, FinalKey, summary);
        }
        
        public object _winner() {
            // The seats of the camp that went out first under :final, once the hand has a result.
            object winner = WinnerKey.invoke(((IFn)GdGame.GameResultVar.getRawRoot()).invoke(this.state));
            // A result without :winner gives null rather than an empty :final map.
            return winner == null ? null : RT.mapUniqueKeys(FinalKey, winner);
        }
        
        // The Game protocol's methods that the GdGame record leaves out: as for any method a
        // record does not implement, calling one fails.
        public object _on_turn() { throw NotImplemented("-on-turn"); }
        public object _plays_from(object f) { throw NotImplemented("-plays-from"); }
        public object _robot_play(object f, object m) { throw NotImplemented("-robot-play"); }
        public object _combi_type(object f) { throw NotImplemented("-combi-type"); }
        public object _next_act() { throw NotImplemented("-next-act"); }
        public object _on_table() { throw NotImplemented("-on-table"); }
        public object _next_pos() { throw NotImplemented("-next-pos"); }
        public object _possible_plays(object f) { throw NotImplemented("-possible-plays"); }
        public object _hand_of(object f) { throw NotImplemented("-hand-of"); }
        
        /// <summary>
        /// Builds the exception that the unimplemented protocol methods throw, naming the method,
        /// the protocol and this class.
        /// </summary>
        static System.Exception NotImplemented(string method) {
            return new System.NotSupportedException("No implementation of method: " + method + " of protocol: norsavel.game-protocols.game/Game found for class: nornerio.gd_api.GdGame");
        }
        
        public object _properties() {
            
            return this.properties;
        }
        
        public object valAt(object f) {
            
            return ((ILookup)(this)).valAt(f, null);
        }
        
        public object _next_acts() {
            return ((IFn)GdGame.NextActsVar.getRawRoot()).invoke(this.state);
        }
        
        /// <summary>
        /// Adding an entry goes through clojure.core's imap-cons, as it does for the
        /// IPersistentCollection version below.
        /// </summary>
        IPersistentMap IPersistentMap.cons(object f) {
            return (IPersistentMap)RT.var("clojure.core", "imap-cons").invoke(this, f);
        }
        
        /// <summary>
        /// Same output pipeline as _on_turn_moves, but applied to the move list itself rather than
        /// to a :moves key. Combination types are converted to maps, then rocket or base-score info
        /// is added from the state's :rules.
        /// </summary>
        public object _possible_moves(object f) {
            return ((((IFn)GdGame.BatchInsertRocketOrBaseScoreInfoVar.getRawRoot()).invoke(((IFn)GdGame.BatchUpdateCombiTypeVar.getRawRoot()).invoke
                 (((IFn)GdGame.PossibleMovesVar.getRawRoot()).invoke
                      (this.state,
                       f),
                      GdGame.KeywordCombiTypeToMapVar.getRawRoot()),
                 GdGame.RulesKey.invoke(this.state))));
        }
        
        int Counted.count() {
            return (2 + RT.count(this.__extmap));
        }
        
        /// <summary>
        /// Conversions on both sides: the caller's combination types are converted to keywords for
        /// -instantiate-moves. The resulting moves are converted back to maps and given rocket or
        /// base-score info.
        /// </summary>
        public object _instantiate_moves(object f, object m) {
            
            object each_combi_type = ((((IFn)GdGame.BatchUpdateCombiTypeVar.getRawRoot()).invoke
                (f, GdGame.MapCombiTypeToKeywordVar.getRawRoot())));
            return ((((IFn)GdGame.BatchInsertRocketOrBaseScoreInfoVar.getRawRoot()).invoke
                 (((IFn)GdGame.BatchUpdateCombiTypeVar.getRawRoot()).invoke
                      (((IFn)GdGame.InstantiateMovesVar.getRawRoot()).invoke
                           (this.state, each_combi_type, m),
                           GdGame.KeywordCombiTypeToMapVar.getRawRoot()),
                      GdGame.RulesKey.invoke(this.state))));
        }
        
        /// <summary>
        /// Only the robot's chosen move has its combination type converted to a map. No rocket or
        /// base-score info is added here, unlike the move lists.
        /// </summary>
        public object _robot_move(object f, object m) {
            return (((IFn)GdGame.UpdateCombiTypeVar.getRawRoot()).invoke
                (((IFn)GdGame.RobotMoveVar.getRawRoot()).invoke
                     (this.state, f),
                     GdGame.KeywordCombiTypeToMapVar.getRawRoot()));
        }
        
        System.Collections.IDictionaryEnumerator System.Collections.IDictionary.GetEnumerator() {
            return new clojure.lang.Runtime.ImmutableDictionaryEnumerator(this);
        }
        
        public void Clear() {
            
            throw new System.NotSupportedException();
        }
        
        IPersistentCollection IPersistentCollection.cons(object f) {
            return (IPersistentCollection)RT.var("clojure.core", "imap-cons").invoke(this, f);
        }
        
        public System.Collections.ICollection Values {
            get {
                
            // Values are gathered into a set, so equal values under different keys appear once.
            // For example, {:state 1 :properties 1} gives a single value.
            return ((System.Collections.ICollection)(((IFn)SetVar.getRawRoot()).invoke(((IFn)ValsVar.getRawRoot()).invoke(this))));
            }
        }
        
        public IPersistentMap meta() {
            
            return ((IPersistentMap)(this.__meta));
        }
        
        public int Count {
            get {
                
            return ((IPersistentMap)(this)).count();
            }
        }
        
        public object _combi_types(object f) {
            
            return ((IFn)GdGame.CombiTypesVar.getRawRoot()).invoke(this.state, f);
        }
        
        /// <summary>
        /// Calls the same engine function as _end_QMARK_, so the sub-game and the game end
        /// together.
        /// </summary>
        public object _sub_game_end_QMARK_() {
            return ((IFn)GdGame.EndVar.getRawRoot()).invoke(this.state);
        }
        
        /// <summary>
        /// Same pipeline as _possible_moves, starting from -moves-from for the argument.
        /// </summary>
        public object _moves_from(object f) {
            return ((IFn)GdGame.BatchInsertRocketOrBaseScoreInfoVar.getRawRoot()).invoke
                (((IFn)GdGame.BatchUpdateCombiTypeVar.getRawRoot()).invoke
                     (((IFn)GdGame.MovesFromVar.getRawRoot()).invoke
                          (this.state, f),
                          GdGame.KeywordCombiTypeToMapVar.getRawRoot()),
                     GdGame.RulesKey.invoke(this.state));
        }
        
        /// <summary>
        /// Same rules as the IPersistentMap assoc above, kept separate because each interface needs
        /// its own explicit implementation.
        /// </summary>
        Associative Associative.assoc(object f, object m) {
            if (RT.booleanCast(((IFn)IdenticalVar.getRawRoot()).invoke(StateKey, f))) {
                return new GdGame(m, this.properties, this.__meta, this.__extmap);
            } else if (RT.booleanCast(((IFn)IdenticalVar.getRawRoot()).invoke(PropertiesKey, f))) {
                return new GdGame(this.state, m, this.__meta, this.__extmap);
            } else {
                return new GdGame(this.state, this.properties, this.__meta, ((IFn)AssocVar.getRawRoot()).invoke(this.__extmap, f, m));
            }
        }
        
        public IObj withMeta(IPersistentMap f) {
            
            // Metadata does not enter either hash, so the cached hash values are carried over
            // unchanged.
            return ((IObj)(new GdGame(this.state, this.properties, ((object)(f)), this.__extmap, __hash, __hasheq)));
        }
        
        public object _cards(object f) {
            
            return ((IFn)CardsVar.getRawRoot()).invoke(this.state, f);
        }
        
        /// <summary>
        /// One call site per thread, created lazily by assocEx.
        /// </summary>
        [System.ThreadStatic] internal static Magic.CallsiteInstanceMethod02 AssocCallsite;
    }
}

/// <summary>
/// Fast-path reader for :properties. It returns the target's properties only when the target has
/// exactly the class captured when the thunk was made. For any other target it returns the thunk
/// itself, which tells the caller to fall back to a normal lookup.
/// </summary>
public sealed class PropertiesLookupThunk : clojure.lang.IObj, clojure.lang.ILookupThunk {
    public PropertiesLookupThunk(object gclass) {
        this.gclass = gclass;
    }
    
    public PropertiesLookupThunk(clojure.lang.IPersistentMap __meta, object gclass) : 
            this(gclass) {
        this.__meta = __meta;
    }
    
    public object get(object target) {
        // The class test is by identity, so a target of a different class, even one with a
        // properties field, misses here.
        return clojure.lang.Util.identical(((clojure.lang.IFn)nornerio.gd_api.GdGame.ClassVar.getRawRoot()).invoke(target), this.gclass) ? ((nornerio.gd_api.GdGame)(target)).properties : this;
    }
    
    /// <summary>
    /// Metadata is the only thing a copy changes; the captured class stays the same.
    /// </summary>
    public clojure.lang.IObj withMeta(clojure.lang.IPersistentMap __meta) {
        
        return new PropertiesLookupThunk(__meta, this.gclass);
    }
    
    public clojure.lang.IPersistentMap meta() {
        return this.__meta;
    }
    
    readonly object gclass;
    
    readonly clojure.lang.IPersistentMap __meta;
}

/// <summary>
/// Fast-path reader for :state. It follows the same rule as the properties thunk: the field is
/// returned on a class match, and the thunk itself on a miss.
/// </summary>
public sealed class StateLookupThunk : clojure.lang.IObj, clojure.lang.ILookupThunk {
    public StateLookupThunk(object gclass) {
        this.gclass = gclass;
    }
    
    public StateLookupThunk(clojure.lang.IPersistentMap __meta, object gclass) : 
            this(gclass) {
        this.__meta = __meta;
    }
    
    public object get(object target) {
        return clojure.lang.Util.identical(((clojure.lang.IFn)nornerio.gd_api.GdGame.ClassVar.getRawRoot()).invoke(target), this.gclass) ? ((nornerio.gd_api.GdGame)(target)).state : this;
    }
    
    public clojure.lang.IObj withMeta(clojure.lang.IPersistentMap __meta) {
        
        return new StateLookupThunk(__meta, this.gclass);
    }
    
    public clojure.lang.IPersistentMap meta() {
        return this.__meta;
    }
    
    readonly object gclass;
    
    readonly clojure.lang.IPersistentMap __meta;
}

/// <summary>
/// The positional constructor function. It takes exactly state and properties and leaves metadata
/// and the extension map null.
/// </summary>
public class GdGameFactory : clojure.lang.AFunction, Magic.Function<nornerio.gd_api.GdGame, object, object> {
    public GdGameFactory() {
    }
    
    public nornerio.gd_api.GdGame invokeTyped(object state, object properties) {
        return (new nornerio.gd_api.GdGame(state, properties));
    }
    
    public override object invoke(object state, object properties) {
        return invokeTyped(state, properties);
    }
    
    /// <summary>
    /// Two is the only arity this function accepts.
    /// </summary>
    public override bool HasArity(int n) {
        switch (n)
            {
            case 2: {
                return true;
            }

        }

        return false;
    }
}

/// <summary>
/// The map-based constructor function. An argument that is already a map-equivalent collection is
/// used as is. Anything else, such as a sequence of pairs, is first poured into an empty map with
/// into.
/// </summary>
public class GdGameFromMapFunction : clojure.lang.AFunction, Magic.Function<nornerio.gd_api.GdGame, object> {
    internal static clojure.lang.Var IntoVar = clojure.lang.RT.var("clojure.core", "into");
    
    internal static clojure.lang.Var InstanceVar = clojure.lang.RT.var("clojure.core", "instance?");
    
    public GdGameFromMapFunction() {
    }
    
    public nornerio.gd_api.GdGame invokeTyped(object map) {
        // The extra keys of the resulting map end up in the record's extension map through create.
        return nornerio.gd_api.GdGame.create(((clojure.lang.IPersistentMap)(map is clojure.lang.MapEquivalence ? map : ((clojure.lang.IFn)IntoVar.getRawRoot()).invoke(clojure.lang.PersistentArrayMap.EMPTY, map))));
    }
    
    public override object invoke(object map) {
        return invokeTyped(map);
    }
    
    public override bool HasArity(int n) {
        switch (n)
            {
            case 1: {
                return true;
            }

        }

        return false;
    }
}

/// <summary>
/// Maps one entry [k v] to the vector [k (transform v)]. transform must be set before the first
/// call. nth with a null default means an entry shorter than two items gives null for the missing
/// part.
/// </summary>
public class MapEntrySecondTransform : clojure.lang.AFunction {
    internal static clojure.lang.Var NthVar = clojure.lang.RT.var("clojure.core", "nth");
    
    internal object transform;
    
    public MapEntrySecondTransform() {
    }
    
    public clojure.lang.APersistentVector invokeTyped(object entry) {
        object k = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(entry, 0L, null);
        object v = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(entry, 1L, null);
        return ((clojure.lang.APersistentVector)(clojure.lang.RT.vector(k, ((clojure.lang.IFn)this.transform).invoke(v))));
    }
    
    public override object invoke(object entry) {
        return invokeTyped(entry);
    }
    
    public override bool HasArity(int n) {
        switch (n)
            {
            case 1: {
                return true;
            }

        }

        return false;
    }
}

public class SourceSpanCopier : clojure.lang.AFunction {
    internal static clojure.lang.Keyword StartLineKey = clojure.lang.Keyword.intern(null, "start-line");
    
    internal static clojure.lang.Keyword SourceSpanKey = clojure.lang.Keyword.intern(null, "source-span");
    
    internal static clojure.lang.Keyword EndColumnKey = clojure.lang.Keyword.intern(null, "end-column");
    
    internal static clojure.lang.Keyword ColumnKey = clojure.lang.Keyword.intern(null, "column");
    
    internal static clojure.lang.Keyword LineKey = clojure.lang.Keyword.intern(null, "line");
    
    internal static clojure.lang.Keyword EndLineKey = clojure.lang.Keyword.intern(null, "end-line");
    
    internal static clojure.lang.Keyword StartColumnKey = clojure.lang.Keyword.intern(null, "start-column");
    
    internal static clojure.lang.Var NthVar = clojure.lang.RT.var("clojure.core", "nth");
    
    internal static clojure.lang.Var MapVar = clojure.lang.RT.var("clojure.core", "map");
    
    internal static clojure.lang.Var IntoVar = clojure.lang.RT.var("clojure.core", "into");
    
    public SourceSpanCopier() {
    }

    /// <summary>
    /// update-vals: the map with f applied to every value.
    /// </summary>
    public override object invoke(object m, object f) {
        MapEntrySecondTransform transform = new MapEntrySecondTransform();
        // Each call gets its own transform instance, so concurrent calls with different functions
        // do not share state.
        transform.transform = f;
        // Applies the transform to each entry and collects the pairs into a new map. For m = {1 3,
        // 2 2} and f = (partial * 2), the result is {1 6, 2 4}. An empty or null m gives an empty
        // map.
        return ((clojure.lang.IFn)IntoVar.getRawRoot()).invoke(clojure.lang.PersistentArrayMap.EMPTY, ((clojure.lang.IFn)MapVar.getRawRoot()).invoke(transform, m));
    }
    
    public override bool HasArity(int n) {
        switch (n)
            {
            case 2: {
                return true;
            }

        }

        return false;
    }
}

/// <summary>
/// The :gd method of setup-game. It turns the client's properties into rules, sets up the first
/// state, and wraps the state in a GdGame.
/// </summary>
public class GameRulesBuilder : clojure.lang.AFunction {
    internal static clojure.lang.Keyword MultiplierKey = clojure.lang.Keyword.intern(null, "multiplier");
    
    internal static clojure.lang.Keyword CampFinishOrderKey = clojure.lang.Keyword.intern(null, "camp-finish-order");
    
    internal static clojure.lang.Keyword UseRandLevelKey = clojure.lang.Keyword.intern(null, "use-rand-level?");
    
    internal static clojure.lang.Keyword FinalKey = clojure.lang.Keyword.intern(null, "final");
    
    internal static clojure.lang.Keyword RulesKey = clojure.lang.Keyword.intern(null, "rules");
    
    internal static clojure.lang.Keyword RoundsTotalKey = clojure.lang.Keyword.intern(null, "rounds-total");
    
    internal static clojure.lang.Keyword RandLevelKey = clojure.lang.Keyword.intern(null, "rand-level?");
    
    internal static clojure.lang.Keyword RandCardIdKey = clojure.lang.Keyword.intern(null, "rand-card-id?");
    
    internal static clojure.lang.Keyword ScoreStrategyKey = clojure.lang.Keyword.intern(null, "score-strategy");
    
    internal static clojure.lang.Keyword RoundsKey = clojure.lang.Keyword.intern(null, "rounds");
    
    internal static clojure.lang.Keyword UseZdKey = clojure.lang.Keyword.intern(null, "use-zd?");
    
    internal static clojure.lang.Keyword SimpleRulesKey = clojure.lang.Keyword.intern(null, "simple-rules");
    
    internal static clojure.lang.Var MultiplyVar = clojure.lang.RT.var("clojure.core", "*");
    
    internal static clojure.lang.Var UpdateValsVar = clojure.lang.RT.var("nornerio.gd-api", "update-vals");
    
    internal static clojure.lang.Var IsSeqVar = clojure.lang.RT.var("clojure.core", "seq?");
    
    internal static clojure.lang.Var SetupVar = clojure.lang.RT.var("nornerio.gd", "setup");
    
    internal static clojure.lang.Var PartialVar = clojure.lang.RT.var("clojure.core", "partial");
    
    internal static clojure.lang.Var IsSomeVar = clojure.lang.RT.var("clojure.core", "some?");
    
    internal static clojure.lang.Var GdGameConstructorVar = clojure.lang.RT.var("nornerio.gd-api", "->GdGame");
    
    internal static clojure.lang.Var ZdDefaultRulesVar = clojure.lang.RT.var("nornerio.gd.rulesets", "zd-default-rules");
    
    internal static clojure.lang.Var SeqVar = clojure.lang.RT.var("clojure.core", "seq");
    
    internal static clojure.lang.Var MergeVar = clojure.lang.RT.var("clojure.core", "merge");
    
    public GameRulesBuilder() {
    }

    /// <summary>
    /// setup-game :gd. The game's :rules are laid over the simple rules the client chose: the bomb
    /// base-score rules (:use-zd?), a random level (:use-rand-level?) and a score multiplier
    /// scaling the camp finish order points.
    /// </summary>
    public override object invoke(object properties) {
        // Properties given as a seq, such as keyword arguments, are turned into a hash map. A seq
        // with an odd number of items would not form key/value pairs.
        object props = clojure.lang.RT.booleanCast(((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(properties)) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke(properties)) : properties;
        object simple = clojure.lang.RT.get(props, SimpleRulesKey);
        // A multiplier, when present, enables a custom score strategy; without one, none is added
        // and the default rules decide.
        object multiplier = clojure.lang.RT.get(simple, MultiplierKey);
        object scoreStrategy = null;
        if (clojure.lang.RT.booleanCast(((clojure.lang.IFn)IsSomeVar.getRawRoot()).invoke(multiplier))) {
            // A fixed table of finish places to points, with each value passed through update-vals
            // with (partial * multiplier). If update-vals maps every value, as SourceSpanCopier
            // does, a multiplier of 2 gives {1 6, 2 4, 3 2, 4 2}.
            object points = ((clojure.lang.IFn)UpdateValsVar.getRawRoot()).invoke(clojure.lang.RT.map(1L, 3L, 2L, 2L, 3L, 1L, 4L, 1L), ((clojure.lang.IFn)PartialVar.getRawRoot()).invoke(MultiplyVar.getRawRoot(), multiplier));
            // Each round is scored by camp finish order with the scaled points, and the final
            // score is the rounds' total.
            scoreStrategy = clojure.lang.RT.mapUniqueKeys(ScoreStrategyKey, clojure.lang.RT.mapUniqueKeys(RoundsKey, clojure.lang.RT.vector(clojure.lang.RT.vector(CampFinishOrderKey, points)), FinalKey, clojure.lang.RT.vector(RoundsTotalKey)));
        }
        // merge lets later maps win on clashing keys. The base-score defaults come first, then the
        // level flags, then the score strategy, and the client's explicit :rules come last, so
        // they override all the others. A null map in the list is skipped. A missing
        // :use-rand-level? becomes false, and card ids are always random.
        object rules = ((clojure.lang.IFn)MergeVar.getRawRoot()).invoke(
            clojure.lang.RT.booleanCast(clojure.lang.RT.get(simple, UseZdKey)) ? ZdDefaultRulesVar.getRawRoot() : null,
            clojure.lang.RT.mapUniqueKeys(RandLevelKey, clojure.lang.RT.booleanCast(clojure.lang.RT.get(simple, UseRandLevelKey)), RandCardIdKey, true),
            scoreStrategy,
            clojure.lang.RT.get(props, RulesKey));
        // The record keeps properties exactly as passed in, even when it was a seq that props was
        // built from.
        return ((clojure.lang.IFn)GdGameConstructorVar.getRawRoot()).invoke(((clojure.lang.IFn)SetupVar.getRawRoot()).invoke(rules), properties);
    }
    
    public override bool HasArity(int n) {
        switch (n)
            {
            case 1: {
                return true;
            }

        }

        return false;
    }
}

namespace nornerio { 
    
    public static class gd_api_expr_9 {
        
        /// <summary>
        /// Registers the rules builder under the :gd dispatch value. This must run before
        /// setup-game is called with :gd, or that dispatch finds no method for it.
        /// </summary>
        public static void eval() {
        {
            ((clojure.lang.MultiFn)clojure.lang.RT.var("norsavel.game-protocols.game", "setup-game").getRawRoot()).addMethod(clojure.lang.Keyword.intern(null, "gd"), (clojure.lang.IFn)new GameRulesBuilder());
        }
        }
    }
}
namespace nornerio { 
    
    public static class gd_api_expr_10 {
        
        public static void eval() {
        }
    }
}
#pragma warning restore 1591
