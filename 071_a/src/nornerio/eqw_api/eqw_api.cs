/*
 * Wraps an eqw game state and its setup properties in a map-like record that the game-protocols
 * Game interface drives, plus factory and setup functions around it. Protocol methods forward the
 * state, and sometimes one argument, to nornerio.eqw functions through Vars whose roots are read
 * on every call. Map access treats :state and :properties as fixed fields and other keys as
 * extension-map entries, and hash codes are computed lazily into two mutable cache fields.
 * GameRuleConfigFunction turns properties into a rule spec, builds a state with
 * nornerio.eqw/game-state, wraps it with nornerio.eqw-api/eqw-game and advances it once with the
 * start act.
 */
using System;
using clojure.lang;
using clojure.lang.Runtime;
using norsavel.game_protocols;
using nornerio.eqw_api;
using Magic;

namespace nornerio.eqw_api
{

    /// <summary>
    /// This is an immutable record with two fixed fields, :state and :properties. Any other key
    /// lives in __extmap. Every game-protocol method passes the current state to a nornerio.eqw
    /// function, and the methods that advance or hide return a new EqwGame instead of mutating this
    /// one.
    /// </summary>
    public partial class EqwGame : Associative, IObj, IPersistentMap, ILookup, System.Collections.IDictionary, IPersistentCollection, clojure.core.protocols.Datafiable, norsavel.game_protocols.game.Game, IRecord, IHashEq, IKeywordLookup, Counted
    {

        /// <summary>
        /// Full constructor. A hash or hasheq of 0 means not yet computed, so other constructors
        /// pass 0. Only withMeta carries the cached values over, because metadata takes no part in
        /// hashing.
        /// </summary>
        public EqwGame(object state, object properties, object meta, object extmap, int hash, int hasheq)
        {
            this.state = state;
            this.properties = properties;
            this.__meta = meta;
            this.__extmap = extmap;
            this.__hash = hash;
            this.__hasheq = hasheq;
        }

        /// <summary>
        /// Starts with empty hash caches. The assoc methods rely on this, because a changed field
        /// changes the hash.
        /// </summary>
        public EqwGame(object state, object properties, object meta, object extmap)
            : this(state, properties, meta, extmap, 0, 0)
        {
        }

        /// <summary>
        /// No metadata and a null extension map, so Count is exactly 2; _advance, the :state branch
        /// of hiding and both factories build games this way.
        /// </summary>
        public EqwGame(object state, object properties)
            : this(state, properties, null, null, 0, 0)
        {
        }

        /// <summary>
        /// Pulls :state and :properties out of the map and keeps the rest as the extension map; for
        /// {:state s :properties p :x 1} that gives state s, properties p and extension {:x 1}. A
        /// missing key leaves its field null, and RT.seqOrElse turns an emptied map into null
        /// rather than an empty map.
        /// </summary>
        public static EqwGame create(IPersistentMap map)
        {
            Keyword key = Keyword.intern((string)null, "state");
            object stateValue = ((ILookup)map).valAt((object)key, (object)null);
            map = map.without((object)key);
            key = Keyword.intern((string)null, "properties");
            object propertiesValue = ((ILookup)map).valAt((object)key, (object)null);
            map = map.without((object)key);
            return new EqwGame(stateValue, propertiesValue, (object)null, (object)RT.seqOrElse((object)map), 0, 0);
        }

        /// <summary>
        /// Read-only for the IDictionary view: Add, Remove, Clear and the indexer setter all throw.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Adding an entry goes through clojure.core/imap-cons, which assocs it. An entry keyed
        /// :state or :properties therefore replaces that field rather than landing in the extension
        /// map.
        /// </summary>
        IPersistentMap IPersistentMap.cons(object entry)
        {
            return (IPersistentMap)(object)((IFn)(object)RT.var("clojure.core", "imap-cons")).invoke((object)this, entry);
        }

        /// <summary>
        /// Forwards only the state; properties and extension entries never reach the nornerio.eqw
        /// functions.
        /// </summary>
        public object _on_turn_moves()
        {
            return ((IFn)EqwGame.OnTurnMovesVar.getRawRoot()).invoke(this.state);
        }

        public bool Contains(object key)
        {
            return ((Associative)this).containsKey(key);
        }

        /// <summary>
        /// Lazy cache: a cached value of 0 triggers APersistentMap.mapHash over every entry,
        /// including :state and :properties. A map whose true hash is 0 is recomputed on each call,
        /// with the same result.
        /// </summary>
        public override int GetHashCode()
        {
            int cached = this.__hash;
            int result;
            if (!Numbers.isZero((long)cached))
            {
                result = cached;
            }
            else
            {
                int computed = APersistentMap.mapHash((IPersistentMap)(object)this);
                this.__hash = computed;
                result = computed;
            }

            return result;
        }

