/*
 * Builds the game-show lookups that decide what to display. Each of four functions takes a deps
 * map and prefers the live game named by :design/real-time-game-id, falling back to
 * :design/running-replay. Each function is paired with an Args function that pulls the same deps
 * keys into a vector, and game_show_expr_4 wraps every pair through fun-wrapper, trace-wrapper and
 * cache-wrapper into the system-map var. ReplayMoneyChangeFn folds replay log entries into a
 * money-change list and is bound to replay->game-money-change. ShowingGameMoneyChangeFn reads that
 * var at call time, so game_show_expr_3.Define must run before that function is called.
 */
using clojure.lang;

/// <summary>
/// Clojure function of one argument, the running replay map; it reads its log entries from (:logs
/// (:record running-replay)).
/// </summary>
public class ReplayMoneyChangeFn : AFunction
{
    /// <summary>
    /// These keywords and vars are interned once in the static constructor and shared by every
    /// call; the var roots are read with getRawRoot only when needed.
    /// </summary>
    internal static Keyword StartLineKey;

    internal static Keyword SourceSpanKey;

    internal static Keyword EventTypeKey;

    internal static Keyword GameMoneyChangeKey;

    internal static Keyword LogsKey;

    internal static Keyword OperationKey;

    internal static Keyword EndColumnKey;

    internal static Keyword ColumnKey;

    internal static Keyword LineKey;

    internal static Keyword RecordKey;

    internal static Keyword GameOperationKey;

    internal static Keyword EndLineKey;

    internal static Keyword StartColumnKey;

    internal static Keyword ChangesKey;

    internal static Keyword SnKey;

    internal static Var NotVar;

    internal static Var ReduceVar;

    internal static Var AssocVar;

    internal static Var SeqVar;

    internal static Var IsSeqVar;

    internal static Var ConjVar;

    static ReplayMoneyChangeFn()
    {
        StartLineKey = RT.keyword(null, "start-line");
        SourceSpanKey = RT.keyword(null, "source-span");
        EventTypeKey = RT.keyword("event", "type");
        GameMoneyChangeKey = RT.keyword(null, "game-money-change");
        LogsKey = RT.keyword(null, "logs");
        OperationKey = RT.keyword(null, "operation");
        EndColumnKey = RT.keyword(null, "end-column");
        ColumnKey = RT.keyword(null, "column");
        LineKey = RT.keyword(null, "line");
        RecordKey = RT.keyword(null, "record");
        GameOperationKey = RT.keyword(null, "game-operation");
        EndLineKey = RT.keyword(null, "end-line");
        StartColumnKey = RT.keyword(null, "start-column");
        ChangesKey = RT.keyword(null, "changes");
        SnKey = RT.keyword(null, "sn");
        NotVar = RT.var("clojure.core", "not");
        ReduceVar = RT.var("clojure.core", "reduce");
        AssocVar = RT.var("clojure.core", "assoc");
        SeqVar = RT.var("clojure.core", "seq");
        IsSeqVar = RT.var("clojure.core", "seq?");
        ConjVar = RT.var("clojure.core", "conj");
    }

    public ReplayMoneyChangeFn()
    {
    }

    /// <summary>
    /// Folds the replay's log entries with a GameEventNormalizer as the reducing function and
    /// returns only the :changes part of the final accumulator.
    /// </summary>
    public override object invoke(object runningReplay)
    {
        // Attaches source-position metadata to a fresh GameEventNormalizer, which is then used as
        // the reducing function.
        object normalizer = ((IObj)new GameEventNormalizer()).withMeta(RT.mapUniqueKeys(new object[] { LineKey, 44, ColumnKey, 13, SourceSpanKey, RT.mapUniqueKeys(new object[] { StartLineKey, 44, StartColumnKey, 13, EndLineKey, 53, EndColumnKey, 43 }) }));
        // The accumulator carries :sn, starting as nil, alongside :changes, starting as an empty
        // vector; the reducer receives this whole map as its first argument on each step.
        object initial = RT.mapUniqueKeys(new object[] { SnKey, null, ChangesKey, PersistentVector.EMPTY });
        // A missing :record or :logs gives nil, and reduce over nil with an initial value returns
        // that value unchanged, so such a replay yields an empty vector. Whatever :sn the reducer
        // leaves in the accumulator is dropped; only :changes is returned.
        return ChangesKey.invoke(((IFn)ReduceVar.getRawRoot()).invoke(normalizer, initial, LogsKey.invoke(RecordKey.invoke(runningReplay))));
    }

