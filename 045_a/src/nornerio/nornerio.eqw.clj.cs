/*
 * Defines and registers several functions in the nornerio.eqw Clojure namespace:
 * instantiate-moves, moves-from, the robot-move multimethod with its phase methods, and
 * player-count. Each AFunction subclass interns its keywords and resolves its vars once in a
 * static constructor, then reads each var's root at call time, so a later rebinding of a var is
 * seen on the next call. instantiate-moves builds a MoveFilter over state and cards, keeps the
 * moves it accepts, sorts them by strength and normalizes their cards. The eqw_expr_91
 * registration must run before eqw_expr_92 to eqw_expr_95, because those cast the robot-move root
 * to MultiFn.
 */
using System.Reflection;
using clojure.lang;

[assembly: AssemblyVersion("0.0.0.0")]

/// <summary>
/// Turns one candidate move into a concrete move for the cards in the cards field, or returns null
/// so that clojure.core/keep drops it.
/// </summary>
public class MoveFilter : AFunction
{
    /// <summary>
    /// Interned once per name, so each keyword here is the same instance the rest of the namespace
    /// uses for map lookups.
    /// </summary>
    internal static Keyword PoolKey;
    internal static Keyword PosKey;
    internal static Keyword CardsTypeKey;
    internal static Keyword PlayerCardsKey;
    internal static Keyword CardsCountKey;
    internal static Keyword FilterKey;
    internal static Keyword CombiTypeKey;
    internal static Keyword CardsKey;
    internal static Keyword MatchKey;
    internal static Keyword CardsCondKey;
    /// <summary>
    /// Only the Var is stored. getRawRoot is called on every use, so these calls follow whatever
    /// the var is bound to at that moment.
    /// </summary>
    internal static Var SetVar;
    internal static Var ContainsVar;
    internal static Var UpdateVar;
    internal static Var CardsMatchVar;
    internal static Var CombiTypeVar;
    internal static Var AssocVar;
    internal static Var SeqVar;
    internal static Var DissocVar;
    internal static Var EveryVar;
    internal static Var EqualsVar;
    internal static Var GetInVar;
    internal static Var IsSeqVar;

    /// <summary>
    /// Set by InstantiateMoves right after construction and before the instance is handed to keep.
    /// invoke only reads them.
    /// </summary>
    internal object state;
    internal object cards;

    static MoveFilter()
    {
        PoolKey = Keyword.intern("pool");
        PosKey = Keyword.intern("pos");
        CardsTypeKey = Keyword.intern("cards-type");
        PlayerCardsKey = Keyword.intern("player-cards");
        CardsCountKey = Keyword.intern("cards-count");
        FilterKey = Keyword.intern("filter");
        CombiTypeKey = Keyword.intern("combi-type");
        CardsKey = Keyword.intern("cards");
        MatchKey = Keyword.intern("match");
        CardsCondKey = Keyword.intern("cards-cond");
        SetVar = RT.var("clojure.core", "set");
        ContainsVar = RT.var("clojure.core", "contains?");
        UpdateVar = RT.var("clojure.core", "update");
        CardsMatchVar = RT.var("nornerio.eqw", "cards-match?");
        CombiTypeVar = RT.var("nornerio.eqw", "combi-type");
        AssocVar = RT.var("clojure.core", "assoc");
        SeqVar = RT.var("clojure.core", "seq");
        DissocVar = RT.var("clojure.core", "dissoc");
        EveryVar = RT.var("clojure.core", "every?");
        EqualsVar = RT.var("clojure.core", "=");
        GetInVar = RT.var("clojure.core", "get-in");
        IsSeqVar = RT.var("clojure.core", "seq?");
    }