        public object SyncRoot
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Score comes from the state alone.
        /// </summary>
        public object _score()
        {
            return ((IFn)EqwGame.CalcScoreVar.getRawRoot()).invoke(this.state);
        }

        /// <summary>
        /// identical? matches only the interned keyword instances. :state replaces the state,
        /// :properties replaces the properties, and any other key is assoc'd into the extension
        /// map. assoc on a null extension map starts a new map, so assoc :x 1 onto a fresh game
        /// raises Count from 2 to 3. Metadata is kept and hash caches start over.
        /// </summary>
        Associative Associative.assoc(object key, object value)
        {
            object identical = EqwGame.IdenticalVar.getRawRoot();
            object candidate = key;
            object isState = ((IFn)identical).invoke((object)EqwGame.StateKeyword, candidate);
            EqwGame result;
            if (!(isState is bool ? (bool)isState : isState != null))
            {
                object isProperties = ((IFn)identical).invoke((object)EqwGame.PropertiesKeyword, candidate);
                result = (isProperties is bool ? (bool)isProperties : isProperties != null) ? new EqwGame(this.state, value, this.__meta, this.__extmap) : new EqwGame(this.state, this.properties, this.__meta, (object)((IFn)EqwGame.AssocVar.getRawRoot()).invoke(this.__extmap, key, value));
            }
            else
            {
                result = new EqwGame(value, this.properties, this.__meta, this.__extmap);
            }

            return (Associative)(object)result;
        }

        /// <summary>
        /// The second argument is dropped, so this overload answers exactly like the one-argument
        /// _combi_types.
        /// </summary>
        public object _combi_types(object arg, object extra)
        {
            return ((IFn)EqwGame.CombiTypesVar.getRawRoot()).invoke(this.state, arg);
        }

        public object valAt(object key)
        {
            return ((ILookup)this).valAt(key, (object)null);
        }

        public object _sub_game_end_QMARK_()
        {
            return ((IFn)EqwGame.GameOverVar.getRawRoot()).invoke(this.state);
        }

        /// <summary>
        /// SelectCardsFunction cuts each move from nornerio.eqw/moves-from down to a map holding
        /// only :cards, and mapv collects them into a vector; a move without :cards becomes {}.
        /// </summary>
        public object _moves_from(object arg)
        {
            return ((IFn)EqwGame.MapvVar.getRawRoot()).invoke((object)new SelectCardsFunction(), (object)((IFn)EqwGame.MovesFromVar.getRawRoot()).invoke(this.state, arg));
        }

        /// <summary>
        /// Same key routing as Associative.assoc, returned through the IPersistentMap interface.
        /// </summary>
        IPersistentMap IPersistentMap.assoc(object key, object value)
        {
            object identical = EqwGame.IdenticalVar.getRawRoot();
            object candidate = key;
            object isState = ((IFn)identical).invoke((object)EqwGame.StateKeyword, candidate);
            EqwGame result;
            if (!(isState is bool ? (bool)isState : isState != null))
            {
                object isProperties = ((IFn)identical).invoke((object)EqwGame.PropertiesKeyword, candidate);
                result = (isProperties is bool ? (bool)isProperties : isProperties != null) ? new EqwGame(this.state, value, this.__meta, this.__extmap) : new EqwGame(this.state, this.properties, this.__meta, (object)((IFn)EqwGame.AssocVar.getRawRoot()).invoke(this.__extmap, key, value));
            }
            else
            {
                result = new EqwGame(value, this.properties, this.__meta, this.__extmap);
            }

            return (IPersistentMap)(object)result;
        }

        public object _cards(object arg)
        {
            return ((IFn)EqwGame.CardsVar.getRawRoot()).invoke(this.state, arg);
        }

        /// <summary>
        /// Only metadata changes, so the cached hash values stay valid and are copied over.
        /// </summary>
        public IObj withMeta(IPersistentMap meta)
        {
            return (IObj)(object)new EqwGame(this.state, this.properties, (object)meta, this.__extmap, this.__hash, this.__hasheq);
        }

        /// <summary>
        /// Enumerates entries through a wrapper over the IDictionary view of this record.
        /// </summary>
        System.Collections.IDictionaryEnumerator System.Collections.IDictionary.GetEnumerator()
        {
            return (System.Collections.IDictionaryEnumerator)(object)new ImmutableDictionaryEnumerator((System.Collections.IDictionary)(object)this);
        }

        IPersistentCollection IPersistentCollection.cons(object entry)
        {
            return (IPersistentCollection)(object)((IFn)(object)RT.var("clojure.core", "imap-cons")).invoke((object)this, entry);
        }