    /// <summary>
    /// Reports support for exactly one argument, matching the single invoke override.
    /// </summary>
    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }

        return true;
    }
}

namespace nornerio.integrated_client.design.game
{
    public static class game_show_expr_3
    {
        /// <summary>
        /// Binds replay-&gt;game-money-change to a new ReplayMoneyChangeFn and records its arglist,
        /// doc string and source position as var metadata. ShowingGameMoneyChangeFn fetches this
        /// var's root when it runs, so this binding must exist before that function is called with
        /// a replay.
        /// </summary>
        public static void Define()
        {
            // RT.var interns the var if it does not exist yet, so binding works even if nothing
            // has referred to it before.
            Var val = RT.var("nornerio.integrated-client.design.game.game-show", "replay->game-money-change");
            val.bindRoot(new ReplayMoneyChangeFn());
            val.setMeta(RT.mapUniqueKeys(new object[]
            {
                RT.keyword(null, "arglists"),
                PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "running-replay")) }),
                RT.keyword(null, "doc"),
                "从回放日志中提取 game-money-change 事件。\n  旧录像的 game-money-change 没有 :sn，用它之前已收到的最新 game-operation 的 sn 补上。",
                RT.keyword(null, "source-span"),
                RT.mapUniqueKeys(new object[]
                {
                    RT.keyword(null, "start-line"),
                    39,
                    RT.keyword(null, "start-column"),
                    2,
                    RT.keyword(null, "end-line"),
                    55,
                    RT.keyword(null, "end-column"),
                    48
                }),
                RT.keyword(null, "column"),
                2,
                RT.keyword(null, "line"),
                39,
                RT.keyword(null, "file"),
                "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_show.clj"
            }));
        }
    }
}

/// <summary>
/// Resolves the id of the game being shown: a truthy live id wins, otherwise the replay's :game-id.
/// </summary>
public class GameIdResolver : AFunction
{
    internal static Keyword GameIdKey;

    internal static Keyword RealTimeGameIdKey;

    internal static Keyword RunningReplayKey;

    static GameIdResolver()
    {
        GameIdKey = RT.keyword(null, "game-id");
        RealTimeGameIdKey = RT.keyword("design", "real-time-game-id");
        RunningReplayKey = RT.keyword("design", "running-replay");
    }

    public GameIdResolver()
    {
    }

    public override object invoke(object deps, object focus)
    {
        object realTimeGameId = RT.get(deps, RealTimeGameIdKey);
        object runningReplay = RT.get(deps, RunningReplayKey);
        // The bool check reproduces Clojure truthiness, so both false and nil fall through.
        // Example: a real-time id of 42 returns 42; nil or false with the replay {:game-id 9}
        // returns 9; with no replay either, :game-id on nil gives nil.
        return (realTimeGameId is bool ? (bool)realTimeGameId : realTimeGameId != null) ? realTimeGameId : GameIdKey.invoke(runningReplay);
    }

    /// <summary>
    /// Two arguments, deps and focus, are accepted, but the result is computed from deps alone.
    /// </summary>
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
/// Collects the deps values GameIdResolver reads, as the vector [real-time-game-id running-replay];
/// system-map passes this function to cache-wrapper as the focus.
/// </summary>
public class GameIdArgs : AFunction
{
    internal static Keyword RealTimeGameIdKey;

    internal static Keyword RunningReplayKey;

    internal static Var SeqVar;

    internal static Var IsSeqVar;

    static GameIdArgs()
    {
        RealTimeGameIdKey = RT.keyword("design", "real-time-game-id");
        RunningReplayKey = RT.keyword("design", "running-replay");
        SeqVar = RT.var("clojure.core", "seq");
        IsSeqVar = RT.var("clojure.core", "seq?");
    }

    public GameIdArgs()
    {
    }

