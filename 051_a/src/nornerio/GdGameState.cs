/*
 * Holds one game state as an immutable record that also behaves as a persistent map. It has six
 * named fields (rules, players, on-turn, next-acts, end? and extension) and an extra-keys map for
 * any other key. Lookups on field keys switch on a few bits of the key's hash and then confirm by
 * reference, so only the keywords interned in the static constructor reach a field; every other
 * key goes to the extras. Each change builds a new instance with both hash caches reset, while
 * withMeta keeps them. The underscore-prefixed game methods read the fields and pass them to
 * Clojure functions resolved once into static Vars, chaining them into move choice, card views,
 * scoring and summaries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Magic;
using clojure.lang;
using clojure.core.protocols;

namespace nornerio
{
    namespace gd
    {
        public partial class GdGameState : Associative, GameState, IObj, IPersistentMap, ILookup, IDictionary, IPersistentCollection, Datafiable, IRecord, IHashEq, IKeywordLookup, Counted
        {
            /// <summary>
            /// The six public readonly fields are the record's fixed keys. They always count toward
            /// the map size and always appear in seq, even when null.
            /// </summary>
            public readonly object rules;
            public readonly object players;
            public readonly object OnTurn;
            public readonly object NextActs;
            public readonly object EndFlag;
            public readonly object extension;
            /// <summary>
            /// Metadata map. It takes no part in equality or hashing, which is why withMeta can
            /// carry the cached hashes across.
            /// </summary>
            public readonly object __meta;
            /// <summary>
            /// Holds every non-field key. It is null when there are none: create and without both
            /// turn an empty remainder into null, and RT.count and RT.get treat null as an empty
            /// map.
            /// </summary>
            public readonly object __extmap;
            
            /// <summary>
            /// Cached GetHashCode result, where zero means not yet computed. A map whose real hash
            /// is zero is therefore recomputed on every call.
            /// </summary>
            public Int32 __hash;
            
            /// <summary>
            /// Cached hasheq result, with the same rule that zero means unset.
            /// </summary>
            public Int32 __hasheq;
            
            /// <summary>
            /// Keywords interned once in the static constructor. Keyword.intern returns the single
            /// shared instance for a name, so the field dispatch in assoc, valAt and getLookupThunk
            /// can compare keys with == and identical? instead of value equality.
            /// </summary>
            internal static Keyword WinPosKey;
            
            internal static Keyword TurnFinishKey;
            
            internal static Keyword FlopCardsKey;
            
            internal static Keyword DoubleDownLoseKey;
            
            internal static Keyword StartLineKey;
            
            internal static Keyword SourceSpanKey;
            
            internal static Keyword InitBaseScoreKey;
            
            internal static Keyword OnTurnKey;
            
            internal static Keyword UseBaseScoreKey;
            
            internal static Keyword ReplaceKey;
            
            internal static Keyword TableCardsKey;
            
            internal static Keyword WinnerKey;
            
            internal static Keyword EndKey;
            
            internal static Keyword PlayerCountKey;
            
            internal static Keyword ShowHandCardsKey;
            
            internal static Keyword MovesKey;
            
            internal static Keyword LoserKey;
            
            internal static Keyword DoubleDownKey;
            
            internal static Keyword WinOrderKey;
            
            internal static Keyword EndColumnKey;
            
            internal static Keyword TotalPointsKey;
            
            internal static Keyword DeclareAddBaseScoreMovesKey;
            
            internal static Keyword WinPointKey;
            
            internal static Keyword PosKey;
            
            internal static Keyword FinishOrderKey;
            
            internal static Keyword TypeKey;
            
            internal static Keyword PassAKey;
            
            internal static Keyword HandKey;
            
            internal static Keyword ActKey;
            
            internal static Keyword FinishOrdersKey;
            
            internal static Keyword RulesKey;
            
            internal static Keyword FlopCardKey;
            
            internal static Keyword ColumnKey;
            
            internal static Keyword UpgradeKey;
            
            internal static Keyword CardKey;
            
            internal static Keyword WinCampKey;
            
            internal static Keyword NextActsKey;
            
            internal static Keyword ExtensionKey;
            
            internal static Keyword RoundRoleKey;
            
            internal static Keyword PassCountKey;
            
            internal static Keyword LineKey;
            
            internal static Keyword CurrCampKey;
            
            internal static Keyword FlopCardDecideLevelKey;
            
            internal static Keyword CardsKey;
            
            internal static Keyword EndLineKey;
            
            internal static Keyword DoubleDownFlagKey;
            
            internal static Keyword StylesKey;
            
            internal static Keyword StartColumnKey;
            
            internal static Keyword PlayersKey;
            
            internal static Keyword LegalCombiTypesKey;
            
            internal static Keyword FlopKey;
            
            internal static Keyword ShowHandKey;
            
            internal static Keyword CombiTypesKey;
            
            internal static Keyword PlayKey;
            
            internal static Keyword ScoreStrategyKey;
            
            internal static Keyword TotalPointKey;
            
            internal static Keyword LevelCardNumKey;
            
            internal static Keyword LookPartnerCardsKey;
            
            internal static Keyword BaseScoreKey;
            
            /// <summary>
            /// Vars resolved by namespace and name in the static constructor; their values are read
            /// at each call. Calls through getRawRoot use the root value and ignore thread-local
            /// bindings, while calls through deref see the current thread's binding if there is
            /// one.
            /// </summary>
            internal static Var MovesFromFn;
            
            internal static Var NthFn;
            
            internal static Var IntoFn;
            
            internal static Var SetFn;
            
            internal static Var SortByFn;
            
            internal static Var SelectKeysFn;
            
            internal static Var MkScoreFn;
            
            internal static Var GameResultImplFn;
            
            internal static Var SortCardsInMoveFn;
            
            internal static Var ContainsFn;
            
            internal static Var BaseScoreFn;
            
            internal static Var MergeFn;
            
            internal static Var MapvFn;
            
            internal static Var AllowActsFn;
            
            internal static Var NotEmptyFn;
            
            internal static Var RetainLargerMovesFn;
            
            internal static Var StrFn;
            
            internal static Var InstantiateMovesFn;
            
            internal static Var IntFn;
            
            internal static Var MinusFn;
            
            internal static Var AdvanceMoveWithCompatibleFn;
            
            internal static Var ValsFn;
            
            internal static Var ClassFn;
            
            internal static Var IdentityFn;
            
            internal static Var CombisToCombiTypesFn;
            
            internal static Var UnknownCardVar;
            
            internal static Var NotFn;
            
            internal static Var UpdateFn;
            
            internal static Var PartialFn;
            
            internal static Var WithMetaFn;
            
            internal static Var ConcatFn;
            
            internal static Var CardsToCombisFn;
            
            internal static Var AdvanceNewVersionMoveFn;
            
            internal static Var TurnFinishFn;
            
            internal static Var CardsImplFn;
            
            internal static Var PlayerCountImplFn;
            
            internal static Var SummaryImplFn;
            
            internal static Var SomeFn;
            
            internal static Var TakeWhileFn;
            
            internal static Var AssocFn;
            
            internal static Var SeqFn;
            
            internal static Var DissocFn;
            
            internal static Var ReverseFn;
            
            internal static Var MapFn;
            
            internal static Var IdenticalFn;
            
            internal static Var VectorFn;
            
            internal static Var OnTableCombiFn;
            
            internal static Var CountFn;
            
            internal static Var FilterVFn;
            
            internal static Var PlusFn;
            
            internal static Var SortMovesFn;
            
            internal static Var EqualsFn;
            
            internal static Var SeqPFn;
            
            internal static Var RangeFn;
            
            internal static Var RandNthFn;
            
            internal static Var FinishOrdersFn;
            
            internal static Var NotEqualsFn;
            
            internal static Var VecFn;
            
            internal static Var ShuffleFn;
            
            internal static Var MultiplyFn;
            
            internal static Var EmptyPFn;
            
            internal static Var KeysFn;
            
            internal static Var GameResultCoreFn;
            
            internal static Var TurnLastPlayFn;
            
            internal static Var MapIndexedFn;
            
            internal static Var PossibleMovesFn;
            
            /// <summary>
            /// Call site used by assocEx. [ThreadStatic] gives each thread its own instance, and it
            /// starts null on every thread, so it is created lazily in assocEx.
            /// </summary>
            [ThreadStatic]
            internal static CallsiteInstanceMethod02 AssocCallSite;
            
            /// <summary>
            /// Runs once before the type is first used, so every keyword and Var is in place before
            /// any instance method can run.
            /// </summary>
            static GdGameState()
            {
                WinPosKey = Keyword.intern(null, "win-pos");
                TurnFinishKey = Keyword.intern(null, "turn-finish?");
                FlopCardsKey = Keyword.intern(null, "flop-cards");
                DoubleDownLoseKey = Keyword.intern(null, "double-down-lose");
                StartLineKey = Keyword.intern(null, "start-line");
                SourceSpanKey = Keyword.intern(null, "source-span");
                InitBaseScoreKey = Keyword.intern(null, "init-base-score");
                OnTurnKey = Keyword.intern(null, "on-turn");
                UseBaseScoreKey = Keyword.intern(null, "use-base-score?");
                ReplaceKey = Keyword.intern(null, "replace");
                TableCardsKey = Keyword.intern(null, "table-cards");
                WinnerKey = Keyword.intern(null, "winner");
                EndKey = Keyword.intern(null, "end?");
                PlayerCountKey = Keyword.intern(null, "player-count");
                ShowHandCardsKey = Keyword.intern(null, "show-hand-cards");
                MovesKey = Keyword.intern(null, "moves");
                LoserKey = Keyword.intern(null, "loser");
                DoubleDownKey = Keyword.intern(null, "double-down");
                WinOrderKey = Keyword.intern(null, "win-order");
                EndColumnKey = Keyword.intern(null, "end-column");
                TotalPointsKey = Keyword.intern(null, "total-points");
                DeclareAddBaseScoreMovesKey = Keyword.intern(null, "declare-add-base-score-moves");
                WinPointKey = Keyword.intern(null, "win-point");
                PosKey = Keyword.intern(null, "pos");
                FinishOrderKey = Keyword.intern(null, "finish-order");
                TypeKey = Keyword.intern(null, "type");
                PassAKey = Keyword.intern(null, "pass-a?");
                HandKey = Keyword.intern(null, "hand");
                ActKey = Keyword.intern(null, "act");
                FinishOrdersKey = Keyword.intern(null, "finish-orders");
                RulesKey = Keyword.intern(null, "rules");
                FlopCardKey = Keyword.intern(null, "flop-card");
                ColumnKey = Keyword.intern(null, "column");
                UpgradeKey = Keyword.intern(null, "upgrade");
                CardKey = Keyword.intern(null, "card");
                WinCampKey = Keyword.intern(null, "win-camp");
                NextActsKey = Keyword.intern(null, "next-acts");
                ExtensionKey = Keyword.intern(null, "extension");
                RoundRoleKey = Keyword.intern(null, "round-role");
                PassCountKey = Keyword.intern(null, "pass-cnt");
                LineKey = Keyword.intern(null, "line");
                CurrCampKey = Keyword.intern(null, "curr-camp");
                FlopCardDecideLevelKey = Keyword.intern(null, "flop-card-decide-level?");
                CardsKey = Keyword.intern(null, "cards");
                EndLineKey = Keyword.intern(null, "end-line");
                DoubleDownFlagKey = Keyword.intern(null, "double-down?");
                StylesKey = Keyword.intern(null, "styles");
                StartColumnKey = Keyword.intern(null, "start-column");
                PlayersKey = Keyword.intern(null, "players");
                LegalCombiTypesKey = Keyword.intern(null, "legal-combi-types");
                FlopKey = Keyword.intern(null, "flop");
                ShowHandKey = Keyword.intern(null, "show-hand");
                CombiTypesKey = Keyword.intern(null, "combi-types");
                PlayKey = Keyword.intern(null, "play");
                ScoreStrategyKey = Keyword.intern(null, "score-strategy");
                TotalPointKey = Keyword.intern(null, "total-point");
                LevelCardNumKey = Keyword.intern(null, "level-card-num");
                LookPartnerCardsKey = Keyword.intern(null, "look-partner-cards");
                BaseScoreKey = Keyword.intern(null, "base-score");
                MovesFromFn = RT.var("nornerio.gd", "moves-from");
                NthFn = RT.var("clojure.core", "nth");
                IntoFn = RT.var("clojure.core", "into");
                SetFn = RT.var("clojure.core", "set");
                SortByFn = RT.var("clojure.core", "sort-by");
                SelectKeysFn = RT.var("clojure.core", "select-keys");
                MkScoreFn = RT.var("nornerio.gd.score", "mk-score");
                GameResultImplFn = RT.var("nornerio.gd", "-game-result");
                SortCardsInMoveFn = RT.var("nornerio.gd", "sort-cards-in-move");
                ContainsFn = RT.var("clojure.core", "contains?");
                BaseScoreFn = RT.var("nornerio.gd.core", "base-score");
                MergeFn = RT.var("clojure.core", "merge");
                MapvFn = RT.var("clojure.core", "mapv");
                AllowActsFn = RT.var("nornerio.gd.rulesets", "allow-acts");
                NotEmptyFn = RT.var("clojure.core", "not-empty");
                RetainLargerMovesFn = RT.var("nornerio.gd", "retain-larger-moves");
                StrFn = RT.var("clojure.core", "str");
                InstantiateMovesFn = RT.var("nornerio.gd", "instantiate-moves");
                IntFn = RT.var("clojure.core", "int");
                MinusFn = RT.var("clojure.core", "-");
                AdvanceMoveWithCompatibleFn = RT.var("nornerio.gd", "advance-move-with-compatible");
                ValsFn = RT.var("clojure.core", "vals");
                ClassFn = RT.var("clojure.core", "class");
                IdentityFn = RT.var("clojure.core", "identity");
                CombisToCombiTypesFn = RT.var("nornerio.gd.combination", "combis->combi-types");
                UnknownCardVar = RT.var("norsavel.poker-utils.card", "unknown-card");
                NotFn = RT.var("clojure.core", "not");
                UpdateFn = RT.var("clojure.core", "update");
                PartialFn = RT.var("clojure.core", "partial");
                WithMetaFn = RT.var("clojure.core", "with-meta");
                ConcatFn = RT.var("clojure.core", "concat");
                CardsToCombisFn = RT.var("nornerio.gd.combination", "cards->combis");
                AdvanceNewVersionMoveFn = RT.var("nornerio.gd", "advance-new-version-move");
                TurnFinishFn = RT.var("nornerio.gd.core", "turn-finish?");
                CardsImplFn = RT.var("nornerio.gd", "-cards");
                PlayerCountImplFn = RT.var("nornerio.gd", "-player-count");
                SummaryImplFn = RT.var("nornerio.gd", "-summary");
                SomeFn = RT.var("clojure.core", "some");
                TakeWhileFn = RT.var("clojure.core", "take-while");
                AssocFn = RT.var("clojure.core", "assoc");
                SeqFn = RT.var("clojure.core", "seq");
                DissocFn = RT.var("clojure.core", "dissoc");
                ReverseFn = RT.var("clojure.core", "reverse");
                MapFn = RT.var("clojure.core", "map");
                IdenticalFn = RT.var("clojure.core", "identical?");
                VectorFn = RT.var("clojure.core", "vector");
                OnTableCombiFn = RT.var("nornerio.gd", "on-table-combi");
                CountFn = RT.var("clojure.core", "count");
                FilterVFn = RT.var("clojure.core", "filterv");
                PlusFn = RT.var("clojure.core", "+");
                SortMovesFn = RT.var("nornerio.gd", "sort-moves");
                EqualsFn = RT.var("clojure.core", "=");
                SeqPFn = RT.var("clojure.core", "seq?");
                RangeFn = RT.var("clojure.core", "range");
                RandNthFn = RT.var("clojure.core", "rand-nth");
                FinishOrdersFn = RT.var("nornerio.gd.core", "finish-orders");
                NotEqualsFn = RT.var("clojure.core", "not=");
                VecFn = RT.var("clojure.core", "vec");
                ShuffleFn = RT.var("clojure.core", "shuffle");
                MultiplyFn = RT.var("clojure.core", "*");
                EmptyPFn = RT.var("clojure.core", "empty?");
                KeysFn = RT.var("clojure.core", "keys");
                GameResultCoreFn = RT.var("nornerio.gd.core", "game-result");
                TurnLastPlayFn = RT.var("nornerio.gd.core", "turn-last-play");
                MapIndexedFn = RT.var("clojure.core", "map-indexed");
                PossibleMovesFn = RT.var("nornerio.gd", "possible-moves");
            }
            
            /// <summary>
            /// Full constructor that stores values as given, with no validation. Passing a non-zero
            /// hash and hasheq seeds the caches; withMeta does this to keep them across a metadata
            /// change.
            /// </summary>
            public GdGameState(
                         object rules, 
                         object players, 
                         object onTurn, 
                         object nextActs, 
                         object endFlag, 
                         object extension, 
                         object meta, 
                         object extmap, 
                         int hash, 
                         int hasheq
            )
            {
                this.rules = rules;
                this.players = players;
                this.OnTurn = onTurn;
                this.NextActs = nextActs;
                this.EndFlag = endFlag;
                this.extension = extension;
                this.__meta = meta;
                this.__extmap = extmap;
                this.__hash = hash;
                this.__hasheq = hasheq;
            }
            
            /// <summary>
            /// Starts with empty hash caches, so the first GetHashCode or hasheq computes them.
            /// Every assoc path and the extras branch of without build through this constructor.
            /// </summary>
            public GdGameState(
                         object rules, 
                         object players, 
                         object onTurn, 
                         object nextActs, 
                         object endFlag, 
                         object extension, 
                         object meta, 
                         object extmap
            )
            : this(rules, players, onTurn, nextActs, endFlag, extension, meta, extmap, 0, 0)
            {
            }
            
            /// <summary>
            /// Plain field constructor with no metadata and no extra keys.
            /// </summary>
            public GdGameState(object rules, object players, object onTurn, object nextActs, object endFlag, object extension)
            : this(rules, players, onTurn, nextActs, endFlag, extension, null, null, 0, 0)
            {
            }
            
            /// <summary>
            /// Field names in constructor order. seq, datafy, the non-generic enumerator and the
            /// fixed count of six all rely on this same set and order.
            /// </summary>
            public static IPersistentVector getBasis()
            {
                return RT.vector(Symbol.intern(null, "rules"), Symbol.intern(null, "players"), Symbol.intern(null, "on-turn"), Symbol.intern(null, "next-acts"), Symbol.intern(null, "end?"), Symbol.intern(null, "extension"));
            }
            
            /// <summary>
            /// Builds a state from any map by taking each field key out in turn and keeping the
            /// remainder as extras. For example {:rules r :players p :x 1} gives rules r, players
            /// p, the other four fields null and extras {:x 1}. A map holding only field keys
            /// leaves extras null through RT.seqOrElse. Missing field keys become null instead of
            /// failing, and the source map's metadata is not carried over.
            /// </summary>
            public static GdGameState create(IPersistentMap map)
            {
                Keyword key = Keyword.intern(null, "rules");
                var rules = ((ILookup) map).valAt(key, null);
                map = map.without(key);
                key = Keyword.intern(null, "players");
                var players = ((ILookup) map).valAt(key, null);
                map = map.without(key);
                key = Keyword.intern(null, "on-turn");
                var onTurn = ((ILookup) map).valAt(key, null);
                map = map.without(key);
                key = Keyword.intern(null, "next-acts");
                var nextActs = ((ILookup) map).valAt(key, null);
                map = map.without(key);
                key = Keyword.intern(null, "end?");
                var endFlag = ((ILookup) map).valAt(key, null);
                map = map.without(key);
                key = Keyword.intern(null, "extension");
                var extension = ((ILookup) map).valAt(key, null);
                map = map.without(key);
                return new GdGameState(rules, players, onTurn, nextActs, endFlag, extension, null, RT.seqOrElse(map), 0, 0);
            }
            
            /// <summary>
            /// The record is immutable, so the IDictionary view reports itself read-only and its
            /// mutators throw.
            /// </summary>
            public Boolean IsReadOnly
            {
                get { return true; }
            }
            
            /// <summary>
            /// Finish orders are derived from the players field alone; rules and turn state are not
            /// passed.
            /// </summary>
            public object _finish_orders()
            {
                return ((IFn) FinishOrdersFn.getRawRoot()).invoke(this.players);
            }
            
            /// <summary>
            /// Adding an entry or a map goes through clojure.core imap-cons, which calls back into
            /// this type's assoc for each entry. Field keys therefore still land in their fields.
            /// </summary>
            IPersistentMap IPersistentMap.cons(object item)
            {
                return (IPersistentMap) (
                                         (IFn)
                                         RT.var("clojure.core", "imap-cons")
                                        ).invoke(this, item);
            }
            
            /// <summary>
            /// IDictionary.Contains uses the same sentinel logic as containsKey, so a field whose
            /// value is null still counts as present.
            /// </summary>
            public Boolean Contains(object key)
            {
                return ((Associative) this).containsKey(key);
            }
            
            /// <summary>
            /// Picks a computer move for seat pos. possible-moves is called with the flags true
            /// then false. Its result is sorted by sort-moves, with rules bound first through
            /// partial, and narrowed by retain-larger-moves. rand-nth then picks one move before
            /// sort-cards-in-move orders its cards. Because of rand-nth, two calls on the same
            /// state can return different moves. The nornerio.gd functions are read with deref, so
            /// thread bindings of them are honoured; rand-nth and partial use their root values.
            /// </summary>
            public object _robot_move(object pos)
            {
                return ((IFn) SortCardsInMoveFn.deref()).invoke
                                       (
                                        ((IFn) RandNthFn.getRawRoot()).invoke
                                        (
                                         ((IFn) RetainLargerMovesFn.deref()).invoke
                                         (
                                          ((IFn) (((IFn) PartialFn.getRawRoot()).invoke(SortMovesFn.deref(), rules))).invoke(((IFn) PossibleMovesFn.deref()).invoke(this, pos, Constants.True, Constants.False))
                                         )
                                        )
                                       );
            }
            
            /// <summary>
            /// Computes the map hash over all entries, fields plus extras, once and caches it. The
            /// instance never changes, so the cached value cannot go stale.
            /// </summary>
            public override Int32 GetHashCode()
            {
                
                var hash = this.__hash;
                
                var result = !Numbers.isZero((long) hash) ? hash : (this.__hash = APersistentMap.mapHash((IPersistentMap) this));
                
                return result;
            }
            
            /// <summary>
            /// Read-only indexer over the same lookup as valAt, returning null for an absent key.
            /// Setting always throws.
            /// </summary>
            public object this[object key]
            {
                get { return ((ILookup) this).valAt(key); }
                set { throw new NotSupportedException(); }
            }
            
            /// <summary>
            /// The player count is read straight from the rules map under :player-count, not
            /// counted from the players collection.
            /// </summary>
            public object _player_count()
            {
                return ((IFn) PlayerCountKey).invoke(this.rules);
            }
            
            /// <summary>
            /// Returns null until the end? field is truthy. Only then is the core game-result
            /// called, with rules and players.
            /// </summary>
            public object _game_result()
            {
                return RT.booleanCast(this.EndFlag) ? ((IFn) GameResultCoreFn.getRawRoot()).invoke(this.rules, this.players) : null;
            }
            
            public object SyncRoot
            {
                get { return this; }
            }
            
            public object _players()
            {
                return this.players;
            }
            
            /// <summary>
            /// Chooses how to apply a move by looking up the move's :act in the root value of
            /// allow-acts. When the lookup is truthy the move goes to advance-move-with-compatible,
            /// otherwise to advance-new-version-move. Both receive this state and the move, and
            /// their result is returned unchanged.
            /// </summary>
            public object _advance(object move)
            {
                var allowed = RT.get(AllowActsFn.getRawRoot(), ((IFn) ActKey).invoke(move));
                
                var advanceFn = !RT.booleanCast(allowed) ? AdvanceNewVersionMoveFn.deref() : AdvanceMoveWithCompatibleFn.deref();
                
                return ((IFn) advanceFn).invoke(this, move);
            }
            
            /// <summary>
            /// Returns a new state with one key replaced. The key is tested with identical? against
            /// each field keyword in the order rules, players, on-turn, next-acts, end?, extension,
            /// and the first match replaces that field. For example (assoc s :end? true) copies
            /// every other field, keeps metadata and extras, and resets both hash caches to zero.
            /// </summary>
            Associative Associative.assoc(object key, object value)
            {
                var identical = IdenticalFn.getRawRoot();
                
                var isRules = ((IFn) identical).invoke(RulesKey, key);
                
                GdGameState result;
                
                if (!RT.booleanCast(isRules))
                {
                    var isPlayers = ((IFn) identical).invoke(PlayersKey, key);
                    
                    if (!RT.booleanCast(isPlayers))
                    {
                        var isOnTurn = ((IFn) identical).invoke(OnTurnKey, key);
                        
                        if (!RT.booleanCast(isOnTurn))
                        {
                            var isNextActs = ((IFn) identical).invoke(NextActsKey, key);
                            
                            if (!RT.booleanCast(isNextActs))
                            {
                                var isEnd = ((IFn) identical).invoke(EndKey, key);
                                
                                if (!RT.booleanCast(isEnd))
                                {
                                    var isExtension = ((IFn) identical).invoke(ExtensionKey, key);
                                    
                                    // A non-field key is added with clojure.core assoc on the
                                    // extras, which creates a map when extras is null. The
                                    // extension field itself changes only for the :extension key.
                                    result = RT.booleanCast(isExtension) ? new GdGameState(rules, players, OnTurn, NextActs, EndFlag, value, __meta, __extmap) : new GdGameState(rules, players, OnTurn, NextActs, EndFlag, @extension, __meta, ((IFn) AssocFn.getRawRoot()).invoke(__extmap, key, value));
                                }
                                else
                                {
                                    result = new GdGameState(rules, players, OnTurn, NextActs, value, @extension, __meta, __extmap);
                                }
                            }
                            else
                            {
                                result = new GdGameState(rules, players, OnTurn, value, EndFlag, @extension, __meta, __extmap);
                            }
                        }
                        else
                        {
                            result = new GdGameState(rules, players, value, NextActs, EndFlag, @extension, __meta, __extmap);
                        }
                    }
                    else
                    {
                        result = new GdGameState(rules, value, OnTurn, NextActs, EndFlag, @extension, __meta, __extmap);
                    }
                }
                else
                {
                    result = new GdGameState(value, players, OnTurn, NextActs, EndFlag, @extension, __meta, __extmap);
                }
                
                return result;
            }
            
            public object valAt(object key)
            {
                return ((ILookup) this).valAt(key, null);
            }
            
            public object datafy()
            {
                return RT.mapUniqueKeys
                      (
                       RulesKey, 
                       this.rules, 
                       PlayersKey, 
                       this.players, 
                       OnTurnKey, 
                       this.OnTurn, 
                       NextActsKey, 
                       this.NextActs, 
                       EndKey, 
                       this.EndFlag, 
                       ExtensionKey, 
                       this.extension
                      );
            }
            
            /// <summary>
            /// Same field dispatch and copying as Associative.assoc, reached when the caller holds
            /// the state as an IPersistentMap. A new field has to be handled in both methods.
            /// </summary>
            IPersistentMap IPersistentMap.assoc(object key, object value)
            {
                var identical = IdenticalFn.getRawRoot();
                
                var isRules = ((IFn) identical).invoke(RulesKey, key);
                
                GdGameState result;
                
                if (!RT.booleanCast(isRules))
                {
                    var isPlayers = ((IFn) identical).invoke(PlayersKey, key);
                    
                    if (!RT.booleanCast(isPlayers))
                    {
                        var isOnTurn = ((IFn) identical).invoke(OnTurnKey, key);
                        
                        if (!RT.booleanCast(isOnTurn))
                        {
                            var isNextActs = ((IFn) identical).invoke(NextActsKey, key);
                            
                            if (!RT.booleanCast(isNextActs))
                            {
                                var isEnd = ((IFn) identical).invoke(EndKey, key);
                                
                                if (!RT.booleanCast(isEnd))
                                {
                                    var isExtension = ((IFn) identical).invoke(ExtensionKey, key);
                                    
                                    result = RT.booleanCast(isExtension) ? new GdGameState(rules, players, OnTurn, NextActs, EndFlag, value, __meta, __extmap) : new GdGameState(rules, players, OnTurn, NextActs, EndFlag, @extension, __meta, ((IFn) AssocFn.getRawRoot()).invoke(__extmap, key, value));
                                }
                                else
                                {
                                    result = new GdGameState(rules, players, OnTurn, NextActs, value, @extension, __meta, __extmap);
                                }
                            }
                            else
                            {
                                result = new GdGameState(rules, players, OnTurn, value, EndFlag, @extension, __meta, __extmap);
                            }
                        }
                        else
                        {
                            result = new GdGameState(rules, players, value, NextActs, EndFlag, @extension, __meta, __extmap);
                        }
                    }
                    else
                    {
                        result = new GdGameState(rules, value, OnTurn, NextActs, EndFlag, @extension, __meta, __extmap);
                    }
                }
                else
                {
                    result = new GdGameState(value, players, OnTurn, NextActs, EndFlag, @extension, __meta, __extmap);
                }
                
                return result;
            }
            
            /// <summary>
            /// Only the metadata changes, and metadata is not part of hash or equality, so the
            /// cached hashes are passed on instead of reset.
            /// </summary>
            public IObj withMeta(IPersistentMap meta)
            {
                return new GdGameState(this.rules, this.players, this.OnTurn, this.NextActs, this.EndFlag, this.extension, meta, this.__extmap, this.__hash, this.__hasheq);
            }
            
            /// <summary>
            /// IDictionary enumeration uses the runtime's immutable dictionary enumerator over this
            /// map.
            /// </summary>
            IDictionaryEnumerator IDictionary.GetEnumerator()
            {
                return new clojure.lang.Runtime.ImmutableDictionaryEnumerator(this);
            }
            
            /// <summary>
            /// Makes the same possible-moves call as _robot_move but with the two flags swapped to
            /// false then true. It returns the whole result rather than one chosen move.
            /// </summary>
            public object _possible_moves(object pos)
            {
                return ((IFn) PossibleMovesFn.deref()).invoke(this, pos, Constants.False, Constants.True);
            }
            
            /// <summary>
            /// The generic enumerator is not supported; enumerate through seq or the non-generic
            /// IEnumerable instead.
            /// </summary>
            public IEnumerator<IMapEntry> GetEnumerator()
            {
                throw new NotSupportedException();
            }
            
            /// <summary>
            /// Collection cons takes the same imap-cons path as IPersistentMap.cons.
            /// </summary>
            IPersistentCollection IPersistentCollection.cons(object item)
            {
                return (IPersistentCollection) (
                                                (IFn)
                                                RT.var("clojure.core", "imap-cons")
                                               ).invoke(this, item);
            }
            
            /// <summary>
            /// Masks a move for the viewer at pos. Only when the move's :act equals
            /// :look-partner-cards and its :pos differs from pos is its :cards value passed by
            /// update through a MapToUnknownCards instance; every other move is returned unchanged.
            /// For example, a :look-partner-cards move by seat 2 is masked when seen from seat 0,
            /// while seat 2 sees its own move intact.
            /// </summary>
            public object _hide_move_should_not_know(object pos, object move)
            {
                var lookPartner = ((IFn) EqualsFn.getRawRoot()).invoke(LookPartnerCardsKey, ((IFn) ActKey).invoke(move));
                
                var shouldHide = RT.booleanCast(lookPartner) ? (RT.booleanCast(((IFn) NotEqualsFn.getRawRoot()).invoke(pos, ((IFn) PosKey).invoke(move))) ? Constants.True : Constants.False) : lookPartner;
                
                return RT.booleanCast(shouldHide) ? ((IFn) UpdateFn.getRawRoot()).invoke(move, CardsKey, new MapToUnknownCards()) : move;
            }
            
            /// <summary>
            /// Mutation through the IDictionary view always throws, because the state is immutable.
            /// </summary>
            public void Clear()
            {
                throw new NotSupportedException();
            }
            
            /// <summary>
            /// Values are gathered into a set, so equal values collapse. If on-turn and next-acts
            /// are both null, for instance, the collection holds a single null.
            /// </summary>
            public ICollection Values
            {
                get
                {
                    return (ICollection) (
                                          (IFn)
                                          SetFn.getRawRoot()
                                         ).invoke(
                                                  ((IFn) ValsFn.getRawRoot()).invoke(this)
                                                 );
                }
            }
            
            /// <summary>
            /// Builds a scoring function from the rules' :score-strategy with mk-score. That
            /// function is called with null, the summary that -summary produces for this state, and
            /// the end? flag, and its result is returned.
            /// </summary>
            public object _score()
            {
                var scoreFn = ((IFn) MkScoreFn.getRawRoot()).invoke(((IFn) ScoreStrategyKey).invoke(this.rules));
                
                return ((IFn) scoreFn).invoke(null, ((IFn) SummaryImplFn.getRawRoot()).invoke(this), this.EndFlag);
            }
            
            /// <summary>
            /// A field key cannot be removed while keeping the record shape. So the state is poured
            /// into an empty array map with into, the metadata is reattached, and the key is
            /// dissoc'ed; the result is a plain map, no longer a GdGameState. Any other key keeps
            /// the record and is dropped from the extras, with not-empty turning an emptied extras
            /// map into null. For example, without :x on extras {:x 1} gives a state with null
            /// extras and a count of 6.
            /// </summary>
            public IPersistentMap without(object key)
            {
                var isField = ((IFn) ContainsFn.getRawRoot()).invoke((IPersistentSet)RT.set(OnTurnKey, EndKey, RulesKey, NextActsKey, ExtensionKey, PlayersKey), key);
                
                return (IPersistentMap) (
                                         RT.booleanCast(isField) ? 
                                         ((IFn) DissocFn.getRawRoot()).invoke(((IFn) WithMetaFn.getRawRoot()).invoke(((IFn) IntoFn.getRawRoot()).invoke(PersistentArrayMap.EMPTY, this), this.__meta), key) : 
                                         new GdGameState(rules, players, OnTurn, NextActs, EndFlag, extension, this.__meta, ((IFn) NotEmptyFn.getRawRoot()).invoke(((IFn) DissocFn.getRawRoot()).invoke(this.__extmap, key)))
                                        );
            }
            
            /// <summary>
            /// Options may come as a keyword-argument seq such as (:combi-types t :replace r),
            /// which is turned into a hash map first. A truthy :combi-types overrides the rules'
            /// :legal-combi-types, and :replace is passed along even when absent, as null. Cards
            /// are split into combinations by cards-&gt;combis, and those are reduced to their
            /// types.
            /// </summary>
            public object _combi_types(object cards, object options)
            {
                var isSeq = ((IFn) SeqPFn.getRawRoot()).invoke(options);
                
                var opts = RT.booleanCast(isSeq) ? PersistentHashMap.create((ISeq) ((IFn) SeqFn.getRawRoot()).invoke((ISeq) options)) : options;
                
                var combiTypes = RT.get(opts, CombiTypesKey);
                
                var replace = RT.get(opts, ReplaceKey);
                
                var types = RT.booleanCast(combiTypes) ? combiTypes : ((IFn) LegalCombiTypesKey).invoke(rules);
                
                return ((IFn) CombisToCombiTypesFn.getRawRoot()).invoke(((IFn) CardsToCombisFn.getRawRoot()).invoke(rules, cards, types, replace));
            }
            
            /// <summary>
            /// Non-generic enumeration walks the six field keys in basis order and then the extras'
            /// iterator.
            /// </summary>
            IEnumerator IEnumerable.GetEnumerator()
            {
                return new RecordEnumerable(this, RT.vector(RulesKey, PlayersKey, OnTurnKey, NextActsKey, EndKey, ExtensionKey), RT.iter(this.__extmap)).GetEnumerator();
            }
            
            /// <summary>
            /// Uses this instance as the not-found sentinel. A key bound to null therefore still
            /// reports true, and only an absent key returns the sentinel and reports false.
            /// </summary>
            public Boolean containsKey(object key)
            {
                return !Util.identical(this, ((ILookup) this).valAt(key, this));
            }
            
            public object _end_QMARK_()
            {
                return this.EndFlag;
            }
            
            public Int32 Count
            {
                get { return ((IPersistentMap) this).count(); }
            }
            
            /// <summary>
            /// Orders moves with sort-by, ascending under compare, using as key a MoveStrengthFn
            /// that carries this state's rules.
            /// </summary>
            public object _order_by_strength(object moves)
            {
                return ((IFn) SortByFn.getRawRoot()).invoke(new MoveStrengthFn { rules = this.rules }, moves);
            }
            
            public object _next_acts()
            {
                return this.NextActs;
            }
            
            /// <summary>
            /// Metadata is stored as object and cast here; it is null when none was set.
            /// </summary>
            public IPersistentMap meta()
            {
                return (IPersistentMap) this.__meta;
            }
            
            /// <summary>
            /// Value equality as Clojure sees it. Identical instances are equal, and instances of
            /// different classes are not, so a plain map with the same entries never equals a state
            /// here. Otherwise the six fields are compared with = in order, stopping at the first
            /// mismatch. Metadata is ignored.
            /// </summary>
            public Boolean equiv(object other)
            {
                var same = Util.identical(this, other);
                
                object result;
                
                if (!same)
                {
                    // The two class objects are compared with identical?, so any other type fails
                    // here and the method returns false.
                    if (!Util.identical(((IFn) ClassFn.getRawRoot()).invoke(this), ((IFn) ClassFn.getRawRoot()).invoke(other)))
                    {
                        result = null;
                    }
                    else
                    {
                        var state = (GdGameState) other;
                        
                        var rulesEqual = ((IFn) EqualsFn.getRawRoot()).invoke(this.rules, state.rules);
                        
                        if (!RT.booleanCast(rulesEqual))
                        {
                            result = rulesEqual;
                        }
                        else
                        {
                            var playersEqual = ((IFn) EqualsFn.getRawRoot()).invoke(this.players, state.players);
                            
                            if (!RT.booleanCast(playersEqual))
                            {
                                result = playersEqual;
                            }
                            else
                            {
                                var onTurnEqual = ((IFn) EqualsFn.getRawRoot()).invoke(this.OnTurn, state.OnTurn);
                                
                                if (!RT.booleanCast(onTurnEqual))
                                {
                                    result = onTurnEqual;
                                }
                                else
                                {
                                    var nextActsEqual = ((IFn) EqualsFn.getRawRoot()).invoke(this.NextActs, state.NextActs);
                                    
                                    if (!RT.booleanCast(nextActsEqual))
                                    {
                                        result = nextActsEqual;
                                    }
                                    else
                                    {
                                        var endEqual = ((IFn) EqualsFn.getRawRoot()).invoke(this.EndFlag, state.EndFlag);
                                        
                                        if (!RT.booleanCast(endEqual))
                                        {
                                            result = endEqual;
                                        }
                                        else
                                        {
                                            var extensionEqual = ((IFn) EqualsFn.getRawRoot()).invoke(this.extension, state.extension);
                                            
                                            // The extras are compared last, only after every field
                                            // has matched. A null extras map and an empty one are
                                            // not = in Clojure.
                                            result = RT.booleanCast(extensionEqual) ? ((IFn) EqualsFn.getRawRoot()).invoke(__extmap, state.__extmap) : extensionEqual;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    result = same ? Constants.True : Constants.False;
                }
                
                return RT.booleanCast(result);
            }
            
            public Boolean IsFixedSize
            {
                get { return true; }
            }
            
            /// <summary>
            /// Builds the view that seat pos may see. The flop cards from -cards with {:type :flop}
            /// are gathered into a set and given to a CardOrUnknown function, which is handed
            /// together with pos to an UpdatePlayerCards function. map-indexed calls that function
            /// with each player's index and player, and the results are made into a vector. A new
            /// state holding those players is returned through assoc. Line, column and source-span
            /// metadata is attached to both function objects.
            /// </summary>
            public object _hide_others_hand_cards(object pos)
            {
                var flopCards = ((IFn) SetFn.getRawRoot()).invoke(((IFn) CardsImplFn.getRawRoot()).invoke(this, RT.mapUniqueKeys(TypeKey, FlopKey)));
                
                var view = new CardOrUnknown();
                
                view.knownCards = flopCards;
                
                var viewFn = ((IObj) view).withMeta((IPersistentMap) RT.mapUniqueKeys(LineKey, 173, ColumnKey, 22, SourceSpanKey, RT.mapUniqueKeys(StartLineKey, 173, StartColumnKey, 22, EndLineKey, 173, EndColumnKey, 93)));
                
                var vec = (IFn) VecFn.getRawRoot();
                
                var mapIndexed = (IFn) MapIndexedFn.getRawRoot();
                
                var player = new UpdatePlayerCards();
                
                player.pos = pos;
                
                player.cardMapMeta = viewFn;
                
                var playerFn = ((IObj) player).withMeta((IPersistentMap) RT.mapUniqueKeys(LineKey, 175, ColumnKey, 42, SourceSpanKey, RT.mapUniqueKeys(StartLineKey, 175, StartColumnKey, 42, EndLineKey, 178, EndColumnKey, 99)));
                
                var newPlayers = vec.invoke(mapIndexed.invoke(playerFn, this.players));
                
                return ((IFn) AssocFn.getRawRoot()).invoke(this, PlayersKey, newPlayers);
            }
            
            /// <summary>
            /// The six fields always count, even when null, plus each extra key; extras {:x 1 :y 2}
            /// give a count of 8. Counted.count and IPersistentMap.count compute the same value.
            /// </summary>
            Int32 IPersistentCollection.count()
            {
                return 6 + RT.count(this.__extmap);
            }
            
            /// <summary>
            /// Only the rules, pos and the given moves are passed on; no other state field takes
            /// part.
            /// </summary>
            public object _instantiate_moves(object pos, object moves)
            {
                return ((IFn) InstantiateMovesFn.deref()).invoke(this.rules, pos, moves);
            }
            
            Int32 Counted.count()
            {
                return 6 + RT.count(this.__extmap);
            }
            
            public void Add(object key, object value)
            {
                throw new NotSupportedException();
            }
            
            /// <summary>
            /// Keys come back as a set holding the six field keywords plus each extra key.
            /// </summary>
            public ICollection Keys
            {
                get
                {
                    return (ICollection) (
                                          (IFn)
                                          SetFn.getRawRoot()
                                         ).invoke(
                                                  ((IFn) KeysFn.getRawRoot()).invoke(this)
                                                 );
                }
            }
            
            /// <summary>
            /// Assembles a summary map. The base score comes from the core base-score, given
            /// players and the rules' :init-base-score, which defaults to 1 when absent. The rules
            /// contribute :curr-camp, :level-card-num, :use-base-score? and :init-base-score, and
            /// :base-score is added only when :use-base-score? is truthy. Result details are added
            /// only when -game-result returns a truthy value; otherwise the summary holds just
            /// these rule parts.
            /// </summary>
            public object _summary()
            {
                var baseScore = ((IFn) BaseScoreFn.getRawRoot()).invoke(this.players, ((IFn) InitBaseScoreKey).invoke(this.rules, 1L));
                
                var merge = (IFn) MergeFn.getRawRoot();
                
                var ruleSummary = ((IFn) SelectKeysFn.getRawRoot()).invoke(this.rules, RT.vector(CurrCampKey, LevelCardNumKey, UseBaseScoreKey, InitBaseScoreKey));
                
                var useBaseScore = ((IFn) UseBaseScoreKey).invoke(this.rules);
                
                var baseScoreMap = RT.booleanCast(useBaseScore) ? RT.mapUniqueKeys(BaseScoreKey, baseScore) : null;
                
                var gameResult = ((IFn) GameResultImplFn.getRawRoot()).invoke(this);
                
                object resultSummary;
                
                if (!RT.booleanCast(gameResult))
                {
                    resultSummary = null;
                }
                else
                {
                    // The game result may come as a keyword-argument seq, which is turned into a
                    // hash map before its keys are read.
                    var isSeq = ((IFn) SeqPFn.getRawRoot()).invoke(gameResult);
                    
                    var result = RT.booleanCast(isSeq) ? PersistentHashMap.create((ISeq) ((IFn) SeqFn.getRawRoot()).invoke((ISeq) gameResult)) : gameResult;
                    
                    var finishOrders = RT.get(result, FinishOrdersKey);
                    
                    var winCamp = RT.get(result, WinCampKey);
                    
                    var winPoint = RT.get(result, WinPointKey);
                    
                    // Positions run from 0 to the player count minus 1; with 4 players they are 0,
                    // 1, 2 and 3. Each per-position vector below has one entry per position, in
                    // that order.
                    var positions = ((IFn) RangeFn.getRawRoot()).invoke(((IFn) PlayerCountImplFn.getRawRoot()).invoke(this));
                    
                    // The win point scaled by the base score: win-point 2 with base-score 3 gives
                    // a total point of 6.
                    var totalPoint = ((IFn) MultiplyFn.getRawRoot()).invoke(winPoint, baseScore);
                    
                    var mergeResult = (IFn) MergeFn.getRawRoot();
                    
                    var resultKeys = ((IFn) SelectKeysFn.getRawRoot()).invoke(result, RT.vector(PassAKey, WinPointKey, WinCampKey, UpgradeKey, DoubleDownFlagKey));
                    
                    // Each position is mapped through a ConditionalNegate holding win-camp and the
                    // total point, giving the per-position :total-points vector.
                    var scoreMapper = new ConditionalNegate();
                    
                    scoreMapper.flagMap = winCamp;
                    
                    scoreMapper.trueValue = totalPoint;
                    
                    var totalPoints = ((IFn) MapvFn.getRawRoot()).invoke(scoreMapper, positions);
                    
                    // Per-position player summaries come from a RoundRoleMapBuilder holding
                    // win-camp and the finish orders, mapped over the same positions.
                    var playerMapper = new RoundRoleMapBuilder();
                    
                    playerMapper.roleTest = winCamp;
                    
                    playerMapper.orderedCards = finishOrders;
                    
                    var playerSummaries = ((IFn) MapvFn.getRawRoot()).invoke(((IObj) playerMapper).withMeta((IPersistentMap) RT.mapUniqueKeys(LineKey, 143, ColumnKey, 47, SourceSpanKey, RT.mapUniqueKeys(StartLineKey, 143, StartColumnKey, 47, EndLineKey, 146, EndColumnKey, 88))), positions);
                    
                    // Per-position :styles come from a DoubleDownActionSet holding the whole
                    // normalized result and win-camp.
                    var resultMapper = new DoubleDownActionSet();
                    
                    resultMapper.result = result;
                    
                    resultMapper.doubleDownTest = winCamp;
                    
                    var styles = ((IFn) MapvFn.getRawRoot()).invoke(((IObj) resultMapper).withMeta((IPersistentMap) RT.mapUniqueKeys(LineKey, 148, ColumnKey, 47, SourceSpanKey, RT.mapUniqueKeys(StartLineKey, 148, StartColumnKey, 47, EndLineKey, 153, EndColumnKey, 55))), positions);
                    
                    var scoreMap = RT.mapUniqueKeys(TotalPointKey, totalPoint, TotalPointsKey, totalPoints, PlayersKey, playerSummaries, StylesKey, styles);
                    
                    // Merges the selected result keys (:pass-a?, :win-point, :win-camp, :upgrade
                    // and :double-down?) with the computed score map.
                    // :declare-add-base-score-moves is added from the extension when present, and
                    // on a clash the later map wins.
                    resultSummary = mergeResult.invoke(resultKeys, scoreMap, ((IFn) SelectKeysFn.getRawRoot()).invoke(this.extension, RT.vector(DeclareAddBaseScoreMovesKey)));
                }
                
                // merge skips null maps, so a missing base-score map or result summary adds
                // nothing, and later maps override any rule keys they repeat.
                return merge.invoke(ruleSummary, baseScoreMap, resultSummary);
            }
            
            int IPersistentMap.count()
            {
                return 6 + RT.count(this.__extmap);
            }
            
            /// <summary>
            /// Single-argument form: cards-&gt;combis gets only the rules and cards, with no
            /// override of combination types and no :replace option.
            /// </summary>
            public object _combi_types(object cards)
            {
                return ((IFn) CombisToCombiTypesFn.getRawRoot()).invoke(((IFn) CardsToCombisFn.getRawRoot()).invoke(this.rules, cards));
            }
            
            /// <summary>
            /// Entries come out in basis order, followed by the extras' entries. The seq is never
            /// empty, because the six field entries are always present, null values included.
            /// </summary>
            public ISeq seq()
            {
                return (ISeq) (
                               (IFn)
                               SeqFn.getRawRoot()
                              ).invoke((
                                        (IFn)
                                        ConcatFn.getRawRoot()
                                       ).invoke(
                                                RT.vector
                                                    (
                                                     new Object[]
                                                     {
                                                         MapEntry.create(RulesKey, this.rules), 
                                                         MapEntry.create(PlayersKey, this.players), 
                                                         MapEntry.create(OnTurnKey, this.OnTurn), 
                                                         MapEntry.create(NextActsKey, this.NextActs), 
                                                         MapEntry.create(EndKey, this.EndFlag), 
                                                         MapEntry.create(ExtensionKey, this.extension)
                                                     }
                                                    ), 
                                                this.__extmap));
            }
            
            /// <summary>
            /// Uses the runtime's general map comparison rather than equiv. It compares entries
            /// without requiring the same class, so a plain map holding the same entries can be
            /// equal here even though equiv returns false.
            /// </summary>
            public override Boolean Equals(object other)
            {
                return APersistentMap.mapEquals((IPersistentMap) this, other);
            }
            
            public Boolean IsSynchronized
            {
                get { return true; }
            }
            
            /// <summary>
            /// Delegates to moves-from with the whole state and pos.
            /// </summary>
            public object _moves_from(object pos)
            {
                return ((IFn) MovesFromFn.deref()).invoke(this, pos);
            }
            
            /// <summary>
            /// Computes the map's hasheq once, xors it with a fixed constant and caches the result.
            /// As with __hash, a value of zero is stored as zero and so is recomputed on the next
            /// call.
            /// </summary>
            public Int32 hasheq()
            {
                var hash = this.__hasheq;
                
                var result = !Numbers.isZero((long) hash) ? hash : (this.__hasheq = ((Int32) Numbers.xor(1775542112L, (long) APersistentMap.mapHasheq((IPersistentMap) this))));
                
                return result;
            }
            
            public void CopyTo(Array array, Int32 index)
            {
                throw new InvalidOperationException();
            }
            
            /// <summary>
            /// Returns the cards of one kind, chosen by :type in options, which may be a map or a
            /// keyword-argument seq. The switch only narrows the choice by a few bits of the type's
            /// hash; the reference check on the interned keyword decides. Any other type, including
            /// one that lands in a case without matching, returns null.
            /// </summary>
            public object _cards(object options)
            {
                var isSeq = ((IFn) SeqPFn.getRawRoot()).invoke(options);
                
                var opts = RT.booleanCast(isSeq) ? PersistentHashMap.create((ISeq) ((IFn) SeqFn.getRawRoot()).invoke((ISeq) options)) : options;
                
                var type = RT.get(opts, TypeKey);
                
                var pos = RT.get(opts, PosKey);
                
                switch (Util.hasheq(type) >> 4 & 3)
                {
                    case 0:
                        if (type == HandKey)
                        {
                            // :hand gives the :cards of the player at :pos. nth with a null
                            // default makes an out-of-range pos yield null instead of throwing.
                            return ((IFn) CardsKey).invoke(((IFn) NthFn.getRawRoot()).invoke(this.players, pos, null));
                        }
                        break;
                    
                    case 1:
                        if (type == FlopKey)
                        {
                            var decideLevel = ((IFn) FlopCardDecideLevelKey).invoke(this.rules);
                            
                            // With :flop-card-decide-level? falsy, the flop card comes from the
                            // players. The result is the first truthy :flop-card across players
                            // wrapped in a one-element vector, or null when no player has one.
                            if (!RT.booleanCast(decideLevel))
                            {
                                var flopCards = ((IFn) MapFn.getRawRoot()).invoke(FlopCardKey, this.players);
                                
                                var card = Util.identical(flopCards, null) ? null : ((IFn) SomeFn.getRawRoot()).invoke(IdentityFn.getRawRoot(), flopCards);
                                
                                return Util.identical(card, null) ? null : ((IFn) VectorFn.getRawRoot()).invoke(card);
                            }
                            
                            // Otherwise the flop cards come from the rules' :flop-cards, keeping
                            // each entry's :card in order.
                            return ((IFn) MapvFn.getRawRoot()).invoke(CardKey, ((IFn) FlopCardsKey).invoke(this.rules));
                        }
                        break;
                    
                    case 3:
                        if (type == ShowHandKey)
                        {
                            // :show-hand reads :show-hand-cards from the extension, which is null
                            // when that key is absent.
                            return RT.get(extension, ShowHandCardsKey);
                        }
                        break;
                }
                
                return null;
            }
            
            public object _on_turn()
            {
                return this.OnTurn;
            }
            
            /// <summary>
            /// A field key is matched by reference after a switch on three bits of its hash. It
            /// returns the field's value even when that value is null, never notFound. Any other
            /// key is looked up in the extras, with notFound as the default.
            /// </summary>
            public object valAt(object key, object notFound)
            {
                switch (Util.hasheq(key) >> 12 & 7)
                {
                    case 0:
                        if (key == OnTurnKey)
                        {
                            return OnTurn;
                        }
                        break;
                    
                    case 3:
                        if (key == ExtensionKey)
                        {
                            return extension;
                        }
                        break;
                    
                    case 4:
                        if (key == EndKey)
                        {
                            return EndFlag;
                        }
                        break;
                    
                    case 5:
                        if (key == PlayersKey)
                        {
                            return players;
                        }
                        break;
                    
                    case 6:
                        if (key == NextActsKey)
                        {
                            return NextActs;
                        }
                        break;
                    
                    case 7:
                        if (key == RulesKey)
                        {
                            return rules;
                        }
                        break;
                }
                
                return RT.get(this.__extmap, key, notFound);
            }
            
            /// <summary>
            /// Uses the same self-sentinel as containsKey. A field holding null yields an entry
            /// with a null value, and only an absent key gives null.
            /// </summary>
            public IMapEntry entryAt(object key)
            {
                var value = ((ILookup) this).valAt(key, this);
                
                return Util.identical(this, value) ? null : MapEntry.create(key, value);
            }
            
            /// <summary>
            /// A record cannot be emptied, since its six fields always exist, so this always
            /// throws.
            /// </summary>
            public IPersistentCollection empty()
            {
                throw new InvalidOperationException((String) ((IFn) StrFn.getRawRoot()).invoke("Can't create empty: ", "nornerio.gd.GdGameState"));
            }
            
            /// <summary>
            /// Adds a key only when it is absent, and throws when it is present. It always throws
            /// for the six field keys, because containsKey reports them present even when null. New
            /// keys go through the per-thread call site, which invokes this object's assoc, so they
            /// land in the extras.
            /// </summary>
            public IPersistentMap assocEx(object key, object value)
            {
                object result;
                
                if (!((Associative) this).containsKey(key))
                {
                    if (AssocCallSite == null)
                    {
                        AssocCallSite = new CallsiteInstanceMethod02("assoc");
                    }
                    
                    result = AssocCallSite.Invoke(this, key, value);
                }
                else
                {
                    throw new Exception("Key already present");
                }
                
                return (IPersistentMap) result;
            }
            
            /// <summary>
            /// Gives keyword-lookup sites a thunk for each field key, using the same hash-bit
            /// switch and reference check as valAt. Each thunk is built with this record's class,
            /// and any other keyword gets null.
            /// </summary>
            public ILookupThunk getLookupThunk(Keyword key)
            {
                var recordClass = ((IFn) ClassFn.getRawRoot()).invoke(this);
                
                switch (Util.hasheq(key) >> 12 & 7)
                {
                    case 0:
                        if (key == OnTurnKey)
                        {
                            return new FirstSlotLookupThunk(recordClass);
                        }
                        break;
                    
                    case 3:
                        if (key == ExtensionKey)
                        {
                            return new ExtensionLookupThunk(recordClass);
                        }
                        break;
                    
                    case 4:
                        if (key == EndKey)
                        {
                            return new SecondSlotLookupThunk(recordClass);
                        }
                        break;
                    
                    case 5:
                        if (key == PlayersKey)
                        {
                            return new PlayersLookupThunk(recordClass);
                        }
                        break;
                    
                    case 6:
                        if (key == NextActsKey)
                        {
                            return new ThirdSlotLookupThunk(recordClass);
                        }
                        break;
                    
                    case 7:
                        if (key == RulesKey)
                        {
                            return new RulesLookupThunk(recordClass);
                        }
                        break;
                }
                
                return null;
            }
            
            public void Remove(object key)
            {
                throw new NotSupportedException();
            }
            
            /// <summary>
            /// Describes the current turn as a map holding :moves (the on-turn entries),
            /// :turn-finish? from the core turn-finish? and :pass-cnt. :table-cards and :win-pos
            /// are added only when they have values.
            /// </summary>
            public object _on_turn_moves()
            {
                var turnFinish = ((IFn) TurnFinishFn.getRawRoot()).invoke(this);
                
                var merge = (IFn) MergeFn.getRawRoot();
                
                // Pass count: keep the on-turn entries that match IsPlayActPredicate, reverse
                // them, and count the leading run that matches NoCardsPredicate. Only entries
                // after the last non-matching one therefore count. If the kept entries are [a b c]
                // and b and c match but a does not, the count is 2; if c does not match, it is 0.
                var passCount = RT.count(((IFn) TakeWhileFn.getRawRoot()).invoke(new NoCardsPredicate(), ((IFn) ReverseFn.getRawRoot()).invoke(((IFn) FilterVFn.getRawRoot()).invoke(new IsPlayActPredicate(), this.OnTurn))));
                
                var movesInfo = RT.mapUniqueKeys(MovesKey, this.OnTurn, TurnFinishKey, turnFinish, PassCountKey, passCount);
                
                // The :cards of the table combination from on-table-combi, included only when
                // truthy.
                var tableCards = ((IFn) CardsKey).invoke(((IFn) OnTableCombiFn.deref()).invoke(this));
                
                IPersistentMap tableCardsMap = RT.booleanCast(tableCards) ? RT.mapUniqueKeys(TableCardsKey, tableCards) : null;
                
                IPersistentMap winPosMap;
                
                if (!RT.booleanCast(turnFinish))
                {
                    winPosMap = null;
                }
                else
                {
                    // The last play's :pos is reported only once the turn is finished. Seat 0
                    // still counts, because only null and false are falsy, so {:win-pos 0} is
                    // included.
                    var winPos = ((IFn) PosKey).invoke(((IFn) TurnLastPlayFn.getRawRoot()).invoke(this.OnTurn));
                    
                    winPosMap = RT.booleanCast(winPos) ? RT.mapUniqueKeys(WinPosKey, winPos) : null;
                }
                
                // merge ignores the null maps, so absent table cards or an absent win position
                // leave those keys out instead of storing null.
                return merge.invoke(movesInfo, tableCardsMap, winPosMap);
            }
        }
    }
}