        public void Clear()
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Values is a set, so equal values collapse: if state and properties are equal and the
        /// extension map is null, Count is 2 but Values holds 1 item.
        /// </summary>
        public System.Collections.ICollection Values
        {
            get
            {
                return (System.Collections.ICollection)(object)((IFn)EqwGame.SetVar.getRawRoot()).invoke((object)((IFn)EqwGame.ValsVar.getRawRoot()).invoke((object)this));
            }
        }

        public object _possible_moves(object arg)
        {
            return ((IFn)EqwGame.PossibleMovesVar.getRawRoot()).invoke(this.state, arg);
        }

        /// <summary>
        /// Missing keys read as null; writing throws because the record is read-only.
        /// </summary>
        public object this[object key]
        {
            get
            {
                return ((ILookup)this).valAt(key);
            }
            set
            {
                throw new System.NotSupportedException();
            }
        }

        /// <summary>
        /// Unlike the other two-argument protocol methods, this one forwards both arguments.
        /// </summary>
        public object _instantiate_moves(object arg, object extra)
        {
            return ((IFn)EqwGame.InstantiateMovesVar.getRawRoot()).invoke(this.state, arg, extra);
        }

        /// <summary>
        /// Uses the record itself as the not-found marker, since valAt returns it only when the key
        /// is absent. :state and :properties always count as present, even when their fields are
        /// null.
        /// </summary>
        public bool containsKey(object key)
        {
            return !Util.identical((object)this, (object)((ILookup)this).valAt(key, (object)this));
        }

        /// <summary>
        /// The second argument is dropped; robot-move sees only the state and the first argument.
        /// </summary>
        public object _robot_move(object arg, object extra)
        {
            return ((IFn)EqwGame.RobotMoveVar.getRawRoot()).invoke(this.state, arg);
        }

        /// <summary>
        /// Two fixed fields plus the extension entries; a null extension map counts as 0.
        /// </summary>
        public int Count
        {
            get
            {
                return ((IPersistentMap)this).count();
            }
        }

        public object _combi_types(object arg)
        {
            return ((IFn)EqwGame.CombiTypesVar.getRawRoot()).invoke(this.state, arg);
        }

        public IPersistentMap meta()
        {
            return (IPersistentMap)this.__meta;
        }

        public object _order_by_strength(object arg)
        {
            return ((IFn)EqwGame.OrderByStrengthVar.getRawRoot()).invoke(this.state, arg);
        }

        /// <summary>
        /// Equality holds only within this record type. Identical objects are equal. An object of
        /// another class is not equal, and that includes null and any plain map with the same
        /// entries. Otherwise state, properties and extension map are compared with clojure.core/=
        /// in that order, stopping at the first mismatch.
        /// </summary>
        public bool equiv(object other)
        {
            bool same = Util.identical((object)this, other);
            object result;
            if (!same)
            {
                if (!Util.identical(((IFn)EqwGame.ClassVar.getRawRoot()).invoke((object)this), ((IFn)EqwGame.ClassVar.getRawRoot()).invoke(other)))
                {
                    result = null;
                }
                else
                {
                    EqwGame that = (EqwGame)other;
                    object stateEqual = ((IFn)EqwGame.EqualsVar.getRawRoot()).invoke(this.state, that.state);
                    if (!(stateEqual is bool ? (bool)stateEqual : stateEqual != null))
                    {
                        result = stateEqual;
                    }
                    else
                    {
                        object propertiesEqual = ((IFn)EqwGame.EqualsVar.getRawRoot()).invoke(this.properties, that.properties);
                        result = (propertiesEqual is bool ? (bool)propertiesEqual : propertiesEqual != null) ? (object)((IFn)EqwGame.EqualsVar.getRawRoot()).invoke(this.__extmap, that.__extmap) : propertiesEqual;
                    }
                }
            }
            else
            {
                result = same ? (object)Constants.True : (object)Constants.False;
            }

            return RT.booleanCast(result);
        }

        /// <summary>
        /// A move whose :cards value is truthy has that value turned into a set first, so {:cards
        /// [c1 c2]} is passed on as {:cards #{c1 c2}}. A missing or nil :cards leaves the move as
        /// it is.
        /// </summary>
        public object _advance(object move)
        {
            object original = move;
            object cards = ((IFn)(object)EqwGame.CardsKeyword).invoke(move);
            object normalized = ((cards is bool ? (bool)cards : cards != null) ? (object)((IFn)EqwGame.UpdateVar.getRawRoot()).invoke(original, (object)EqwGame.CardsKeyword, EqwGame.SetVar.getRawRoot()) : original);
            object nextState = ((IFn)EqwGame.AdvanceMoveWithCompatibleVar.getRawRoot()).invoke(this.state, normalized);
            // The new game keeps the properties but drops metadata and extension entries.
            return new EqwGame(nextState, this.properties);
        }

        public bool IsFixedSize
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// All three count methods agree: 2 plus the extension map's count.
        /// </summary>
        int IPersistentCollection.count()
        {
            return 2 + RT.count(this.__extmap);
        }

