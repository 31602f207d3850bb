/*
 * Builds the game-perform system-map by passing a map of named entries to zalnotia.fun-map's
 * fun-map, then binds the result as the root of the system-map var. The game-big-win?,
 * fast-next-game-clicked and exit-game-clicked entries each wrap a two-argument function that
 * reads other entries from the map it receives. Each is paired with a one-argument selector that
 * returns a one-element vector holding the value that function depends on. The two click entries
 * read back the flags the hyperlink builders write, by calling the :db-kv entry with the same
 * keyword. The event-fns entry maps :event-id/legacy-game-finish to the root of
 * start-game-finish-perform, so that var's eval must run first for the bound function to be
 * captured.
 */
using clojure.lang;

namespace nornerio.integrated_client
{
    public static class game_perform_expr_8
    {
        public static void eval()
        {
            var var = RT.var("nornerio.integrated-client.game-perform", "system-map");
            // Every computed entry is built the same way: fun-wrapper around the function, then
            // trace-wrapper with a null second argument, then cache-wrapper with the matching
            // selector. The getRawRoot for event-fns is read at this moment, so later rebinding
            // start-game-finish-perform does not change the value stored here.
            var.bindRoot(((IFn)RT.var("zalnotia.fun-map", "fun-map").getRawRoot()).invoke((APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "game-big-win?"), ((IFn)RT.var("zalnotia.fun-map.wrapper", "cache-wrapper").getRawRoot()).invoke(((IFn)RT.var("zalnotia.fun-map.wrapper", "trace-wrapper").getRawRoot()).invoke(((IFn)RT.var("zalnotia.fun-map.wrapper", "fun-wrapper").getRawRoot()).invoke(new GameBigWinCheck()), null), new GamePlayerScoresSelector()), Keyword.intern(null, "fast-next-game-clicked"), ((IFn)RT.var("zalnotia.fun-map.wrapper", "cache-wrapper").getRawRoot()).invoke(((IFn)RT.var("zalnotia.fun-map.wrapper", "trace-wrapper").getRawRoot()).invoke(((IFn)RT.var("zalnotia.fun-map.wrapper", "fun-wrapper").getRawRoot()).invoke(new FastNextGameDispatcher()), null), new FastNextGameSelector()), Keyword.intern(null, "exit-game-clicked"), ((IFn)RT.var("zalnotia.fun-map.wrapper", "cache-wrapper").getRawRoot()).invoke(((IFn)RT.var("zalnotia.fun-map.wrapper", "trace-wrapper").getRawRoot()).invoke(((IFn)RT.var("zalnotia.fun-map.wrapper", "fun-wrapper").getRawRoot()).invoke(new ExitGameDispatcher()), null), new ExitGameSelector()), Keyword.intern(null, "event-fns"), (APersistentMap)RT.mapUniqueKeys(Keyword.intern("event-id", "legacy-game-finish"), RT.var("nornerio.integrated-client.game-perform", "start-game-finish-perform").getRawRoot()))));
            // Only location metadata is attached here, with no arglists entry.
            var.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "source-span"), (APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 102, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 108, Keyword.intern(null, "end-column"), 89), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 102, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/game_perform.clj"));
        }
    }
}

/// <summary>
/// Computes the game-big-win? entry from the :game-player-scores entry of the map it receives,
/// returning early when the scores are absent.
/// </summary>
public class GameBigWinCheck : AFunction
{
    static GameBigWinCheck()
    {
        GamePlayerScores = Keyword.intern(null, "game-player-scores");
        GameBigWinVar = RT.var("nornerio.integrated-client.game-perform", "game-big-win?");
    }

    internal static Keyword GamePlayerScores;
    internal static Var GameBigWinVar;