    public virtual APersistentVector invokeTyped(object args)
    {
        // A seq argument is treated as alternating keys and values, as in Clojure keyword-argument
        // destructuring, and turned into a hash map; a map or any other value is used as-is.
        // Example: the seq (:design/real-time-game-id 3) becomes {:design/real-time-game-id 3},
        // which gives [3 nil].
        object isSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(args);
        object deps = (isSeq is bool ? (bool)isSeq : isSeq != null)
            ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)args))
            : args;
        object realTimeGameId = RT.get(deps, RealTimeGameIdKey);
        object runningReplay = RT.get(deps, RunningReplayKey);
        return (APersistentVector)RT.vector(realTimeGameId, runningReplay);
    }

    /// <summary>
    /// Untyped entry point that delegates to invokeTyped, so both paths produce the same vector.
    /// </summary>
    public override object invoke(object args)
    {
        return invokeTyped(args);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }

        return true;
    }
}

/// <summary>
/// Finds the field of the shown game, looked up through the live game's start info first and taken
/// from the replay record otherwise.
/// </summary>
public class GameFieldLookup : AFunction
{
    internal static Keyword RealTimeGameIdKey;

    internal static Keyword FieldKey;

    internal static Keyword GameStartInfoKey;

    internal static Keyword GameByIdKey;

    internal static Keyword RecordKey;

    internal static Keyword RunningReplayKey;

    internal static Keyword FieldIdKey;

    internal static Keyword GameFieldMapKey;

    static GameFieldLookup()
    {
        RealTimeGameIdKey = RT.keyword("design", "real-time-game-id");
        FieldKey = RT.keyword(null, "field");
        GameStartInfoKey = RT.keyword("card-game", "f-game-start-info");
        GameByIdKey = RT.keyword("card-game", "f-game-by-id");
        RecordKey = RT.keyword(null, "record");
        RunningReplayKey = RT.keyword("design", "running-replay");
        FieldIdKey = RT.keyword(null, "field-id");
        GameFieldMapKey = RT.keyword("design", "game-field-map");
    }

    public GameFieldLookup()
    {
    }

    public override object invoke(object deps, object focus)
    {
        object realTimeGameId = RT.get(deps, RealTimeGameIdKey);
        object runningReplay = RT.get(deps, RunningReplayKey);
        object gameById = RT.get(deps, GameByIdKey);
        object gameStartInfo = RT.get(deps, GameStartInfoKey);
        object gameFieldMap = RT.get(deps, GameFieldMapKey);
        object field;
        // Without a truthy live id the lookup chain is skipped, so gameById and gameStartInfo may
        // be absent. With a truthy id, both are cast to IFn and called, so they must be functions.
        if (!(realTimeGameId is bool ? (bool)realTimeGameId : realTimeGameId != null))
        {
            field = null;
        }
        else
        {
            // Example: id 7 gives game G, gameStartInfo called with G and :field-id gives f1, and
            // the gameFieldMap {f1 F} gives F. A field id that is not in gameFieldMap yields nil
            // here.
            object game = ((IFn)gameById).invoke(realTimeGameId);
            object fieldId = ((IFn)gameStartInfo).invoke(game, FieldIdKey);
            field = RT.get(gameFieldMap, fieldId);
        }

        // A nil or false field, whether from no live id or from a missing map entry, falls back to
        // the :field stored in the replay record; with no replay this is nil as well.
        return (field is bool ? (bool)field : field != null) ? field : FieldKey.invoke(RecordKey.invoke(runningReplay));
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
/// Focus extractor for GameFieldLookup. It returns the five deps values that function reads, in the
/// order [real-time id, replay, field map, game-by-id, start-info].
/// </summary>
public class ShowingGameArgs : AFunction
{
    internal static Keyword RealTimeGameIdKey;

    internal static Keyword GameStartInfoKey;

    internal static Keyword GameByIdKey;

    internal static Keyword RunningReplayKey;

    internal static Keyword GameFieldMapKey;

    internal static Var SeqVar;

    internal static Var IsSeqVar;

    static ShowingGameArgs()
    {
        RealTimeGameIdKey = RT.keyword("design", "real-time-game-id");
        GameStartInfoKey = RT.keyword("card-game", "f-game-start-info");
        GameByIdKey = RT.keyword("card-game", "f-game-by-id");
        RunningReplayKey = RT.keyword("design", "running-replay");
        GameFieldMapKey = RT.keyword("design", "game-field-map");
        SeqVar = RT.var("clojure.core", "seq");
        IsSeqVar = RT.var("clojure.core", "seq?");
    }

    public ShowingGameArgs()
    {
    }

    public virtual APersistentVector invokeTyped(object args)
    {
        // Same seq-to-map handling as GameIdArgs, so keyword-style arguments and a plain map give
        // the same vector.
        object isSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(args);
        object deps = (isSeq is bool ? (bool)isSeq : isSeq != null)
            ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)args))
            : args;
        object realTimeGameId = RT.get(deps, RealTimeGameIdKey);
        object runningReplay = RT.get(deps, RunningReplayKey);
        object gameById = RT.get(deps, GameByIdKey);
        object gameStartInfo = RT.get(deps, GameStartInfoKey);
        object gameFieldMap = RT.get(deps, GameFieldMapKey);
        return (APersistentVector)RT.vector(realTimeGameId, runningReplay, gameFieldMap, gameById, gameStartInfo);
    }

    public override object invoke(object args)
    {
        return invokeTyped(args);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }

        return true;
    }
}