        int Counted.count()
        {
            return 2 + RT.count(this.__extmap);
        }

        public void Add(object key, object value)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Keys are unique, so this set always has Count items.
        /// </summary>
        public System.Collections.ICollection Keys
        {
            get
            {
                return (System.Collections.ICollection)(object)((IFn)EqwGame.SetVar.getRawRoot()).invoke((object)((IFn)EqwGame.KeysVar.getRawRoot()).invoke((object)this));
            }
        }

        int IPersistentMap.count()
        {
            return 2 + RT.count(this.__extmap);
        }

        /// <summary>
        /// Compares entry by entry against any map. Unlike equiv, a plain map with the same :state,
        /// :properties and extra entries can be Equals to this record.
        /// </summary>
        public override bool Equals(object other)
        {
            return APersistentMap.mapEquals((IPersistentMap)(object)this, other);
        }

        public bool IsSynchronized
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Same lazy caching as GetHashCode, but the map hasheq is xored with a fixed constant. As
        /// a result, this record and a plain map with equal entries normally get different hasheq
        /// values.
        /// </summary>
        public int hasheq()
        {
            int cached = this.__hasheq;
            int result;
            if (!Numbers.isZero((long)cached))
            {
                result = cached;
            }
            else
            {
                int computed = (int)Numbers.xor(-1874256694L, (long)APersistentMap.mapHasheq((IPersistentMap)(object)this));
                this.__hasheq = computed;
                result = computed;
            }

            return result;
        }

        /// <summary>
        /// Copying out is not supported and throws InvalidOperationException.
        /// </summary>
        public void CopyTo(System.Array array, int index)
        {
            throw new System.InvalidOperationException();
        }

        public object _player_count()
        {
            return ((IFn)EqwGame.PlayerCountVar.getRawRoot()).invoke(this.state);
        }

        /// <summary>
        /// Fast path for the two fields: the low bit of the key's hasheq picks a branch, and a
        /// reference compare against the interned keyword confirms it, since equal keywords are the
        /// same instance. Any other key, including non-keywords, is looked up in the extension map,
        /// where a null map yields notFound.
        /// </summary>
        public object valAt(object key, object notFound)
        {
            object candidate = key;
            switch (Util.hasheq(candidate) & 1)
            {
                case 0:
                    if (candidate == (object)EqwGame.PropertiesKeyword)
                    {
                        return this.properties;
                    }

                    break;
                case 1:
                    if (candidate == (object)EqwGame.StateKeyword)
                    {
                        return this.state;
                    }

                    break;
            }

            return RT.@get(this.__extmap, key, notFound);
        }

        /// <summary>
        /// Same not-found marker as containsKey; returns null for an absent key and otherwise a
        /// fresh MapEntry.
        /// </summary>
        public IMapEntry entryAt(object key)
        {
            object value = ((ILookup)this).valAt(key, (object)this);
            return (IMapEntry)(object)(Util.identical((object)this, value) ? null : MapEntry.create(key, value));
        }

        /// <summary>
        /// Uses the same game-over? test as _sub_game_end_QMARK_.
        /// </summary>
        public object _end_QMARK_()
        {
            return ((IFn)EqwGame.GameOverVar.getRawRoot()).invoke(this.state);
        }

        /// <summary>
        /// The second bit of the kind's hasheq narrows the check to one keyword. For :state the
        /// value is ignored and a new game is returned whose state hides other players' hand cards
        /// from player, then the bottom cards. For :move the bury move is hidden first, and that
        /// result goes to hide-take-bottom-move, which returns a move rather than a game. Any other
        /// kind returns value unchanged.
        /// </summary>
        public object _hide_should_not_know(object player, object kind, object value)
        {
            object candidate = kind;
            switch (Util.hasheq(candidate) >> 1 & 1)
            {
                case 0:
                    if (candidate == (object)EqwGame.StateKeyword)
                    {
                        // The hidden game keeps the properties but not metadata or extension
                        // entries.
                        return new EqwGame((object)((IFn)EqwGame.HideBottomCardsVar.getRawRoot()).invoke((object)((IFn)EqwGame.HideOthersHandCardsVar.getRawRoot()).invoke(this.state, player), player), this.properties);
                    }

                    break;
                case 1:
                    if (candidate == (object)EqwGame.MoveKeyword)
                    {
                        return ((IFn)EqwGame.HideTakeBottomMoveVar.getRawRoot()).invoke(this.state, player, (object)((IFn)EqwGame.HideBuryMoveVar.getRawRoot()).invoke(this.state, player, value));
                    }

                    break;
            }

            return value;
        }

        public object _properties()
        {
            return this.properties;
        }