    /// <summary>
    /// Enumerated moves (any :cards-type other than :match) pass only if their :cards equal the
    /// given cards. :match moves pass only if the given cards lie in the pool and satisfy
    /// cards-match?. Both paths add :combi-type computed from state and the given cards.
    /// </summary>
    public override object invoke(object move)
    {
        // This mirrors Clojure map destructuring. A seq of alternating keys and values, such as
        // (:pos 1 :cards-type :match), becomes {:pos 1, :cards-type :match}. Maps are used as they
        // are.
        object isSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(move);
        object m = RT.booleanCast(isSeq) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(move)) : move;
        object cardsType = RT.get(m, CardsTypeKey);
        object cardsCond = RT.get(m, CardsCondKey);
        object cardsCount = RT.get(m, CardsCountKey);
        object pos = RT.get(m, PosKey);
        IFn set = (IFn)SetVar.getRawRoot();
        object result;
        // A nil or missing :cards-type is not :match, so it takes the enumerated branch.
        if (!RT.booleanCast(((IFn)EqualsVar.getRawRoot()).invoke(cardsType, MatchKey)))
        {
            // Without a :cards key, sameCards keeps the falsy result of contains? and the move is
            // dropped.
            object hasCards = ((IFn)ContainsVar.getRawRoot()).invoke(m, CardsKey);
            // Both sides are compared as sets, so order and duplicates are ignored: [3 5 5] equals
            // [5 3].
            object sameCards = RT.booleanCast(hasCards) ? ((IFn)EqualsVar.getRawRoot()).invoke(set.invoke(cards), set.invoke(CardsKey.invoke(m))) : hasCards;
            // The move's own :cards is turned into a set with update. Since the sets matched, this
            // set equals (set cards).
            result = RT.booleanCast(sameCards)
                ? ((IFn)AssocVar.getRawRoot()).invoke(((IFn)UpdateVar.getRawRoot()).invoke(m, CardsKey, SetVar.getRawRoot()), CombiTypeKey, ((IFn)CombiTypeVar.getRawRoot()).invoke(state, cards))
                : null;
        }
        else
        {
            // An explicit :pool in :cards-cond wins. Otherwise the pool is the hand at (get-in
            // state [:player-cards pos]).
            object pool = PoolKey.invoke(cardsCond);
            object cardsPool = RT.booleanCast(pool) ? pool : ((IFn)GetInVar.getRawRoot()).invoke(state, RT.vector(PlayerCardsKey, pos));
            // The set is used as the membership test for each card. An empty cards passes this
            // check because every? is true on an empty collection.
            bool allInPool = RT.booleanCast(((IFn)EveryVar.getRawRoot()).invoke(set.invoke(cardsPool), cards));
            // && short-circuits, so cards-match? runs only when every card is in the pool. It gets
            // the given cards, the :filter of :cards-cond and :cards-count.
            bool matched = allInPool && RT.booleanCast(((IFn)CardsMatchVar.getRawRoot()).invoke(cards, FilterKey.invoke(cardsCond), cardsCount));
            // Dissoc drops the three match-only keys, then :cards and :combi-type are set. The
            // result then has the shape of an enumerated move.
            result = matched
                ? ((IFn)AssocVar.getRawRoot()).invoke(((IFn)DissocVar.getRawRoot()).invoke(m, CardsTypeKey, CardsCountKey, CardsCondKey), CardsKey, set.invoke(cards), CombiTypeKey, ((IFn)CombiTypeVar.getRawRoot()).invoke(state, cards))
                : null;
        }
        return result;
    }

    public override bool HasArity(int arity)
    {
        return arity == 1;
    }
}

/// <summary>
/// Implements the three-argument instantiate-moves: state, possible moves and the cards the player
/// chose.
/// </summary>
public class InstantiateMoves : AFunction
{
    /// <summary>
    /// The position keywords are needed only to build the metadata attached to the closures below.
    /// </summary>
    internal static Keyword StartLineKey;
    internal static Keyword SourceSpanKey;
    internal static Keyword PoolKey;
    internal static Keyword EndColumnKey;
    internal static Keyword PosKey;
    internal static Keyword ColumnKey;
    internal static Keyword CardsTypeKey;
    internal static Keyword PlayerCardsKey;
    internal static Keyword CardsCountKey;
    internal static Keyword FilterKey;
    internal static Keyword LineKey;
    internal static Keyword CombiTypeKey;
    internal static Keyword CardsKey;
    internal static Keyword EndLineKey;
    internal static Keyword StartColumnKey;
    internal static Keyword MatchKey;
    internal static Keyword CardsCondKey;
    internal static Var KeepVar;
    internal static Var SetVar;
    internal static Var SortByVar;
    internal static Var ContainsVar;
    internal static Var MapvVar;
    internal static Var SortCardsVar;
    internal static Var UpdateVar;
    internal static Var CardsMatchVar;
    internal static Var GreaterVar;
    internal static Var PartialVar;
    internal static Var CombiTypeVar;
    internal static Var AssocVar;
    internal static Var SeqVar;
    internal static Var DissocVar;
    internal static Var EveryVar;
    internal static Var EqualsVar;
    internal static Var GetInVar;
    internal static Var IsSeqVar;
    internal static Var CardsStrengthSimpleVar;

