/*
 * An immutable, map-like record that wraps a sub-game together with a properties map and a history
 * map, and answers the game protocol by forwarding most calls to the sub-game through Clojure
 * vars. The three fields act as the fixed keys :sub-game, :properties and :history, and any other
 * key is kept in __extmap, so lookup, assoc, seq and count all combine the fields with that extra
 * map. Most turn-flow methods first test whether the whole game has ended, then whether only the
 * sub-game has, in which case the single available act is :setup-next for the position under
 * :admin-pos (100 when absent). _advance is where state changes: it either dissolves the game,
 * rebuilds the sub-game for the next round, or hands the move to normal-advance. Hash values are
 * computed lazily and cached in mutable fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using clojure.lang;

namespace norsavel
{
  namespace meta_game
  {
    namespace core
    {
      public partial class MetaGame : Associative, IObj, IPersistentMap, ILookup, IDictionary, IPersistentCollection, clojure.core.protocols.Datafiable, norsavel.game_protocols.game.Game, IRecord, IHashEq, IKeywordLookup, Counted
      {
        /// <summary>
        /// The wrapped game; reached through the :sub-game key, and the target of nearly every
        /// forwarded protocol call.
        /// </summary>
        public readonly object SubGame;
        /// <summary>
        /// Settings read by this type under :admin-pos, :next-strategy and :end-strategy; _advance
        /// also accepts them as a seq of alternating keys and values.
        /// </summary>
        public readonly object properties;
        /// <summary>
        /// Map read under :score, :summary, :winner and :dissolved?; _advance writes :dissolved?
        /// and [:score :final] into it.
        /// </summary>
        public readonly object history;
        public readonly object __meta;
        /// <summary>
        /// Keys other than the three fields; create stores null here when no extra keys remain, and
        /// RT.count and concat treat null as empty.
        /// </summary>
        public readonly object __extmap;
        /// <summary>
        /// Cached GetHashCode value, where 0 means not yet computed, so a map whose real hash is 0
        /// is recomputed on every call. Written without locking; the value is deterministic, so a
        /// race only repeats the work.
        /// </summary>
        public int __hash;
        /// <summary>
        /// Cached hasheq value, with the same 0-means-unset rule as __hash.
        /// </summary>
        public int __hasheq;
        /// <summary>
        /// Interned once, so valAt and getLookupThunk can compare keys by reference with ==.
        /// </summary>
        static internal Keyword KeywordZero = Keyword.intern(null, "zero");
        static internal Keyword KeywordSetupNext = Keyword.intern(null, "setup-next");
        static internal Keyword KeywordSubGame = Keyword.intern(null, "sub-game");
        static internal Keyword KeywordPos = Keyword.intern(null, "pos");
        static internal Keyword KeywordHistory = Keyword.intern(null, "history");
        static internal Keyword KeywordNextStrategy = Keyword.intern(null, "next-strategy");
        static internal Keyword KeywordAct = Keyword.intern(null, "act");
        static internal Keyword KeywordDissolve = Keyword.intern(null, "dissolve");
        static internal Keyword KeywordAdminPos = Keyword.intern(null, "admin-pos");
        static internal Keyword KeywordWinner = Keyword.intern(null, "winner");
        static internal Keyword KeywordScoreMode = Keyword.intern(null, "score-mode");
        static internal Keyword KeywordNone = Keyword.intern(null, "none");
        static internal Keyword KeywordScore = Keyword.intern(null, "score");
        static internal Keyword KeywordReason = Keyword.intern(null, "reason");
        static internal Keyword KeywordCtor = Keyword.intern(null, "ctor");
        static internal Keyword KeywordEndStrategy = Keyword.intern(null, "end-strategy");
        static internal Keyword KeywordElse = Keyword.intern(null, "else");
        static internal Keyword KeywordState = Keyword.intern(null, "state");
        static internal Keyword KeywordFinal = Keyword.intern(null, "final");
        static internal Keyword KeywordGameEnd = Keyword.intern(null, "game-end");
        static internal Keyword KeywordDissolved = Keyword.intern(null, "dissolved?");
        static internal Keyword KeywordSummary = Keyword.intern(null, "summary");
        static internal Keyword KeywordProperties = Keyword.intern(null, "properties");
        /// <summary>
        /// Vars are resolved once when the type loads; calls read getRawRoot each time, so
        /// redefinitions take effect, while the vars read with deref also honour thread bindings.
        /// </summary>
        static internal Var InstantiateMovesVar = RT.var("norsavel.game-protocols.game", "-instantiate-moves");
        static internal Var NormalAdvanceVar = RT.var("norsavel.meta-game.core", "normal-advance");
        static internal Var OnTurnVar = RT.var("norsavel.game-protocols.game", "-on-turn");
        static internal Var IntoVar = RT.var("clojure.core", "into");
        static internal Var SetVar = RT.var("clojure.core", "set");
        static internal Var OnTableVar = RT.var("norsavel.game-protocols.game", "-on-table");
        static internal Var PlayerCountVar = RT.var("norsavel.game-protocols.game", "-player-count");
        static internal Var RobotPlayVar = RT.var("norsavel.game-protocols.game", "-robot-play");
        static internal Var CombiTypesVar = RT.var("norsavel.game-protocols.game", "-combi-types");
        static internal Var ContainsVar = RT.var("clojure.core", "contains?");
        static internal Var PossibleMovesVar = RT.var("norsavel.game-protocols.game", "-possible-moves");
        static internal Var CombiTypeVar = RT.var("norsavel.game-protocols.game", "-combi-type");
        static internal Var MetaGameCtorVar = RT.var("norsavel.meta-game.core", "->MetaGame");
        static internal Var NotEmptyVar = RT.var("clojure.core", "not-empty");
        static internal Var StrVar = RT.var("clojure.core", "str");
        static internal Var IntVar = RT.var("clojure.core", "int");
        static internal Var NextPosVar = RT.var("norsavel.game-protocols.game", "-next-pos");
        static internal Var RobotMoveVar = RT.var("norsavel.game-protocols.game", "-robot-move");
        static internal Var NextActsVar = RT.var("norsavel.game-protocols.game", "-next-acts");
        static internal Var ValsVar = RT.var("clojure.core", "vals");
        static internal Var ClassVar = RT.var("clojure.core", "class");
        static internal Var MovesFromVar = RT.var("norsavel.game-protocols.game", "-moves-from");
        static internal Var NotVar = RT.var("clojure.core", "not");
        static internal Var EndVar = RT.var("norsavel.game-protocols.game", "-end?");
        static internal Var HideShouldNotKnowVar = RT.var("norsavel.game-protocols.game", "-hide-should-not-know");
        static internal Var PlaysFromVar = RT.var("norsavel.game-protocols.game", "-plays-from");
        static internal Var PostwalkVar = RT.var("clojure.walk", "postwalk");
        static internal Var MkEndVar = RT.var("norsavel.meta-game.core", "mk-end?");
        static internal Var WithMetaVar = RT.var("clojure.core", "with-meta");
        static internal Var ExInfoVar = RT.var("clojure.core", "ex-info");
        static internal Var ConcatVar = RT.var("clojure.core", "concat");
        static internal Var CardsVar = RT.var("norsavel.game-protocols.game", "-cards");
        static internal Var NextActVar = RT.var("norsavel.game-protocols.game", "-next-act");
        static internal Var AssocVar = RT.var("clojure.core", "assoc");
        static internal Var MkSetupNextVar = RT.var("norsavel.meta-game.core", "mk-setup-next");
        static internal Var SeqVar = RT.var("clojure.core", "seq");
        static internal Var DissocVar = RT.var("clojure.core", "dissoc");
        static internal Var HandOfVar = RT.var("norsavel.game-protocols.game", "-hand-of");
        static internal Var IdenticalVar = RT.var("clojure.core", "identical?");
        static internal Var PossiblePlaysVar = RT.var("norsavel.game-protocols.game", "-possible-plays");
        static internal Var CountVar = RT.var("clojure.core", "count");
        static internal Var OnTurnMovesVar = RT.var("norsavel.game-protocols.game", "-on-turn-moves");
        static internal Var PlusVar = RT.var("clojure.core", "+");
        static internal Var EqualsVar = RT.var("clojure.core", "=");
        static internal Var IsSeqVar = RT.var("clojure.core", "seq?");
        static internal Var VecVar = RT.var("clojure.core", "vec");
        static internal Var DatafyVar = RT.var("norsavel.meta-game.utils", "datafy");
        static internal Var OrderByStrengthVar = RT.var("norsavel.game-protocols.game", "-order-by-strength");
        static internal Var AssocInVar = RT.var("clojure.core", "assoc-in");
        static internal Var RepeatVar = RT.var("clojure.core", "repeat");
        static internal Var KeysVar = RT.var("clojure.core", "keys");
        static internal Var HideOthersHandCardsVar = RT.var("norsavel.game-protocols.game", "-hide-others-hand-cards");
        /// <summary>
        /// One call site per thread, starting null on each thread and built lazily by assocEx.
        /// </summary>
        [ThreadStatic] static internal Magic.CallsiteInstanceMethod02 AssocCallSiteInstance;
        /// <summary>
        /// Carries the cached hashes over; withMeta uses it because metadata does not take part in
        /// hashing or equality.
        /// </summary>
        public MetaGame(object subGame, object properties, object history, object __meta, object __extmap, int __hash, int __hasheq)
        {
          this.SubGame = subGame;
          this.properties = properties;
          this.history = history;
          this.__meta = __meta;
          this.__extmap = __extmap;
          this.__hash = __hash;
          this.__hasheq = __hasheq;
        }
        /// <summary>
        /// Leaves both hash caches at 0, so an instance built by assoc, whose fields differ,
        /// recomputes them.
        /// </summary>
        public MetaGame(object subGame, object properties, object history, object __meta, object __extmap)
        {
          this.SubGame = subGame;
          this.properties = properties;
          this.history = history;
          this.__meta = __meta;
          this.__extmap = __extmap;
        }
        public MetaGame(object subGame, object properties, object history)
        {
          this.SubGame = subGame;
          this.properties = properties;
          this.history = history;
          this.__meta = null;
          this.__extmap = null;
          this.__hash = 0;
          this.__hasheq = 0;
        }
        /// <summary>
        /// Field symbols in declaration order, matching the positional constructor.
        /// </summary>
        public static IPersistentVector getBasis()
        {
          
          return RT.vector(Symbol.intern(null, "sub-game"),Symbol.intern(null, "properties"),Symbol.intern(null, "history"));}
        /// <summary>
        /// Removes each field key from the map as it reads it, so only the extra keys reach
        /// __extmap; a missing field becomes null. Example: {:sub-game g, :history h, :x 1} gives
        /// SubGame g, properties null, history h and __extmap {:x 1}.
        /// </summary>
        public static MetaGame create(IPersistentMap map)
        {
          Keyword key = Keyword.intern(null, "sub-game");
          object subGame = ((ILookup)map).valAt(key, null);
          map = map.without(key);
          key = Keyword.intern(null, "properties");
          object props = ((ILookup)map).valAt(key, null);
          map = map.without(key);
          key = Keyword.intern(null, "history");
          object hist = ((ILookup)map).valAt(key, null);
          map = map.without(key);
          return new MetaGame(subGame, props, hist, null, RT.seqOrElse(map));
        }
        /// <summary>
        /// The IDictionary view is read-only: Add, Remove, Clear and the indexer setter throw
        /// NotSupportedException.
        /// </summary>
        public bool IsReadOnly
        {
          get { return true; }}
        IPersistentMap IPersistentMap.cons(object entry)
        {
          // imap-cons turns the entry into an assoc on this record, so the result goes through the
          // assoc methods below.
          return (IPersistentMap)((IFn)(object)RT.var("clojure.core", "imap-cons")).invoke(this,entry);}
        public object _on_turn_moves()
        {
          return ((IFn)OnTurnMovesVar.getRawRoot()).invoke(SubGame);}
        public bool Contains(object key)
        {
          return ((Associative)this).containsKey(key);}
        public override int GetHashCode()
        {
          int cached = __hash;
          int result;
          
          if(!Numbers.isZero((long)cached))
          {result = cached;} else
          {
          int computed = APersistentMap.mapHash(this);
          __hash = computed;
          result = computed;}
          return result;}
        public object this[object key]
        {
          get { return ((ILookup)this).valAt(key); }
          set { throw new System.NotSupportedException(); }}
        /// <summary>
        /// Hides cards inside the sub-game, then rebuilds the record through -&gt;MetaGame with the
        /// same properties and history.
        /// </summary>
        public object _hide_others_hand_cards(object arg)
        {
          object hidden = ((IFn)HideOthersHandCardsVar.getRawRoot()).invoke(this.SubGame,arg);
          return ((IFn)(object)MetaGameCtorVar.deref()).invoke(hidden, this.properties, this.history);}
        /// <summary>
        /// Uses the sub-game's end test, not the whole game's: once the sub-game is over the next
        /// position is 0 rather than the sub-game's answer.
        /// </summary>
        public object _next_pos()
        {
          object ended = ((IFn)EndVar.getRawRoot()).invoke(SubGame);
          return RT.booleanCast(ended) ? 0L : ((IFn)NextPosVar.getRawRoot()).invoke(SubGame);}
        public object SyncRoot
        {
          get { return this; }}
        /// <summary>
        /// Keyword invocation on the history map; yields nil when history is null or lacks :score.
        /// </summary>
        public object _score()
        {
          return ((IFn)(object)KeywordScore).invoke(history);}
        public object _combi_type(object arg)
        {
          return ((IFn)CombiTypeVar.getRawRoot()).invoke(this.SubGame,arg);}
        /// <summary>
        /// Setting one of the three field keys replaces that field in a new record; any other key
        /// is assoc'ed into __extmap, which creates a map when it is null. Metadata is kept, but
        /// the hashes are left to be recomputed.
        /// </summary>
        Associative Associative.assoc(object key, object val)
        {
          object identical = IdenticalVar.getRawRoot();
          object field = key;
          var isSubGame = ((IFn)identical).invoke(KeywordSubGame,field);
          MetaGame result;
          if(RT.booleanCast(isSubGame))
          {result = new MetaGame(val,this.properties,this.history,this.__meta,this.__extmap);} else
          {
          var isProperties = ((IFn)identical).invoke(KeywordProperties,field);
          if(RT.booleanCast(isProperties))
          {result = new MetaGame(this.SubGame,val,this.history,this.__meta,this.__extmap);} else
          {
          var isHistory = ((IFn)identical).invoke(KeywordHistory,field);
          if(RT.booleanCast(isHistory))
          {result = new MetaGame(this.SubGame,this.properties,val,this.__meta,this.__extmap);} else
          {result = new MetaGame(this.SubGame,this.properties,this.history,this.__meta,((IFn)AssocVar.getRawRoot()).invoke(this.__extmap,key,val));}}}
          return result;}
        public object _combi_types(object arg1, object arg2)
        {
          return ((IFn)CombiTypesVar.getRawRoot()).invoke(this.SubGame,arg1,arg2);}
        public object _combi_types(object arg)
        {
          return ((IFn)CombiTypesVar.getRawRoot()).invoke(this.SubGame,arg);}
        public object valAt(object key)
        {
          return ((ILookup)this).valAt(key,null);}
        /// <summary>
        /// Returns the whole game's end result when it is truthy, and otherwise falls back to
        /// asking whether the sub-game alone has ended.
        /// </summary>
        public object _sub_game_end_QMARK_()
        {
          object ended = ((IFn)EndVar.getRawRoot()).invoke(this);
          object endedCheck = ended;
          return RT.booleanCast(endedCheck) ? ended : ((IFn)EndVar.getRawRoot()).invoke(this.SubGame);}
        /// <summary>
        /// Builds a plain map instead of a record: the sub-game goes through datafy, properties are
        /// postwalked so nested values are converted too, and history is left as is. The metadata
        /// {:ctor meta-game} tags the map's origin, and extra keys in __extmap are not included.
        /// </summary>
        public object datafy()
        {
          return ((IFn)WithMetaVar.getRawRoot()).invoke(RT.mapUniqueKeys(KeywordSubGame,((IFn)DatafyVar.getRawRoot()).invoke(SubGame),KeywordProperties,((IFn)PostwalkVar.getRawRoot()).invoke(DatafyVar.getRawRoot(), properties),KeywordHistory,history), RT.mapUniqueKeys(KeywordCtor,Symbol.intern(null, "meta-game")));}
        public object _moves_from(object arg)
        {
          return ((IFn)MovesFromVar.getRawRoot()).invoke(this.SubGame,arg);}
        /// <summary>
        /// Same field dispatch as Associative.assoc above, exposed through the IPersistentMap
        /// interface.
        /// </summary>
        IPersistentMap IPersistentMap.assoc(object key, object val)
        {
          object identical = IdenticalVar.getRawRoot();
          object field = key;
          var isSubGame = ((IFn)identical).invoke(KeywordSubGame,field);
          MetaGame result;
          if(RT.booleanCast(isSubGame))
          {result = new MetaGame(val,this.properties,this.history,this.__meta,this.__extmap);} else
          {
          var isProperties = ((IFn)identical).invoke(KeywordProperties,field);
          if(RT.booleanCast(isProperties))
          {result = new MetaGame(this.SubGame,val,this.history,this.__meta,this.__extmap);} else
          {
          var isHistory = ((IFn)identical).invoke(KeywordHistory,field);
          if(RT.booleanCast(isHistory))
          {result = new MetaGame(this.SubGame,this.properties,val,this.__meta,this.__extmap);} else
          {result = new MetaGame(this.SubGame,this.properties,this.history,this.__meta,((IFn)AssocVar.getRawRoot()).invoke(this.__extmap,key,val));}}}
          return result;}
        public object _cards(object arg)
        {
          return ((IFn)CardsVar.getRawRoot()).invoke(this.SubGame,arg);}
        public IObj withMeta(IPersistentMap meta)
        {
          return new MetaGame(this.SubGame,this.properties,this.history,meta,this.__extmap,this.__hash,this.__hasheq);}
        System.Collections.IDictionaryEnumerator System.Collections.IDictionary.GetEnumerator()
        {return new clojure.lang.Runtime.ImmutableDictionaryEnumerator(this);}
        public object _plays_from(object arg)
        {
          return ((IFn)PlaysFromVar.getRawRoot()).invoke(this.SubGame,arg);}
        IPersistentCollection IPersistentCollection.cons(object entry)
        {
          return (IPersistentCollection)((IFn)(object)RT.var("clojure.core", "imap-cons")).invoke(this,entry);}
        public void Clear()
        {
          throw new System.NotSupportedException();}
        /// <summary>
        /// Passes the vals through set, so equal values under different keys appear only once.
        /// </summary>
        public ICollection Values
        {
          get { return (ICollection)((IFn)SetVar.getRawRoot()).invoke(((IFn)ValsVar.getRawRoot()).invoke(this)); }}
        /// <summary>
        /// nil once the whole game has ended. After a sub-game ends the only move is a one-element
        /// vector such as [{:pos 100, :act :setup-next}], with 100 used when properties has no
        /// :admin-pos.
        /// </summary>
        public object _possible_moves(object arg)
        {
          object ended = ((IFn)EndVar.getRawRoot()).invoke(this);
          if(RT.booleanCast(ended))
          {return null;}
          object subGameEnded = ((IFn)EndVar.getRawRoot()).invoke(this.SubGame);
          return RT.booleanCast(subGameEnded) ? (object)RT.vector(RT.mapUniqueKeys(KeywordPos,((IFn)(object)KeywordAdminPos).invoke(this.properties,100L),KeywordAct,KeywordSetupNext)) : ((IFn)PossibleMovesVar.getRawRoot()).invoke(this.SubGame,arg);}
        /// <summary>
        /// Enumerates the three field entries first, then the __extmap entries.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {return (IEnumerator)new RecordEnumerable(this, RT.vector(KeywordSubGame,KeywordProperties,KeywordHistory), RT.iter(__extmap)).GetEnumerator();}
        public object _instantiate_moves(object arg1, object arg2)
        {
          return ((IFn)InstantiateMovesVar.getRawRoot()).invoke(this.SubGame,arg1,arg2);}
        /// <summary>
        /// Uses the record itself as the not-found sentinel, so a key present with a nil value
        /// still counts as contained.
        /// </summary>
        public bool containsKey(object key)
        {
          return !Util.identical(this, ((ILookup)this).valAt(key, this));}
        /// <summary>
        /// Answers {:act :none} after the game ends and the setup-next move after a sub-game ends;
        /// only during play does the robot's choice come from the sub-game.
        /// </summary>
        public object _robot_move(object arg1, object arg2)
        {
          object ended = ((IFn)EndVar.getRawRoot()).invoke(this);
          object result;
          if(!RT.booleanCast(ended))
          {
          var subGameEnded = ((IFn)EndVar.getRawRoot()).invoke(this.SubGame);
          result = RT.booleanCast(subGameEnded) ? RT.mapUniqueKeys(KeywordPos,((IFn)(object)KeywordAdminPos).invoke(this.properties,100L),KeywordAct,KeywordSetupNext) : ((IFn)RobotMoveVar.getRawRoot()).invoke(this.SubGame,arg1,arg2);} else
          {result = RT.mapUniqueKeys(KeywordAct,KeywordNone);}
          return result;}
        public int Count
        {
          get { return ((IPersistentMap)this).count(); }}
        public object _summary()
        {
          return ((IFn)(object)KeywordSummary).invoke(history);}
        /// <summary>
        /// Same three-way split as _robot_move, but it returns bare acts (:none or :setup-next)
        /// instead of move maps.
        /// </summary>
        public object _robot_play(object arg1, object arg2)
        {
          object ended = ((IFn)EndVar.getRawRoot()).invoke(this);
          object result;
          if(!RT.booleanCast(ended))
          {
          var subGameEnded = ((IFn)EndVar.getRawRoot()).invoke(this.SubGame);
          result = RT.booleanCast(subGameEnded) ? KeywordSetupNext : ((IFn)RobotPlayVar.getRawRoot()).invoke(this.SubGame,arg1,arg2);} else
          {result = KeywordNone;}
          return result;}
        public IPersistentMap meta()
        {
          return (IPersistentMap)__meta;}
        public object _winner()
        {
          return ((IFn)(object)KeywordWinner).invoke(history);}
        /// <summary>
        /// Checks only the sub-game's end, giving nil after any sub-game finishes even if the whole
        /// game continues.
        /// </summary>
        public object _order_by_strength(object arg)
        {
          object subGameEnded = ((IFn)EndVar.getRawRoot()).invoke(this.SubGame);
          return RT.booleanCast(subGameEnded) ? null : ((IFn)OrderByStrengthVar.getRawRoot()).invoke(this.SubGame,arg);}
        /// <summary>
        /// Another class gives null, which becomes false. Fields are compared with clojure.core/=
        /// in order, stopping at the first mismatch, then __extmap; metadata is ignored.
        /// </summary>
        public bool equiv(object other)
        {
          object result;
          if(Util.identical(this, other))
          {result = true;} else
          if(!Util.identical(((IFn)ClassVar.getRawRoot()).invoke(this), ((IFn)ClassVar.getRawRoot()).invoke(other)))
          {result = null;} else
          {
          MetaGame otherGame = (MetaGame)other;
          result = ((IFn)EqualsVar.getRawRoot()).invoke(this.SubGame,otherGame.SubGame);
          if(RT.booleanCast(result))
          {
          result = ((IFn)EqualsVar.getRawRoot()).invoke(this.properties,otherGame.properties);
          if(RT.booleanCast(result))
          {
          result = ((IFn)EqualsVar.getRawRoot()).invoke(this.history,otherGame.history);
          if(RT.booleanCast(result))
          {result = ((IFn)EqualsVar.getRawRoot()).invoke(this.__extmap,otherGame.__extmap);}}}}
          return RT.booleanCast(result);}
        public object _advance(object move)
        {
          // A seq of alternating keys and values is turned into a hash map only to read
          // :next-strategy; the stored properties are passed on unchanged.
          object props = this.properties;
          object propsIsSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(props);
          object propsMap = RT.booleanCast(propsIsSeq) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)props)) : props;
          object nextStrategy = RT.get(propsMap, KeywordNextStrategy);
          // Advancing a finished game throws ex-info with {:reason :game-end}, checked before the
          // move is examined.
          object ended = ((IFn)EndVar.getRawRoot()).invoke(this);
          if(RT.booleanCast(ended))
          {throw (Exception)((IFn)ExInfoVar.getRawRoot()).invoke("Game ended", RT.mapUniqueKeys(KeywordReason,KeywordGameEnd));}
          object result;
          // Only the move's :act decides the dissolve branch; no other move key is read here
          // except :score-mode.
          object isDissolve = ((IFn)EqualsVar.getRawRoot()).invoke(KeywordDissolve,((IFn)(object)KeywordAct).invoke(move));
          if(!RT.booleanCast(isDissolve))
          {
          object subGameEnded = ((IFn)EndVar.getRawRoot()).invoke(this.SubGame);
          // When the sub-game has ended, any non-dissolve move starts the next round:
          // mk-setup-next turns the strategy into a function that maps the old sub-game to a new
          // one. Otherwise normal-advance receives this record and the move.
          result = RT.booleanCast(subGameEnded) ? ((IFn)(object)MetaGameCtorVar.deref()).invoke(((IFn)((IFn)MkSetupNextVar.getRawRoot()).invoke(nextStrategy)).invoke(this.SubGame),this.properties,this.history) : ((IFn)(object)NormalAdvanceVar.deref()).invoke(this,move);} else
          {
          // Dissolving marks history with :dissolved? true, which makes _end_QMARK_ report the
          // end. With :score-mode :zero the final score becomes one 0 per player, for example [0 0
          // 0 0] for four players.
          object dissolvedHistory = ((IFn)AssocVar.getRawRoot()).invoke(this.history,KeywordDissolved,true);
          object zeroScore = ((IFn)EqualsVar.getRawRoot()).invoke(RT.get(move, KeywordScoreMode),KeywordZero);
          object newHistory = RT.booleanCast(zeroScore) ? ((IFn)AssocInVar.getRawRoot()).invoke(dissolvedHistory,RT.vector(KeywordScore,KeywordFinal),((IFn)VecVar.getRawRoot()).invoke(((IFn)RepeatVar.getRawRoot()).invoke(((IFn)PlayerCountVar.getRawRoot()).invoke(this.SubGame),0L))) : dissolvedHistory;
          result = ((IFn)(object)MetaGameCtorVar.deref()).invoke(this.SubGame,this.properties,newHistory);}
          return result;}
        public bool IsFixedSize
        {
          get { return true; }}
        /// <summary>
        /// The three fixed fields plus any extra keys; with null __extmap the count is 3. The other
        /// count implementations use the same formula.
        /// </summary>
        int IPersistentCollection.count()
        {
          return 3 + RT.count(__extmap);}
        public object _on_turn()
        {
          return ((IFn)OnTurnVar.getRawRoot()).invoke(SubGame);}
        int Counted.count()
        {
          return 3 + RT.count(__extmap);}
        public void Add(object key, object val)
        {
          throw new System.NotSupportedException();}
        /// <summary>
        /// Like Values, the result is a set built from the keys.
        /// </summary>
        public ICollection Keys
        {
          get { return (ICollection)((IFn)SetVar.getRawRoot()).invoke(((IFn)KeysVar.getRawRoot()).invoke(this)); }}
        public object _hand_of(object arg)
        {
          return ((IFn)HandOfVar.getRawRoot()).invoke(this.SubGame,arg);}
        int IPersistentMap.count()
        {
          return 3 + RT.count(__extmap);}
        /// <summary>
        /// Like _order_by_strength, only the sub-game's end is checked before forwarding.
        /// </summary>
        public object _possible_plays(object arg)
        {
          object subGameEnded = ((IFn)EndVar.getRawRoot()).invoke(this.SubGame);
          return RT.booleanCast(subGameEnded) ? null : ((IFn)PossiblePlaysVar.getRawRoot()).invoke(this.SubGame,arg);}
        /// <summary>
        /// Field entries come first in the fixed order, followed by the extra entries; concat with
        /// a null __extmap leaves just the three.
        /// </summary>
        public ISeq seq()
        {
          return (ISeq)((IFn)SeqVar.getRawRoot()).invoke(((IFn)ConcatVar.getRawRoot()).invoke(RT.vector(MapEntry.create(KeywordSubGame, this.SubGame),MapEntry.create(KeywordProperties, this.properties),MapEntry.create(KeywordHistory, this.history)), this.__extmap));}
        /// <summary>
        /// Map equality via mapEquals, which, unlike equiv, does not require the other object to be
        /// a MetaGame.
        /// </summary>
        public override bool Equals(object other)
        {
          return APersistentMap.mapEquals(this,other);}
        public bool IsSynchronized
        {
          get { return true; }}
        public int hasheq()
        {
          int cached = __hasheq;
          int result;
          
          if(!Numbers.isZero((long)cached))
          {result = cached;} else
          {
          // XORs the map-style hasheq with a fixed constant, so this record does not hash like a
          // plain map holding the same entries.
          var computed = (int)Numbers.xor(-1045385198,(long)APersistentMap.mapHasheq(this));
          __hasheq = computed;
          result = computed;}
          return result;}
        public object _on_table()
        {
          return ((IFn)OnTableVar.getRawRoot()).invoke(SubGame);}
        /// <summary>
        /// Copying into an array is not supported and always throws.
        /// </summary>
        public void CopyTo(Array array, int index)
        {
          throw new InvalidOperationException();}
        /// <summary>
        /// Same three-way split as _robot_play: :none when over, :setup-next between rounds, else
        /// the sub-game's next act.
        /// </summary>
        public object _next_act()
        {
          object ended = ((IFn)EndVar.getRawRoot()).invoke(this);
          object result;
          if(!RT.booleanCast(ended))
          {
          var subGameEnded = ((IFn)EndVar.getRawRoot()).invoke(SubGame);
          result = RT.booleanCast(subGameEnded) ? KeywordSetupNext : ((IFn)NextActVar.getRawRoot()).invoke(SubGame);} else
          {result = KeywordNone;}
          return result;}
        public object _player_count()
        {
          return ((IFn)PlayerCountVar.getRawRoot()).invoke(SubGame);}
        public object valAt(object key, object notFound)
        {
          // Bits 1 and 2 of the key's hasheq pick the single field that could match, then an
          // identity check confirms it. A key in case 3, or one whose identity differs, is looked
          // up in __extmap with notFound.
          switch(Util.hasheq(key) >> 1 & 3)
          {
          case 0:
          if(key == (object)KeywordProperties)
          {return this.properties;}
          break;
          case 1:
          if(key == (object)KeywordSubGame)
          {return this.SubGame;}
          break;
          case 2:
          if(key == (object)KeywordHistory)
          {return this.history;}
          break;
          }
          return RT.get(this.__extmap, key, notFound);}
        public IMapEntry entryAt(object key)
        {
          // The record itself is the absent-key sentinel here too, so a field holding null still
          // yields an entry.
          var val = ((ILookup)this).valAt(key,this);
          return (IMapEntry)(Util.identical(this, val) ? null : MapEntry.create(key, val));}
        /// <summary>
        /// A truthy :dissolved? in history ends the game at once. Otherwise mk-end? turns the
        /// :end-strategy from properties into a predicate, which receives this record, the
        /// history's :score and its :summary.
        /// </summary>
        public object _end_QMARK_()
        {
          object dissolved = ((IFn)(object)KeywordDissolved).invoke(history);
          var dissolvedCheck = dissolved;
          object result;
          if(!RT.booleanCast(dissolvedCheck))
          {
          var endCheck = ((IFn)MkEndVar.getRawRoot()).invoke(((IFn)(object)KeywordEndStrategy).invoke(this.properties));
          result = ((IFn)endCheck).invoke(this,((IFn)(object)KeywordScore).invoke(this.history),((IFn)(object)KeywordSummary).invoke(this.history));} else
          {result = dissolved;}
          return result;}
        /// <summary>
        /// For kind :state the sub-game is passed as its own data argument and the hidden result is
        /// wrapped back into a record, so the data supplied by the caller is not used. Any other
        /// kind forwards the caller's data and returns the sub-game's answer unwrapped.
        /// </summary>
        public object _hide_should_not_know(object arg, object kind, object data)
        {
          var isState = ((IFn)EqualsVar.getRawRoot()).invoke(KeywordState,kind);
          return RT.booleanCast(isState) ? ((IFn)(object)MetaGameCtorVar.deref()).invoke(((IFn)HideShouldNotKnowVar.getRawRoot()).invoke(this.SubGame,arg,kind,this.SubGame),this.properties,this.history) : ((IFn)HideShouldNotKnowVar.getRawRoot()).invoke(this.SubGame,arg,kind,data);}
        public object _properties()
        {
          return properties;}
        /// <summary>
        /// No empty instance exists because the three fields are required, so this always throws.
        /// </summary>
        public IPersistentCollection empty()
        {
          throw new InvalidOperationException((string)((IFn)StrVar.getRawRoot()).invoke("Can't create empty: ","norsavel.meta_game.core.MetaGame"));}
        /// <summary>
        /// Returns an empty map once the game is over. Between rounds it returns a map from the
        /// admin position to [:setup-next], such as {100 [:setup-next]}.
        /// </summary>
        public object _next_acts()
        {
          object ended = ((IFn)EndVar.getRawRoot()).invoke(this);
          object result;
          if(!RT.booleanCast(ended))
          {
          var subGameEnded = ((IFn)EndVar.getRawRoot()).invoke(SubGame);
          result = RT.booleanCast(subGameEnded) ? (object)RT.mapUniqueKeys(((IFn)(object)KeywordAdminPos).invoke(this.properties,100L),RT.vector(KeywordSetupNext)) : ((IFn)NextActsVar.getRawRoot()).invoke(SubGame);} else
          {result = PersistentArrayMap.EMPTY;}
          return result;}
        /// <summary>
        /// Refuses any key already present, including one mapped to nil; otherwise it dispatches
        /// assoc through this thread's call site and throws "Key already present" only on an
        /// existing key.
        /// </summary>
        public IPersistentMap assocEx(object key, object val)
        {object result;
          if(!((Associative)this).containsKey(key))
          {
          if(AssocCallSiteInstance == null)
          {
          AssocCallSiteInstance = new Magic.CallsiteInstanceMethod02("assoc");}
          result = AssocCallSiteInstance.Invoke(this, key, val);} else
          {throw new System.Exception("Key already present");}
          return (IPersistentMap)result;}
        /// <summary>
        /// Uses the same hash bucketing as valAt to hand out a thunk built with this record's class
        /// for each of the three field keys; any other keyword returns null.
        /// </summary>
        public ILookupThunk getLookupThunk(Keyword key)
        {
          var cls = ((IFn)ClassVar.getRawRoot()).invoke(this);
          object field = key;
          switch(Util.hasheq(field) >> 1 & 3)
          {
          case 0:
          if(field == (object)KeywordProperties)
          {return new PropertiesLookupThunk(cls);}
          break;
          case 1:
          if(field == (object)KeywordSubGame)
          {return new HzLookupThunk(cls);}
          break;
          case 2:
          if(field == (object)KeywordHistory)
          {return new HistoryLookupThunk(cls);}
          break;
          }
          return null;}
        public void Remove(object key)
        {
          throw new System.NotSupportedException();}
      }
    }
  }
}