        /// <summary>
        /// No empty instance is built; this always throws, with a message naming the type.
        /// </summary>
        public IPersistentCollection empty()
        {
            throw new System.InvalidOperationException((string)((IFn)EqwGame.StrVar.getRawRoot()).invoke((object)"Can't create empty: ", (object)"nornerio.eqw_api.EqwGame"));
        }

        public object _next_acts()
        {
            return ((IFn)EqwGame.NextActsVar.getRawRoot()).invoke(this.state);
        }

        /// <summary>
        /// Adds a key only if absent and otherwise throws System.Exception. Since containsKey is
        /// always true for :state and :properties, assocEx with either key always throws. The assoc
        /// itself goes through a per-thread call site.
        /// </summary>
        public IPersistentMap assocEx(object key, object value)
        {
            object result;
            if (!((Associative)this).containsKey(key))
            {
                // The call site is ThreadStatic, so each thread finds null here once and creates
                // its own.
                if ((object)EqwGame.AssocCallsite == null)
                {
                    EqwGame.AssocCallsite = new CallsiteInstanceMethod02("assoc");
                }

                result = EqwGame.AssocCallsite.Invoke((object)this, key, value);
            }
            else
            {
                throw new System.Exception("Key already present");
            }

            return (IPersistentMap)result;
        }

        /// <summary>
        /// Returns a thunk that remembers this record's class for :properties or :state. It returns
        /// null for every other keyword, extension-map keys included. Key selection works as in
        /// valAt.
        /// </summary>
        public ILookupThunk getLookupThunk(Keyword key)
        {
            object gameClass = ((IFn)EqwGame.ClassVar.getRawRoot()).invoke((object)this);
            object candidate = key;
            switch (Util.hasheq(candidate) & 1)
            {
                case 0:
                    if (candidate == (object)EqwGame.PropertiesKeyword)
                    {
                        return new PropertiesLookupThunk(gameClass);
                    }

                    break;
                case 1:
                    if (candidate == (object)EqwGame.StateKeyword)
                    {
                        return new StateLookupThunk(gameClass);
                    }

                    break;
            }

            return null;
        }

        public void Remove(object key)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// The four readonly fields never change after construction; only the two hash caches below
        /// are written later.
        /// </summary>
        public readonly object state;

        public readonly object properties;

        public readonly object __meta;

        public readonly object __extmap;

        /// <summary>
        /// Cache for GetHashCode; 0 means not computed.
        /// </summary>
        public int __hash;

        /// <summary>
        /// Cache for hasheq; 0 means not computed.
        /// </summary>
        public int __hasheq;

        /// <summary>
        /// Resolves every keyword and Var once. RT.var interns a Var that does not exist yet, so
        /// nornerio.eqw need not be loaded here. Its functions must have roots before any protocol
        /// method is called.
        /// </summary>
        static EqwGame()
        {
            EqwGame.PropertiesKeyword = Keyword.intern((string)null, "properties");
            EqwGame.CtorKeyword = Keyword.intern((string)null, "ctor");
            EqwGame.DeckKeyword = Keyword.intern((string)null, "deck");
            EqwGame.MoveKeyword = Keyword.intern((string)null, "move");
            EqwGame.StateKeyword = Keyword.intern((string)null, "state");
            EqwGame.FinalKeyword = Keyword.intern((string)null, "final");
            EqwGame.RulesKeyword = Keyword.intern((string)null, "rules");
            EqwGame.RecordsKeyword = Keyword.intern((string)null, "records");
            EqwGame.CardsKeyword = Keyword.intern((string)null, "cards");
            EqwGame.RoundsKeyword = Keyword.intern((string)null, "rounds");
            EqwGame.MovesFromVar = RT.var("nornerio.eqw", "moves-from");
            EqwGame.OnTurnMovesVar = RT.var("nornerio.eqw", "on-turn-moves");
            EqwGame.HideTakeBottomMoveVar = RT.var("nornerio.eqw", "hide-take-bottom-move");
            EqwGame.IntoVar = RT.var("clojure.core", "into");
            EqwGame.SetVar = RT.var("clojure.core", "set");
            EqwGame.CardsVar = RT.var("nornerio.eqw", "cards");
            EqwGame.CalcScoreVar = RT.var("nornerio.eqw", "calc-score");
            EqwGame.SelectKeysVar = RT.var("clojure.core", "select-keys");
            EqwGame.ContainsVar = RT.var("clojure.core", "contains?");
            EqwGame.MapvVar = RT.var("clojure.core", "mapv");
            EqwGame.NotEmptyVar = RT.var("clojure.core", "not-empty");
            EqwGame.PlayerCountVar = RT.var("nornerio.eqw", "player-count");
            EqwGame.DatafyVar = RT.var("nornerio.eqw.utils", "datafy");
            EqwGame.OrderByStrengthVar = RT.var("nornerio.eqw", "order-by-strength");
            EqwGame.StrVar = RT.var("clojure.core", "str");
            EqwGame.AdvanceMoveWithCompatibleVar = RT.var("nornerio.eqw", "advance-move-with-compatible");
            EqwGame.IntVar = RT.var("clojure.core", "int");
            EqwGame.ValsVar = RT.var("clojure.core", "vals");
            EqwGame.ClassVar = RT.var("clojure.core", "class");
            EqwGame.RobotMoveVar = RT.var("nornerio.eqw", "robot-move");
            EqwGame.NextActsVar = RT.var("nornerio.eqw", "next-acts");
            EqwGame.NotVar = RT.var("clojure.core", "not");
            EqwGame.CombiTypesVar = RT.var("nornerio.eqw", "combi-types");
            EqwGame.InstantiateMovesVar = RT.var("nornerio.eqw", "instantiate-moves");
            EqwGame.WinnerVar = RT.var("nornerio.eqw", "winner");
            EqwGame.UpdateVar = RT.var("clojure.core", "update");
            EqwGame.WithMetaVar = RT.var("clojure.core", "with-meta");
            EqwGame.HideBottomCardsVar = RT.var("nornerio.eqw", "hide-bottom-cards");
            EqwGame.ConcatVar = RT.var("clojure.core", "concat");
            EqwGame.SummaryVar = RT.var("nornerio.eqw", "summary");
            EqwGame.AssocVar = RT.var("clojure.core", "assoc");
            EqwGame.HideBuryMoveVar = RT.var("nornerio.eqw", "hide-bury-move");
            EqwGame.SeqVar = RT.var("clojure.core", "seq");
            EqwGame.DissocVar = RT.var("clojure.core", "dissoc");
            EqwGame.IdenticalVar = RT.var("clojure.core", "identical?");
            EqwGame.GameOverVar = RT.var("nornerio.eqw", "game-over?");
            EqwGame.HideOthersHandCardsVar = RT.var("nornerio.eqw", "hide-others-hand-cards");
            EqwGame.CountVar = RT.var("clojure.core", "count");
            EqwGame.PlusVar = RT.var("clojure.core", "+");
            EqwGame.EqualsVar = RT.var("clojure.core", "=");
            EqwGame.PossibleMovesVar = RT.var("nornerio.eqw", "possible-moves");
            EqwGame.KeysVar = RT.var("clojure.core", "keys");
            EqwGame.UpdateInVar = RT.var("clojure.core", "update-in");
        }