    static InstantiateMoves()
    {
        StartLineKey = Keyword.intern("start-line");
        SourceSpanKey = Keyword.intern("source-span");
        PoolKey = Keyword.intern("pool");
        EndColumnKey = Keyword.intern("end-column");
        PosKey = Keyword.intern("pos");
        ColumnKey = Keyword.intern("column");
        CardsTypeKey = Keyword.intern("cards-type");
        PlayerCardsKey = Keyword.intern("player-cards");
        CardsCountKey = Keyword.intern("cards-count");
        FilterKey = Keyword.intern("filter");
        LineKey = Keyword.intern("line");
        CombiTypeKey = Keyword.intern("combi-type");
        CardsKey = Keyword.intern("cards");
        EndLineKey = Keyword.intern("end-line");
        StartColumnKey = Keyword.intern("start-column");
        MatchKey = Keyword.intern("match");
        CardsCondKey = Keyword.intern("cards-cond");
        KeepVar = RT.var("clojure.core", "keep");
        SetVar = RT.var("clojure.core", "set");
        SortByVar = RT.var("clojure.core", "sort-by");
        ContainsVar = RT.var("clojure.core", "contains?");
        MapvVar = RT.var("clojure.core", "mapv");
        SortCardsVar = RT.var("nornerio.eqw", "sort-cards");
        UpdateVar = RT.var("clojure.core", "update");
        CardsMatchVar = RT.var("nornerio.eqw", "cards-match?");
        GreaterVar = RT.var("clojure.core", ">");
        PartialVar = RT.var("clojure.core", "partial");
        CombiTypeVar = RT.var("nornerio.eqw", "combi-type");
        AssocVar = RT.var("clojure.core", "assoc");
        SeqVar = RT.var("clojure.core", "seq");
        DissocVar = RT.var("clojure.core", "dissoc");
        EveryVar = RT.var("clojure.core", "every?");
        EqualsVar = RT.var("clojure.core", "=");
        GetInVar = RT.var("clojure.core", "get-in");
        IsSeqVar = RT.var("clojure.core", "seq?");
        CardsStrengthSimpleVar = RT.var("nornerio.eqw.core", "cards-strength-simple");
    }

    /// <summary>
    /// The pipeline runs keep over MoveFilter, then sort-by strength with &gt;, then mapv with
    /// SortCardsInState. Filtering comes first, so strength is computed only for accepted moves.
    /// The result is a vector.
    /// </summary>
    public override object invoke(object state, object possibleMoves, object cards)
    {
        IFn mapv = (IFn)MapvVar.getRawRoot();
        // Receives state through its field before use. mapv applies it to each sorted move.
        SortCardsInState sortCards = new SortCardsInState();
        sortCards.state = state;
        IFn sortBy = (IFn)SortByVar.getRawRoot();
        CardsStrength strength = new CardsStrength();
        strength.state = state;
        // withMeta returns a new instance carrying position metadata. Only strengthFn is passed
        // on, and it shares the state set just above.
        IObj strengthFn = strength.withMeta(RT.mapUniqueKeys(LineKey, 1115, ColumnKey, 18, SourceSpanKey, RT.mapUniqueKeys(StartLineKey, 1115, StartColumnKey, 18, EndLineKey, 1115, EndColumnKey, 80)));
        // Used as the sort-by comparator, so the strongest moves come first. sort-by is stable, so
        // equal strengths keep the order keep produced.
        object greater = GreaterVar.getRawRoot();
        IFn keep = (IFn)KeepVar.getRawRoot();
        // Both fields are set before withMeta. The copy made by withMeta sees the same state and
        // cards.
        MoveFilter filter = new MoveFilter();
        filter.state = state;
        filter.cards = cards;
        IObj filterFn = filter.withMeta(RT.mapUniqueKeys(LineKey, 1103, ColumnKey, 15, SourceSpanKey, RT.mapUniqueKeys(StartLineKey, 1103, StartColumnKey, 15, EndLineKey, 1114, EndColumnKey, 72)));
        return mapv.invoke(sortCards, sortBy.invoke(strengthFn, greater, keep.invoke(filterFn, possibleMoves)));
    }

    public override bool HasArity(int arity)
    {
        return arity == 3;
    }
}