    public override object invoke(object funMap, object args)
    {
        object scores = RT.get(funMap, GamePlayerScores);
        object scoresValue = scores;
        // A null lookup, as for a map without :game-player-scores, returns null without calling
        // game-big-win?. Any other value, including false, is passed to the current root of the
        // game-big-win? var.
        return (Util.identical(scoresValue, null) ? null : ((IFn)GameBigWinVar.getRawRoot()).invoke(scoresValue));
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

public class GamePlayerScoresSelector : AFunction
{
    static GamePlayerScoresSelector()
    {
        GamePlayerScores = Keyword.intern(null, "game-player-scores");
        SeqVar = RT.var("clojure.core", "seq");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
    }

    internal static Keyword GamePlayerScores;
    internal static Var SeqVar;
    internal static Var SeqPredicateVar;

    public APersistentVector invokeTyped(object input)
    {
        object args = input;
        object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(args);
        // Accepts either a map or a seq of alternating keys and values. Seq input is turned into a
        // hash map first, so (:game-player-scores [3 1]) becomes {:game-player-scores [3 1]} and
        // the result is [[3 1]].
        object argsMap = ((isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)args)) : args);
        object scores = RT.get(argsMap, GamePlayerScores);
        // A missing key still yields a one-element vector, [nil].
        return (APersistentVector)RT.vector(new object[] {scores});
    }

    public override object invoke(object input)
    {
        return invokeTyped(input);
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

public class FastNextGameDispatcher : AFunction
{
    static FastNextGameDispatcher()
    {
        DbKv = Keyword.intern(null, "db-kv");
        FastNextGameClicked = Keyword.intern(null, "fast-next-game-clicked");
    }

    internal static Keyword DbKv;
    internal static Keyword FastNextGameClicked;

    /// <summary>
    /// Looks up :db-kv in the map and calls it with :fast-next-game-clicked, the key that
    /// FastNextGameTxBuilder sets to true. The args parameter is ignored, and a map without :db-kv
    /// leaves null to invoke, which throws.
    /// </summary>
    public override object invoke(object funMap, object args)
    {
        object map = funMap;
        object dbKv = RT.get(map, DbKv);
        return ((IFn)dbKv).invoke(FastNextGameClicked);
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

public class FastNextGameSelector : AFunction
{
    static FastNextGameSelector()
    {
        DbKv = Keyword.intern(null, "db-kv");
        SeqVar = RT.var("clojure.core", "seq");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
    }

    internal static Keyword DbKv;
    internal static Var SeqVar;
    internal static Var SeqPredicateVar;

    public APersistentVector invokeTyped(object input)
    {
        object args = input;
        object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(args);
        // Uses the same seq-or-map handling as GamePlayerScoresSelector, but the single element it
        // returns is the :db-kv entry.
        object argsMap = ((isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)args)) : args);
        object dbKv = RT.get(argsMap, DbKv);
        return (APersistentVector)RT.vector(new object[] {dbKv});
    }

    public override object invoke(object input)
    {
        return invokeTyped(input);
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

public class ExitGameDispatcher : AFunction
{
    static ExitGameDispatcher()
    {
        DbKv = Keyword.intern(null, "db-kv");
        ExitGameClicked = Keyword.intern(null, "exit-game-clicked");
    }

    internal static Keyword DbKv;
    internal static Keyword ExitGameClicked;

    /// <summary>
    /// Mirrors FastNextGameDispatcher for :exit-game-clicked, the key that ExitGameTxBuilder
    /// writes.
    /// </summary>
    public override object invoke(object funMap, object args)
    {
        object map = funMap;
        object dbKv = RT.get(map, DbKv);
        return ((IFn)dbKv).invoke(ExitGameClicked);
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

public class ExitGameSelector : AFunction
{
    static ExitGameSelector()
    {
        DbKv = Keyword.intern(null, "db-kv");
        SeqVar = RT.var("clojure.core", "seq");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
    }

    internal static Keyword DbKv;
    internal static Var SeqVar;
    internal static Var SeqPredicateVar;

    public APersistentVector invokeTyped(object input)
    {
        object args = input;
        object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(args);
        // Identical to FastNextGameSelector, so both click entries select :db-kv as their only
        // value.
        object argsMap = ((isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)args)) : args);
        object dbKv = RT.get(argsMap, DbKv);
        return (APersistentVector)RT.vector(new object[] {dbKv});
    }

    public override object invoke(object input)
    {
        return invokeTyped(input);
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