        /// <summary>
        /// Starts null on every thread and is filled in by assocEx.
        /// </summary>
        [ThreadStatic]
        internal static CallsiteInstanceMethod02 AssocCallsite;

        internal static Keyword PropertiesKeyword;

        internal static Keyword CtorKeyword;

        internal static Keyword DeckKeyword;

        internal static Keyword MoveKeyword;

        internal static Keyword StateKeyword;

        internal static Keyword FinalKeyword;

        internal static Keyword RulesKeyword;

        internal static Keyword RecordsKeyword;

        internal static Keyword CardsKeyword;

        internal static Keyword RoundsKeyword;

        internal static Var MovesFromVar;

        internal static Var OnTurnMovesVar;

        internal static Var HideTakeBottomMoveVar;

        internal static Var IntoVar;

        internal static Var SetVar;

        internal static Var CardsVar;

        internal static Var CalcScoreVar;

        internal static Var SelectKeysVar;

        internal static Var ContainsVar;

        internal static Var MapvVar;

        internal static Var NotEmptyVar;

        internal static Var PlayerCountVar;

        internal static Var DatafyVar;

        internal static Var OrderByStrengthVar;

        internal static Var StrVar;

        internal static Var AdvanceMoveWithCompatibleVar;

        internal static Var IntVar;

        internal static Var ValsVar;

        internal static Var ClassVar;

        internal static Var RobotMoveVar;

        internal static Var NextActsVar;

        internal static Var NotVar;

        internal static Var CombiTypesVar;

        internal static Var InstantiateMovesVar;

        internal static Var WinnerVar;

        internal static Var UpdateVar;

        internal static Var WithMetaVar;

        internal static Var HideBottomCardsVar;

        internal static Var ConcatVar;

        internal static Var SummaryVar;

        internal static Var AssocVar;

        internal static Var HideBuryMoveVar;

        internal static Var SeqVar;

        internal static Var DissocVar;

        internal static Var IdenticalVar;

        internal static Var GameOverVar;

        internal static Var HideOthersHandCardsVar;

        internal static Var CountVar;

        internal static Var PlusVar;

        internal static Var EqualsVar;

        internal static Var PossibleMovesVar;

        internal static Var KeysVar;

        internal static Var UpdateInVar;

    }

}

/// <summary>
/// Lookup thunk for :properties. get returns the field only when the target's class is identical to
/// the captured class. Otherwise it returns the thunk itself, which is how an ILookupThunk reports
/// a miss.
/// </summary>
public sealed class PropertiesLookupThunk : IObj, ILookupThunk
{
    public PropertiesLookupThunk(object gameClass)
    {
        this.gclass = gameClass;
    }