/// <summary>
/// Implements moves-from: lists the moves position 0 could make holding the given cards, outside
/// any round in progress. Returns nil unless the state's :phase is :play.
/// </summary>
public class MovesFrom : AFunction
{
    internal static Keyword GiveUpMinBidKey;
    internal static Keyword NextPosKey;
    internal static Keyword CanRaiseKey;
    internal static Keyword PhaseKey;
    internal static Keyword CurrentRoundKey;
    internal static Keyword CardsTypeKey;
    internal static Keyword PlayerCardsKey;
    internal static Keyword PlayKey;
    internal static Var RemoveVar;
    internal static Var AssocVar;
    internal static Var DissocVar;
    internal static Var EqualsVar;
    internal static Var PossibleMovesVar;
    internal static Var AssocInVar;

    static MovesFrom()
    {
        GiveUpMinBidKey = Keyword.intern("give-up-min-bid");
        NextPosKey = Keyword.intern("next-pos");
        CanRaiseKey = Keyword.intern("can-raise?");
        PhaseKey = Keyword.intern("phase");
        CurrentRoundKey = Keyword.intern("current-round");
        CardsTypeKey = Keyword.intern("cards-type");
        PlayerCardsKey = Keyword.intern("player-cards");
        PlayKey = Keyword.intern("play");
        RemoveVar = RT.var("clojure.core", "remove");
        AssocVar = RT.var("clojure.core", "assoc");
        DissocVar = RT.var("clojure.core", "dissoc");
        EqualsVar = RT.var("clojure.core", "=");
        PossibleMovesVar = RT.var("nornerio.eqw", "possible-moves");
        AssocInVar = RT.var("clojure.core", "assoc-in");
    }

    public override object invoke(object state, object cards)
    {
        // A missing :phase gives nil, which is not equal to :play, so the result is null.
        object isPlay = ((IFn)EqualsVar.getRawRoot()).invoke(PhaseKey.invoke(state), PlayKey);
        object result;
        if (!RT.booleanCast(isPlay))
        {
            result = null;
        }
        else
        {
            // Removes round and bidding keys and sets :phase :play and :next-pos 0. possible-moves
            // then sees position 0 about to act with no current round.
            object playState = ((IFn)AssocVar.getRawRoot()).invoke(((IFn)DissocVar.getRawRoot()).invoke(state, CurrentRoundKey, GiveUpMinBidKey, CanRaiseKey), PhaseKey, PlayKey, NextPosKey, 0L);
            // The given cards replace the hand at index 0 of :player-cards, and moves are asked
            // for position 0.
            object moves = ((IFn)PossibleMovesVar.getRawRoot()).invoke(((IFn)AssocInVar.getRawRoot()).invoke(playState, RT.vector(PlayerCardsKey, 0L), cards), 0L);
            // The keyword itself is the predicate, so any move with a truthy :cards-type (the
            // pattern-style moves) is dropped. The result is a lazy seq of the remaining moves.
            result = ((IFn)RemoveVar.getRawRoot()).invoke(CardsTypeKey, moves);
        }
        return result;
    }

    public override bool HasArity(int arity)
    {
        return arity == 2;
    }
}

/// <summary>
/// Dispatch function for the robot-move multimethod. It selects on (:phase state) and ignores pos.
/// A nil or unregistered phase falls to the :default method.
/// </summary>
public class RobotMoveDispatch : AFunction
{
    internal static Keyword PhaseKey;

    static RobotMoveDispatch()
    {
        PhaseKey = Keyword.intern("phase");
    }

    public override object invoke(object state, object pos)
    {
        return PhaseKey.invoke(state);
    }

    public override bool HasArity(int arity)
    {
        return arity == 2;
    }
}

/// <summary>
/// robot-move method for :bid. It forwards state and pos to nornerio.eqw.bidding/robot-move as
/// bound at call time.
/// </summary>
public class BiddingRobotMove : AFunction
{
    internal static Var BiddingRobotMoveVar;

    static BiddingRobotMove()
    {
        BiddingRobotMoveVar = RT.var("nornerio.eqw.bidding", "robot-move");
    }

    public override object invoke(object state, object pos)
    {
        return ((IFn)BiddingRobotMoveVar.getRawRoot()).invoke(state, pos);
    }

    public override bool HasArity(int arity)
    {
        return arity == 2;
    }
}

/// <summary>
/// robot-move method for :bury. It forwards state and pos to nornerio.eqw.burying/robot-move.
/// </summary>
public class BuryingRobotMove : AFunction
{
    internal static Var BuryingRobotMoveVar;