/// <summary>
/// Computes the user-position value through mk-user-pos, from the live game's usernames when
/// possible and from the replay's users otherwise.
/// </summary>
public class ShowingGameUserPosFn : AFunction
{
    internal static Keyword RealTimeGameIdKey;

    internal static Keyword SelfUsernameKey;

    internal static Keyword ElseKey;

    internal static Keyword UsernamesKey;

    internal static Keyword GameStartInfoKey;

    internal static Keyword GameByIdKey;

    internal static Keyword RunningReplayKey;

    internal static Var MkUserPosVar;

    internal static Var IndexOfVar;

    internal static Var FirstPersonPosVar;

    internal static Var ConstantlyVar;

    internal static Var ReplayUsersVar;

    static ShowingGameUserPosFn()
    {
        RealTimeGameIdKey = RT.keyword("design", "real-time-game-id");
        SelfUsernameKey = RT.keyword("design", "self-username");
        ElseKey = RT.keyword(null, "else");
        UsernamesKey = RT.keyword(null, "usernames");
        GameStartInfoKey = RT.keyword("card-game", "f-game-start-info");
        GameByIdKey = RT.keyword("card-game", "f-game-by-id");
        RunningReplayKey = RT.keyword("design", "running-replay");
        MkUserPosVar = RT.var("nornerio.integrated-client.design.game.game-show", "mk-user-pos");
        IndexOfVar = RT.var("nornerio.integrated-client.utils", "index-of");
        FirstPersonPosVar = RT.var("nornerio.integrated-client.design.game.game-replay", "first-person-pos");
        ConstantlyVar = RT.var("clojure.core", "constantly");
        ReplayUsersVar = RT.var("nornerio.integrated-client.design.game.game-replay", "replay-users");
    }

    public ShowingGameUserPosFn()
    {
    }