    /// <summary>
    /// Used by withMeta; the captured class is kept.
    /// </summary>
    public PropertiesLookupThunk(IPersistentMap meta, object gameClass)
        : this(gameClass)
    {
        this._meta = meta;
    }

    public object get(object target)
    {
        return Util.identical((object)((IFn)EqwGame.ClassVar.getRawRoot()).invoke(target), gclass) ? ((EqwGame)target).properties : (object)this;
    }

    public IObj withMeta(IPersistentMap meta)
    {
        return new PropertiesLookupThunk(meta, gclass);
    }

    public IPersistentMap meta()
    {
        return this._meta;
    }

    object gclass;

    IPersistentMap _meta;
}

/// <summary>
/// Same as PropertiesLookupThunk, but yields the state field.
/// </summary>
public sealed class StateLookupThunk : IObj, ILookupThunk
{
    public StateLookupThunk(object gameClass)
    {
        this.gclass = gameClass;
    }

    public StateLookupThunk(IPersistentMap meta, object gameClass)
        : this(gameClass)
    {
        this._meta = meta;
    }

    public object get(object target)
    {
        return Util.identical((object)((IFn)EqwGame.ClassVar.getRawRoot()).invoke(target), gclass) ? ((EqwGame)target).state : (object)this;
    }

    public IObj withMeta(IPersistentMap meta)
    {
        return new StateLookupThunk(meta, gclass);
    }

    public IPersistentMap meta()
    {
        return this._meta;
    }

    object gclass;

    IPersistentMap _meta;
}

/// <summary>
/// Cuts one move down to {:cards ...} via select-keys; a move without :cards, or a null move, gives
/// {}.
/// </summary>
public class SelectCardsFunction : AFunction
{
    static SelectCardsFunction()
    {
        CardsKeyword = Keyword.intern((string)null, "cards");
        SelectKeysVar = RT.var("clojure.core", "select-keys");
    }

    public SelectCardsFunction()
    {
    }
    public override object invoke(object move)
    {
        return ((IFn)SelectKeysVar.getRawRoot()).invoke(move, RT.vector(CardsKeyword));
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }

        return true;
    }

    internal static Keyword CardsKeyword;

    internal static Var SelectKeysVar;
}

/// <summary>
/// Applies nornerio.eqw.utils/datafy to each card and returns a vector; null or empty cards give
/// [].
/// </summary>
public class DatafyCardsFunction : AFunction
{
    static DatafyCardsFunction()
    {
        MapvVar = RT.var("clojure.core", "mapv");
        DatafyVar = RT.var("nornerio.eqw.utils", "datafy");
    }

    public DatafyCardsFunction()
    {
    }

    public override object invoke(object cards)
    {
        return ((IFn)MapvVar.getRawRoot()).invoke(DatafyVar.getRawRoot(), cards);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }

        return true;
    }

    internal static Var MapvVar;

    internal static Var DatafyVar;
}

/// <summary>
/// Builds a game from a state and properties with no metadata or extension entries; invoke goes
/// through the typed path.
/// </summary>
public class StateGameFactory : AFunction, Function<nornerio.eqw_api.EqwGame, object, object>
{
    public StateGameFactory()
    {
    }

    public override nornerio.eqw_api.EqwGame invokeTyped(object state, object properties)
    {
        return new nornerio.eqw_api.EqwGame(state, properties);
    }

    public override object invoke(object state, object properties)
    {
        return invokeTyped(state, properties);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 2)
        {
            return false;
        }

        return true;
    }
}

/// <summary>
/// Builds a game from a map: :state and :properties become fields and everything else becomes the
/// extension map.
/// </summary>
public class GameFromMapFunction : AFunction, Function<nornerio.eqw_api.EqwGame, object>
{
    static GameFromMapFunction()
    {
        IntoVar = RT.var("clojure.core", "into");
        InstanceCheckVar = RT.var("clojure.core", "instance?");
    }

    public GameFromMapFunction()
    {
    }

    public override nornerio.eqw_api.EqwGame invokeTyped(object map)
    {
        // A map that is already a MapEquivalence is used as is. Anything else, such as a sequence
        // of [key value] pairs, is first poured into an empty array map, so [[:state s]
        // [:properties p]] becomes {:state s :properties p}.
        return nornerio.eqw_api.EqwGame.create((IPersistentMap)(map is MapEquivalence ? map : ((IFn)IntoVar.getRawRoot()).invoke(PersistentArrayMap.EMPTY, map)));
    }

    public override object invoke(object map)
    {
        return invokeTyped(map);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }

        return true;
    }

    internal static Var IntoVar;

    internal static Var InstanceCheckVar;
}