    static BuryingRobotMove()
    {
        BuryingRobotMoveVar = RT.var("nornerio.eqw.burying", "robot-move");
    }

    public override object invoke(object state, object pos)
    {
        return ((IFn)BuryingRobotMoveVar.getRawRoot()).invoke(state, pos);
    }

    public override bool HasArity(int arity)
    {
        return arity == 2;
    }
}

/// <summary>
/// robot-move method for :play. It takes the move from nornerio.eqw.playing/robot-move and adds
/// :combi-type for that move's :cards.
/// </summary>
public class PlayingRobotMove : AFunction
{
    internal static Keyword CombiTypeKey;
    internal static Keyword CardsKey;
    internal static Var PlayingRobotMoveVar;
    internal static Var MergeVar;
    internal static Var CombiTypeVar;

    static PlayingRobotMove()
    {
        CombiTypeKey = Keyword.intern("combi-type");
        CardsKey = Keyword.intern("cards");
        PlayingRobotMoveVar = RT.var("nornerio.eqw.playing", "robot-move");
        MergeVar = RT.var("clojure.core", "merge");
        CombiTypeVar = RT.var("nornerio.eqw", "combi-type");
    }

    public override object invoke(object state, object pos)
    {
        object move = ((IFn)PlayingRobotMoveVar.getRawRoot()).invoke(state, pos);
        object result;
        // A nil or false move is returned as null without computing a combination type.
        if (!RT.booleanCast(move))
        {
            result = null;
        }
        else
        {
            // merge lets the computed :combi-type replace any :combi-type the move already had.
            result = ((IFn)MergeVar.getRawRoot()).invoke(move, RT.mapUniqueKeys(CombiTypeKey, ((IFn)CombiTypeVar.getRawRoot()).invoke(state, CardsKey.invoke(move))));
        }
        return result;
    }

    public override bool HasArity(int arity)
    {
        return arity == 2;
    }
}

/// <summary>
/// Fallback robot-move: picks the first entry of possible-moves for pos. When the state has a
/// truthy :next-act, it labels that move :auto.
/// </summary>
public class DefaultRobotMove : AFunction
{
    internal static Keyword LabelKey;
    internal static Keyword NextActKey;
    internal static Keyword AutoKey;
    internal static Var FirstVar;
    internal static Var AssocVar;
    internal static Var PossibleMovesVar;

    static DefaultRobotMove()
    {
        LabelKey = Keyword.intern("label");
        NextActKey = Keyword.intern("next-act");
        AutoKey = Keyword.intern("auto");
        FirstVar = RT.var("clojure.core", "first");
        AssocVar = RT.var("clojure.core", "assoc");
        PossibleMovesVar = RT.var("nornerio.eqw", "possible-moves");
    }

    public override object invoke(object state, object pos)
    {
        object moves = ((IFn)PossibleMovesVar.getRawRoot()).invoke(state, pos);
        // A null moves value is guarded first. first of an empty seq also yields nil, so no
        // possible moves gives a null result.
        object first = moves == null ? null : ((IFn)FirstVar.getRawRoot()).invoke(moves);
        object result;
        if (first != null)
        {
            object nextAct = NextActKey.invoke(state);
            // Only the :label key is added. Without :next-act the first move is returned
            // unchanged.
            result = RT.booleanCast(nextAct) ? ((IFn)AssocVar.getRawRoot()).invoke(first, LabelKey, AutoKey) : first;
        }
        else
        {
            result = null;
        }
        return result;
    }

    public override bool HasArity(int arity)
    {
        return arity == 2;
    }
}

/// <summary>
/// Returns (:players-num state), or nil when the key is absent.
/// </summary>
public class PlayerCount : AFunction
{
    internal static Keyword PlayersNumKey;

    static PlayerCount()
    {
        PlayersNumKey = Keyword.intern("players-num");
    }

    public override object invoke(object state)
    {
        return PlayersNumKey.invoke(state);
    }

    public override bool HasArity(int arity)
    {
        return arity == 1;
    }
}

/// <summary>
/// Returns a two-element vector of the leader move's :cards and 0 for the current round. It returns
/// null when there is no round, no leader move, or falsy cards.
/// </summary>
public class LeaderCards : AFunction
{
    internal static Keyword CurrentRoundKey;
    internal static Keyword CardsKey;
    internal static Var LeaderMoveVar;
    internal static Var SeqVar;
    internal static Var IsSeqVar;

