/*
 * Builds the view and database side effects for the end of a card-game turn. It first checks the
 * game type and the turn-finish flag, then compares the cards played this turn with the last
 * recorded round, and returns null unless all of these pass. Otherwise it returns a map with
 * hyperlink view entries and a transaction that appends the round to the card history. The
 * keywords and vars are shared static state, set once by the static constructor.
 * card_ui_expr_14.eval must run before callers dereference the turn-finish-views var, because it
 * binds an instance of the function there.
 */
using System.Collections;
using clojure.lang;
using Magic;

/// <summary>
/// Clojure function object with a single four-argument invoke; it keeps no per-instance state.
/// </summary>
public class TurnFinishViews : AFunction
{
    /// <summary>
    /// Unqualified keywords serve as map keys, or as lookup functions when invoked on the maps
    /// passed in; the qualified ones are used as values.
    /// </summary>
    internal static Keyword BridgeViewIdKey;
    internal static Keyword WinPosKey;
    internal static Keyword TurnFinishKey;
    internal static Keyword BridgeViewTypeValue;
    internal static Keyword HyperlinkTypeKey;
    internal static Keyword StartLineKey;
    internal static Keyword SourceSpanKey;
    internal static Keyword ThrowFailedViewKey;
    internal static Keyword EndColumnKey;
    internal static Keyword PosKey;
    internal static Keyword ColumnKey;
    internal static Keyword TurnWinnerViewKey;
    internal static Keyword LineKey;
    internal static Keyword ActiveKey;
    internal static Keyword DbAppendInKey;
    internal static Keyword CardsKey;
    internal static Keyword CardHistoryViewKey;
    internal static Keyword EndLineKey;
    internal static Keyword StartColumnKey;
    internal static Keyword HyperlinkKey;
    internal static Keyword CardHistoryRoundsKey;
    internal static Keyword DbTxKey;
    /// <summary>
    /// Vars are read through getRawRoot on every call, so rebinding a root, such as eqw-game-types,
    /// takes effect without recreating this object.
    /// </summary>
    internal static Var MapvVar;
    internal static Var EqwGameTypesVar;
    internal static Var SeqVar;
    internal static Var PeekVar;
    internal static Var SeqPredicateVar;
    internal static Var ConjVar;
    internal static Var NotEqualVar;
    static TurnFinishViews()
    {
        BridgeViewIdKey = Keyword.intern(null, "bridge-view-id");
        WinPosKey = Keyword.intern(null, "win-pos");
        TurnFinishKey = Keyword.intern(null, "turn-finish?");
        BridgeViewTypeValue = Keyword.intern("hyperlink.type", "bridge-view");
        HyperlinkTypeKey = Keyword.intern("hyperlink", "type");
        StartLineKey = Keyword.intern(null, "start-line");
        SourceSpanKey = Keyword.intern(null, "source-span");
        ThrowFailedViewKey = Keyword.intern("bridge-view-id", "throw-failed-view");
        EndColumnKey = Keyword.intern(null, "end-column");
        PosKey = Keyword.intern(null, "pos");
        ColumnKey = Keyword.intern(null, "column");
        TurnWinnerViewKey = Keyword.intern("bridge-view-id", "turn-winner-view");
        LineKey = Keyword.intern(null, "line");
        ActiveKey = Keyword.intern(null, "active");
        DbAppendInKey = Keyword.intern("db", "append-in");
        CardsKey = Keyword.intern(null, "cards");
        CardHistoryViewKey = Keyword.intern("bridge-view-id", "card-history-view");
        EndLineKey = Keyword.intern(null, "end-line");
        StartColumnKey = Keyword.intern(null, "start-column");
        HyperlinkKey = Keyword.intern(null, "hyperlink");
        CardHistoryRoundsKey = Keyword.intern(null, "card-history-rounds");
        DbTxKey = Keyword.intern(null, "db-tx");
        MapvVar = RT.var("clojure.core", "mapv");
        // Game-type predicate whose result gates the whole function.
        EqwGameTypesVar = RT.var("nornerio.integrated-client.design.game.card.card-area.utils", "eqw-game-types");
        SeqVar = RT.var("clojure.core", "seq");
        PeekVar = RT.var("clojure.core", "peek");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        ConjVar = RT.var("clojure.core", "conj");
        NotEqualVar = RT.var("clojure.core", "not=");
    }
    public TurnFinishViews()
    {
    }
    /// <summary>
    /// Gets its result through three gates: the game type must match, onTurnMoves' turn-finish?
    /// must be truthy, and the mapped cards must differ from the last stored round.
    /// </summary>
    public override object invoke(object gameType, object onTurnMoves, object outGroups, object dbKv)
    {
        object gameTypeMatch = ((IFn)EqwGameTypesVar.getRawRoot()).invoke(gameType);
        // Uses Clojure truthiness: only null and false are false. If the type check fails, its
        // falsy result is carried into turnFinished unchanged.
        object turnFinished = (gameTypeMatch is bool ? (bool)gameTypeMatch : gameTypeMatch != null)
            ? ((IFn)TurnFinishKey).invoke(onTurnMoves)
            : gameTypeMatch;

        if (!(turnFinished is bool ? (bool)turnFinished : turnFinished != null))
        {
            return null;
        }

        // mapv applies CardPosMapper to each element of outGroups and returns a vector. The
        // attached map is only location metadata and does not change the mapping.
        object turnCards = ((IFn)MapvVar.getRawRoot()).invoke((object)((IObj)new CardPosMapper())
            .withMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(
            new object[]
            {
                LineKey,
                (object)328,
                ColumnKey,
                (object)33,
                SourceSpanKey,
                (APersistentMap)
                RT
                .mapUniqueKeys(
                new object[]
                {
                    StartLineKey,
                    (object)328,
                    StartColumnKey,
                    (object)33,
                    EndLineKey,
                    (object)329,
                    EndColumnKey,
                    (object)58
                })
            })), outGroups);
        // dbKv is invoked with the key, so it must be callable, as a Clojure map is; a missing key
        // yields null.
        object historyRounds = ((IFn)dbKv).invoke((object)CardHistoryRoundsKey);
        // peek of null is null, and peek of a vector is its last element. For example, history
        // [[a] [b]] with turnCards [b] makes not= false, so the function returns null and no view
        // or append repeats.
        object isNewTurn = ((IFn)NotEqualVar.getRawRoot()).invoke(turnCards, ((IFn)PeekVar.getRawRoot())
            .invoke(historyRounds));