/// <summary>
/// Same body as StateGameFactory: two arguments to a new game.
/// </summary>
public class StatePairGameFactory : AFunction, Function<nornerio.eqw_api.EqwGame, object, object>
{
    public StatePairGameFactory()
    {
    }

    public override nornerio.eqw_api.EqwGame invokeTyped(object state, object properties)
    {
        return new nornerio.eqw_api.EqwGame(state, properties);
    }

    public override object invoke(object state, object properties)
    {
        return invokeTyped(state, properties);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 2)
        {
            return false;
        }

        return true;
    }
}

/// <summary>
/// Resolves its keywords and Vars once. The game is built through the nornerio.eqw-api/eqw-game Var
/// rather than EqwGame directly, so a redefinition of that Var is picked up.
/// </summary>
public class GameRuleConfigFunction : AFunction
{
    static GameRuleConfigFunction()
    {
        RuleKeyword = Keyword.intern((string)null, "rule");
        StartKeyword = Keyword.intern((string)null, "start");
        ActKeyword = Keyword.intern((string)null, "act");
        RulesKeyword = Keyword.intern((string)null, "rules");
        RuleOptsKeyword = Keyword.intern((string)null, "rule-opts");
        GameTypeKeyword = Keyword.intern((string)null, "game-type");
        ShuffleKeyword = Keyword.intern((string)null, "shuffle?");
        SimpleRulesKeyword = Keyword.intern((string)null, "simple-rules");
        AdvanceVar = RT.var("norsavel.game-protocols.game", "-advance");
        EqwGameVar = RT.var("nornerio.eqw-api", "eqw-game");
        MergeVar = RT.var("clojure.core", "merge");
        SeqVar = RT.var("clojure.core", "seq");
        IsSeqVar = RT.var("clojure.core", "seq?");
        GameStateVar = RT.var("nornerio.eqw", "game-state");
    }

    public GameRuleConfigFunction()
    {
    }
    /// <summary>
    /// Builds the game of the properties: the rules given under :rules, with :rule the game type,
    /// :rule-opts the options (or the simple rules) and :shuffle? passed to the deal, make the
    /// state; the game is then started with the :start act, which deals.
    /// </summary>
    public override object invoke(object properties)
    {
        object isSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(properties);
        // A seq argument is read as alternating keys and values, so (:game-type :eqw :shuffle?
        // false) becomes {:game-type :eqw :shuffle? false}. Only this converted map feeds the
        // spec; the game keeps the original argument as its properties.
        object props = RT.booleanCast(isSeq) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(properties)) : properties;
        object ruleOpts = RT.get(props, RuleOptsKeyword);
        // merge lets the right map win, so :rule and :rule-opts override the same keys in :rules,
        // and :rule-opts falls back to :simple-rules when it is nil or false. With {:rules {:a 1}
        // :game-type :eqw :simple-rules s} the spec is {:a 1 :rule :eqw :rule-opts s}. A nil
        // :rules just yields the second map.
        object spec = ((IFn)MergeVar.getRawRoot()).invoke(RT.get(props, RulesKeyword), RT.mapUniqueKeys(RuleKeyword, RT.get(props, GameTypeKeyword), RuleOptsKeyword, RT.booleanCast(ruleOpts) ? ruleOpts : RT.get(props, SimpleRulesKeyword)));
        // Only a nil :shuffle? is skipped; false is kept and sent on as {:shuffle? false}, and any
        // :deal already in the spec is replaced whole.
        object shuffle = RT.get(props, ShuffleKeyword);
        // The deal's own option: whether gen-deck shuffles.
        if (shuffle != null) spec = RT.assoc(spec, Keyword.intern(null, "deal"), RT.mapUniqueKeys(ShuffleKeyword, shuffle));
        // The state comes from nornerio.eqw/game-state on the spec, and the game is wrapped with
        // the original properties argument.
        object game = ((IFn)EqwGameVar.getRawRoot()).invoke(((IFn)GameStateVar.getRawRoot()).invoke(spec), properties);
        // The value returned is the game after the start act, not the unstarted game.
        return ((IFn)AdvanceVar.getRawRoot()).invoke(game, RT.mapUniqueKeys(ActKeyword, StartKeyword));
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }

        return true;
    }

    internal static Keyword RuleKeyword;

    internal static Keyword StartKeyword;

    internal static Keyword ActKeyword;

    internal static Keyword RulesKeyword;

    internal static Keyword RuleOptsKeyword;

    internal static Keyword GameTypeKeyword;

    internal static Keyword ShuffleKeyword;

    internal static Keyword SimpleRulesKeyword;

    internal static Var AdvanceVar;

    internal static Var EqwGameVar;

    internal static Var MergeVar;

    internal static Var SeqVar;

    internal static Var IsSeqVar;

    internal static Var GameStateVar;
}