    static LeaderCards()
    {
        CurrentRoundKey = Keyword.intern("current-round");
        CardsKey = Keyword.intern("cards");
        LeaderMoveVar = RT.var("nornerio.eqw.playing", "leader-move");
        SeqVar = RT.var("clojure.core", "seq");
        IsSeqVar = RT.var("clojure.core", "seq?");
    }

    public override object invoke(object state)
    {
        object isSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(state);
        // Same seq-to-map handling as in MoveFilter.invoke, so a state given as a key/value seq
        // also works.
        object m = RT.booleanCast(isSeq) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(state)) : state;
        object currentRound = RT.get(m, CurrentRoundKey);
        // Each step checks for null first, so leader-move is never called without a current round.
        object leaderMove = currentRound == null ? null : ((IFn)LeaderMoveVar.getRawRoot()).invoke(currentRound);
        object leaderCards = leaderMove == null ? null : CardsKey.invoke(leaderMove);
        IPersistentVector result;
        if (!RT.booleanCast(leaderCards))
        {
            result = null;
        }
        else
        {
            // The second element is the long 0, matching the 0L position used elsewhere in this
            // namespace.
            result = RT.vector(leaderCards, 0L);
        }
        return result;
    }

    public override bool HasArity(int arity)
    {
        return arity == 1;
    }
}