        if (!(isNewTurn is bool ? (bool)isNewTurn : isNewTurn != null))
        {
            return null;
        }

        // Each non-null result carries the turn-winner view, with :pos taken from onTurnMoves'
        // win-pos, and the throw-failed view with :active false.
        APersistentVector baseViews = (APersistentVector)RT
            .vector(
            (APersistentMap)RT.mapUniqueKeys(new object[] { HyperlinkTypeKey, BridgeViewTypeValue, BridgeViewIdKey, TurnWinnerViewKey, PosKey, ((IFn)WinPosKey).invoke(
            onTurnMoves) }), (APersistentMap)RT.mapUniqueKeys(
            new object[] { HyperlinkTypeKey, BridgeViewTypeValue, BridgeViewIdKey, ThrowFailedViewKey, ActiveKey, Constants.False }));
        object views;
        // The card-history view is added with :active true only when no history is stored yet,
        // that is, when the key is absent or null. An empty but non-null history does not qualify.
        if (Util.identical(historyRounds, null))
        {
            views = ((IFn)ConjVar.getRawRoot())
                .invoke(baseViews, (APersistentMap)RT.mapUniqueKeys(
                new object[] { HyperlinkTypeKey, BridgeViewTypeValue, BridgeViewIdKey, CardHistoryViewKey, ActiveKey, Constants.True }));
        }
        else
        {
            views = baseViews;
        }

        // Transaction step targeting :card-history-rounds with turnCards as its value; the not=
        // gate above compares against the last element of that same key.
        APersistentVector appendRound = (APersistentVector)RT.vector(
            DbAppendInKey,
            (APersistentVector)RT.vector(CardHistoryRoundsKey), turnCards);
        // db-tx holds a vector of steps, which here contains just the one append.
        return (APersistentMap)RT
            .mapUniqueKeys(new object[] { HyperlinkKey, views,
            DbTxKey, (APersistentVector)RT
                .vector(appendRound) });
    }

    /// <summary>
    /// Reports arity 4 as supported, matching the single invoke overload.
    /// </summary>
    public override bool HasArity(int @as)
    {
        return (4 == @as) ? true : false;
    }
}

namespace nornerio.integrated_client.design.game.card
{
    /// <summary>
    /// Evaluation step that publishes the function under its namespace var.
    /// </summary>
    public static class card_ui_expr_14
    {
        public static void eval()
        {
            // RT.var interns the var, creating it if it is absent. bindRoot replaces any earlier
            // root, so running eval again installs a fresh instance.
            Var expr_val = RT.var("nornerio.integrated-client.design.game.card.card-ui", "turn-finish-views");
            expr_val.bindRoot((object)new TurnFinishViews());
            // The metadata supplies arglists naming the four parameters, a doc string and the
            // source location that tools read from the var.
            expr_val.setMeta((IPersistentMap)(APersistentMap)RT
                .mapUniqueKeys(new object[]
            {
                Keyword
                    .intern(null, "arglists"), PersistentList.create((IList)new object[]
                {
                    (APersistentVector)RT
                        .vector(Symbol.intern(null, "game-type"), Symbol.intern(null, "on-turn-moves"), Symbol
                        .intern(
                        null, "out-groups"), Symbol.intern(null, "db-kv"))
                }), Keyword.intern(null, "doc"), "eqw 类游戏一轮结束时的副作用：\n  - turn-winner-view：显示本轮赢家\n  - throw-failed-view：隐藏甩牌失败提示\n  - card-history-view：仅首轮初始化一次（C# 侧通过回调惰性读取新数据，无需反复推送）\n  - db-tx：将本轮出牌追加到出牌历史\n\n  以 `turn-history` 与历史末尾不同作为新轮次判据，统一门槛所有视图副作用与 db-tx，\n  防止状态未变时重复触发。\n\n  out-groups 为本轮各位置的有效出牌（已过滤去重）。\n  db-kv 用于判断是否首次初始化 card-history-view，以及新轮次判定。", Keyword.intern(null, "source-span"), (APersistentMap)RT
                        .mapUniqueKeys(new object[] { Keyword.intern(null, "start-line"),
                (object)313, Keyword.intern(null, "start-column"), (object)2,
                Keyword.intern(null, "end-line"), (object)344, Keyword.intern(null, "end-column"),
                (object)79 }), Keyword.intern(null, "column"), (object)2, Keyword.intern(null, "line"),
                (object)313, Keyword.intern(null, "file"),
                "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/card_ui.clj"
            }));
        }
    }

    /// <summary>
    /// Evaluation step with an empty body; calling it has no effect.
    /// </summary>
    public static class card_ui_expr_15
    {
        public static void eval()
        {
        }
    }
}