    public override object invoke(object deps, object focus)
    {
        object realTimeGameId = RT.get(deps, RealTimeGameIdKey);
        object runningReplay = RT.get(deps, RunningReplayKey);
        object gameById = RT.get(deps, GameByIdKey);
        object gameStartInfo = RT.get(deps, GameStartInfoKey);
        object selfUsername = RT.get(deps, SelfUsernameKey);
        object result;
        // Branch order sets priority: a truthy live id wins even when a replay is also present,
        // and selfUsername is read only in that branch.
        if (!(realTimeGameId is bool ? (bool)realTimeGameId : realTimeGameId != null))
        {
            if (!(runningReplay is bool ? (bool)runningReplay : runningReplay != null))
            {
                // With neither source, the result is (constantly nil), a function that returns nil
                // for any arguments, rather than nil itself, so this branch still yields a
                // function.
                result = ((IFn)ConstantlyVar.getRawRoot()).invoke(null);
            }
            else
            {
                // The replay branch takes the users list once and passes the same list to both
                // first-person-pos and mk-user-pos, so both work on one list.
                object users = ((IFn)ReplayUsersVar.getRawRoot()).invoke(runningReplay);
                result = ((IFn)MkUserPosVar.getRawRoot()).invoke(users, ((IFn)FirstPersonPosVar.getRawRoot()).invoke(runningReplay, users));
            }
        }
        else
        {
            // Live branch: usernames come from gameStartInfo called with the game and :usernames.
            // The index-of result for selfUsername in that list becomes mk-user-pos's second
            // argument, in the place where the replay branch uses first-person-pos.
            object usernames = ((IFn)gameStartInfo).invoke(((IFn)gameById).invoke(realTimeGameId), UsernamesKey);
            result = ((IFn)MkUserPosVar.getRawRoot()).invoke(usernames, ((IFn)IndexOfVar.getRawRoot()).invoke(usernames, selfUsername));
        }

        return result;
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
/// Focus extractor for ShowingGameUserPosFn. It includes :design/self-username because the live
/// branch reads it, giving [real-time id, replay, self-username, game-by-id, start-info].
/// </summary>
public class UserPosArgs : AFunction
{
    internal static Keyword RealTimeGameIdKey;

    internal static Keyword SelfUsernameKey;

    internal static Keyword GameStartInfoKey;

    internal static Keyword GameByIdKey;

    internal static Keyword RunningReplayKey;

    internal static Var SeqVar;

    internal static Var IsSeqVar;

    static UserPosArgs()
    {
        RealTimeGameIdKey = RT.keyword("design", "real-time-game-id");
        SelfUsernameKey = RT.keyword("design", "self-username");
        GameStartInfoKey = RT.keyword("card-game", "f-game-start-info");
        GameByIdKey = RT.keyword("card-game", "f-game-by-id");
        RunningReplayKey = RT.keyword("design", "running-replay");
        SeqVar = RT.var("clojure.core", "seq");
        IsSeqVar = RT.var("clojure.core", "seq?");
    }

    public UserPosArgs()
    {
    }

    public virtual APersistentVector invokeTyped(object args)
    {
        object isSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(args);
        object deps = (isSeq is bool ? (bool)isSeq : isSeq != null)
            ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)args))
            : args;
        object realTimeGameId = RT.get(deps, RealTimeGameIdKey);
        object runningReplay = RT.get(deps, RunningReplayKey);
        object gameById = RT.get(deps, GameByIdKey);
        object gameStartInfo = RT.get(deps, GameStartInfoKey);
        object selfUsername = RT.get(deps, SelfUsernameKey);
        return (APersistentVector)RT.vector(realTimeGameId, runningReplay, selfUsername, gameById, gameStartInfo);
    }

    public override object invoke(object args)
    {
        return invokeTyped(args);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }

        return true;
    }
}

/// <summary>
/// Picks the money-change data to show: the live game's own :game-money-change first, otherwise the
/// replay-derived list.
/// </summary>
public class ShowingGameMoneyChangeFn : AFunction
{
    internal static Keyword RealTimeGameIdKey;

    internal static Keyword GameMoneyChangeKey;

    internal static Keyword GameByIdKey;

    internal static Keyword RunningReplayKey;

    /// <summary>
    /// The var is resolved by name and its root is fetched on each call, so rebinding
    /// replay-&gt;game-money-change changes what this function calls.
    /// </summary>
    internal static Var ReplayToGameMoneyChangeVar;

    static ShowingGameMoneyChangeFn()
    {
        RealTimeGameIdKey = RT.keyword("design", "real-time-game-id");
        GameMoneyChangeKey = RT.keyword(null, "game-money-change");
        GameByIdKey = RT.keyword("card-game", "f-game-by-id");
        RunningReplayKey = RT.keyword("design", "running-replay");
        ReplayToGameMoneyChangeVar = RT.var("nornerio.integrated-client.design.game.game-show", "replay->game-money-change");
    }

    public ShowingGameMoneyChangeFn()
    {
    }