namespace nornerio
{
    /// <summary>
    /// Binds instantiate-moves to a fresh InstantiateMoves and sets its metadata. setMeta replaces
    /// the whole metadata map rather than merging into it.
    /// </summary>
    public static class eqw_expr_87
    {
        public static void Register()
        {
            Var instantiateMoves = RT.var("nornerio.eqw", "instantiate-moves");
            instantiateMoves.bindRoot(new InstantiateMoves());
            instantiateMoves.setMeta(RT.mapUniqueKeys(
                Keyword.intern("arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern("state"), Symbol.intern("possible-moves"), Symbol.intern("cards")) }),
                Keyword.intern("doc"), "将 `possible-moves` 结合 `cards` 转换为枚举型 move，仅返回合法的 move 序列。\n   返回的 move 中 `:cards` 按显示顺序排序为 vector，与 `on-turn-moves` 一致。\n   * 对于枚举型 move，要求 move 中的 cards 和传入的 cards 相同\n   * 对于匹配型 move，要求传入的 cards 中的牌全部落在 cards-pool 中\n     且满足 filter 条件",
                Keyword.intern("source-span"), RT.mapUniqueKeys(Keyword.intern("start-line"), 1095, Keyword.intern("start-column"), 2, Keyword.intern("end-line"), 1116, Keyword.intern("end-column"), 62),
                Keyword.intern("column"), 2,
                Keyword.intern("line"), 1095,
                Keyword.intern("file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw.cljc"));
        }
    }

    /// <summary>
    /// Binds moves-from and sets its arglists, doc and position metadata in the same way.
    /// </summary>
    public static class eqw_expr_89
    {
        public static void Register()
        {
            Var movesFrom = RT.var("nornerio.eqw", "moves-from");
            movesFrom.bindRoot(new MovesFrom());
            movesFrom.setMeta(RT.mapUniqueKeys(
                Keyword.intern("arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern("state"), Symbol.intern("cards")) }),
                Keyword.intern("doc"), "Returns all possible moves for the AI.\n   Only use in :play phase, return nil in other phases.",
                Keyword.intern("source-span"), RT.mapUniqueKeys(Keyword.intern("start-line"), 1176, Keyword.intern("start-column"), 2, Keyword.intern("end-line"), 1185, Keyword.intern("end-column"), 45),
                Keyword.intern("column"), 2,
                Keyword.intern("line"), 1176,
                Keyword.intern("file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw.cljc"));
        }
    }

    /// <summary>
    /// Defines the robot-move multimethod. The doc metadata is always set, but a new MultiFn is
    /// created only when the var is not already bound to one.
    /// </summary>
    public static class eqw_expr_91
    {
        public static void Register()
        {
            Var robotMove = RT.var("nornerio.eqw", "robot-move");
            robotMove.setMeta(RT.mapUniqueKeys(
                Keyword.intern("doc"), "在当前状态 `state` 上自动行动，进展到新的状态。\n   返回值中 :label :auto 表示该行动无需玩家选择，由系统自动执行。\n   仅无选择的行内行动应标记 :label :auto（如 deal、declare-dealer、take-bottom、\n   hint-main-cards、declare-score、ending 声明、最后一手出牌等）。\n   有选择的行动（叫分、定主、埋牌、普通出牌）不标记。",
                Keyword.intern("file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw.cljc"));
            // hasRoot is checked before deref, so an unbound var takes the creation path instead
            // of failing on deref. Running this again keeps the existing MultiFn and the methods
            // already added to it.
            if (!(robotMove.hasRoot() && robotMove.deref() is MultiFn))
            {
                // RT.var returns the same interned Var, so this is the robot-move var checked just
                // above.
                Var multi = RT.var("nornerio.eqw", "robot-move");
                IObj dispatch = new RobotMoveDispatch().withMeta(RT.mapUniqueKeys(
                    Keyword.intern("line"), 1210,
                    Keyword.intern("column"), 4,
                    Keyword.intern("source-span"), RT.mapUniqueKeys(Keyword.intern("start-line"), 1210, Keyword.intern("start-column"), 4, Keyword.intern("end-line"), 1210, Keyword.intern("end-column"), 35)));
                // :default is the dispatch value used when no method matches the phase. The
                // hierarchy is the clojure.core global-hierarchy var.
                multi.bindRoot(new MultiFn("robot-move", (IFn)dispatch, Keyword.intern("default"), RT.var("clojure.core", "global-hierarchy")));
                multi.setMeta(RT.mapUniqueKeys(
                    Keyword.intern("doc"), "在当前状态 `state` 上自动行动，进展到新的状态。\n   返回值中 :label :auto 表示该行动无需玩家选择，由系统自动执行。\n   仅无选择的行内行动应标记 :label :auto（如 deal、declare-dealer、take-bottom、\n   hint-main-cards、declare-score、ending 声明、最后一手出牌等）。\n   有选择的行动（叫分、定主、埋牌、普通出牌）不标记。",
                    Keyword.intern("file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw.cljc"));
            }
        }
    }

    /// <summary>
    /// Adds the :bid method. The cast to MultiFn throws if robot-move has not been set up by
    /// eqw_expr_91 first.
    /// </summary>
    public static class eqw_expr_92
    {
        public static void Register()
        {
            ((MultiFn)RT.var("nornerio.eqw", "robot-move").getRawRoot()).addMethod(Keyword.intern("bid"), new BiddingRobotMove());
        }
    }

    /// <summary>
    /// Adds the :bury method, with the same dependence on eqw_expr_91 having run first.
    /// </summary>
    public static class eqw_expr_93
    {
        public static void Register()
        {
            ((MultiFn)RT.var("nornerio.eqw", "robot-move").getRawRoot()).addMethod(Keyword.intern("bury"), new BuryingRobotMove());
        }
    }

    /// <summary>
    /// Adds the :play method, with the same dependence on eqw_expr_91 having run first.
    /// </summary>
    public static class eqw_expr_94
    {
        public static void Register()
        {
            ((MultiFn)RT.var("nornerio.eqw", "robot-move").getRawRoot()).addMethod(Keyword.intern("play"), new PlayingRobotMove());
        }
    }

    /// <summary>
    /// Registers the :default method, which handles any phase not registered above, including a nil
    /// phase.
    /// </summary>
    public static class eqw_expr_95
    {
        public static void Register()
        {
            ((MultiFn)RT.var("nornerio.eqw", "robot-move").getRawRoot()).addMethod(Keyword.intern("default"), new DefaultRobotMove());
        }
    }

    /// <summary>
    /// Binds player-count to a PlayerCount instance and sets its arglists, doc and position
    /// metadata.
    /// </summary>
    public static class eqw_expr_98
    {
        public static void Register()
        {
            Var playerCount = RT.var("nornerio.eqw", "player-count");
            playerCount.bindRoot(new PlayerCount());
            playerCount.setMeta(RT.mapUniqueKeys(
                Keyword.intern("arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern("state")) }),
                Keyword.intern("doc"), "获取玩家数量",
                Keyword.intern("source-span"), RT.mapUniqueKeys(Keyword.intern("start-line"), 1303, Keyword.intern("start-column"), 2, Keyword.intern("end-line"), 1306, Keyword.intern("end-column"), 24),
                Keyword.intern("column"), 2,
                Keyword.intern("line"), 1303,
                Keyword.intern("file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw.cljc"));
        }
    }
}