    public override object invoke(object deps, object focus)
    {
        object realTimeGameId = RT.get(deps, RealTimeGameIdKey);
        object runningReplay = RT.get(deps, RunningReplayKey);
        object gameById = RT.get(deps, GameByIdKey);
        // Reads :game-money-change from the live game only when the id is truthy; gameById must
        // then be a function.
        object moneyChange = (realTimeGameId is bool ? (bool)realTimeGameId : realTimeGameId != null)
            ? GameMoneyChangeKey.invoke(((IFn)gameById).invoke(realTimeGameId))
            : null;
        object result;
        // The fallback depends on the value, not on the id: a live game whose :game-money-change
        // is nil or false still falls back to the replay. Example: id 5 with game
        // {:game-money-change M} returns M; id 5 with game {} and replay R returns
        // replay->game-money-change of R; no id and no replay returns nil.
        if (!(moneyChange is bool ? (bool)moneyChange : moneyChange != null))
        {
            if (!(runningReplay is bool ? (bool)runningReplay : runningReplay != null))
            {
                result = null;
            }
            else
            {
                result = ((IFn)ReplayToGameMoneyChangeVar.getRawRoot()).invoke(runningReplay);
            }
        }
        else
        {
            result = moneyChange;
        }

        return result;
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
/// Focus extractor for ShowingGameMoneyChangeFn, returning [real-time id, replay, game-by-id] with
/// the same seq-to-map handling as the other Args classes.
/// </summary>
public class MoneyChangeArgs : AFunction
{
    internal static Keyword RealTimeGameIdKey;

    internal static Keyword GameByIdKey;

    internal static Keyword RunningReplayKey;

    internal static Var SeqVar;

    internal static Var IsSeqVar;

    static MoneyChangeArgs()
    {
        RealTimeGameIdKey = RT.keyword("design", "real-time-game-id");
        GameByIdKey = RT.keyword("card-game", "f-game-by-id");
        RunningReplayKey = RT.keyword("design", "running-replay");
        SeqVar = RT.var("clojure.core", "seq");
        IsSeqVar = RT.var("clojure.core", "seq?");
    }

    public MoneyChangeArgs()
    {
    }

    public virtual APersistentVector invokeTyped(object args)
    {
        object isSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(args);
        object deps = (isSeq is bool ? (bool)isSeq : isSeq != null)
            ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)args))
            : args;
        object realTimeGameId = RT.get(deps, RealTimeGameIdKey);
        object runningReplay = RT.get(deps, RunningReplayKey);
        object gameById = RT.get(deps, GameByIdKey);
        return (APersistentVector)RT.vector(realTimeGameId, runningReplay, gameById);
    }

    public override object invoke(object args)
    {
        return invokeTyped(args);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }

        return true;
    }
}

namespace nornerio.integrated_client.design.game
{
    public static class game_show_expr_4
    {
        /// <summary>
        /// Wraps fn from the inside out: first fun-wrapper, then trace-wrapper with nil as its
        /// second argument, then cache-wrapper with the focus function. The wrapper vars are looked
        /// up on every call, so their namespace must already be loaded when Define runs.
        /// </summary>
        private static object Cached(object fn, object focus)
        {
            IFn cacheWrapper = (IFn)RT.var("zalnotia.fun-map.wrapper", "cache-wrapper").getRawRoot();
            IFn traceWrapper = (IFn)RT.var("zalnotia.fun-map.wrapper", "trace-wrapper").getRawRoot();
            IFn funWrapper = (IFn)RT.var("zalnotia.fun-map.wrapper", "fun-wrapper").getRawRoot();
            return cacheWrapper.invoke(traceWrapper.invoke(funWrapper.invoke(fn), null), focus);
        }

        /// <summary>
        /// Binds system-map to a map from four :design/showing-game-* keys to wrapped functions.
        /// Each function is paired with the Args class that lists the deps it reads, and every
        /// entry gets its own new function instance.
        /// </summary>
        public static void Define()
        {
            Var val = RT.var("nornerio.integrated-client.design.game.game-show", "system-map");
            val.bindRoot(RT.mapUniqueKeys(new object[]
            {
                RT.keyword("design", "showing-game-id"),
                Cached(new GameIdResolver(), new GameIdArgs()),
                RT.keyword("design", "showing-game-field"),
                Cached(new GameFieldLookup(), new ShowingGameArgs()),
                RT.keyword("design", "showing-game-user-pos"),
                Cached(new ShowingGameUserPosFn(), new UserPosArgs()),
                RT.keyword("design", "showing-game-money-change"),
                Cached(new ShowingGameMoneyChangeFn(), new MoneyChangeArgs())
            }));
            // Only the source position is recorded here; unlike replay->game-money-change, this
            // var gets no doc string or arglists.
            val.setMeta(RT.mapUniqueKeys(new object[]
            {
                RT.keyword(null, "source-span"),
                RT.mapUniqueKeys(new object[]
                {
                    RT.keyword(null, "start-line"),
                    57,
                    RT.keyword(null, "start-column"),
                    2,
                    RT.keyword(null, "end-line"),
                    102,
                    RT.keyword(null, "end-column"),
                    61
                }),
                RT.keyword(null, "column"),
                2,
                RT.keyword(null, "line"),
                57,
                RT.keyword(null, "file"),
                "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_show.clj"
            }));
        }
    }
}
