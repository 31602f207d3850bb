/*
 * Defines and binds the game-perform functions that turn incoming game data into the next perform,
 * and gathers them into system-map. new-data->perform reads db-kv from the context. Unless
 * fast-next-game-clicked is set, it either resets the stored ::last-perform on a new game or calls
 * game-perform-effect and hands its map to update-game-perform. update-game-perform folds
 * timelines and a merge map into the last perform through AssocTimeline. The new perform is
 * emitted as a db-tx that stores it plus a hyperlink, combined by concat with the effect's own
 * entries. The function classes look vars up through getRawRoot on each call, whereas the eval
 * methods copy var roots at load, so any var an eval reads must already be bound.
 */
using clojure.lang;

namespace nornerio.integrated_client.design.game
{
    public static class game_perform_expr_58
    {
        /// <summary>
        /// Binds refresh-game-view to a new GameViewRefreshFn instance and attaches metadata giving
        /// the [ctx _] argument list and location.
        /// </summary>
        public static void eval()
        {
            clojure.lang.Var refreshGameViewVar = RT.var("nornerio.integrated-client.design.game.game-perform", "refresh-game-view");
            refreshGameViewVar.bindRoot(new GameViewRefreshFn());
            refreshGameViewVar.setMeta(
                (clojure.lang.IPersistentMap)((clojure.lang.APersistentMap) RT.mapUniqueKeys(
                (object) Keyword.intern((string) null, "arglists"),
                (object)
                PersistentList.create(new object[] {
                    (clojure.lang.APersistentVector) RT.vector(new object[] { Symbol.intern((string) null, "ctx"), Symbol.intern((string) null, "_") }) }),
                (object) Keyword.intern((string) null, "source-span"),
                (object) RT.mapUniqueKeys(
                    (object) Keyword.intern((string) null, "start-line"),
                    (object) 707,
                    (object) Keyword.intern((string) null, "start-column"),
                    (object) 2,
                    (object) Keyword.intern((string) null, "end-line"),
                    (object) 746,
                    (object) Keyword.intern((string) null, "end-column"),
                    (object) 36),
                (object) Keyword.intern((string) null, "column"),
                (object) 2,
                (object) Keyword.intern((string) null, "line"),
                (object) 707,
                (object) Keyword.intern((string) null, "file"),
                (object) "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_perform.clj")));
        }
    }
}

/// <summary>
/// Wraps update-perform so the caller always gets a map back. A map result passes through as is,
/// and anything else, nil included, becomes the :perform-timeline value of a new map.
/// </summary>
public class GamePerformEffect : AFunction
{
    internal static Keyword PerformTimelineKey;
    internal static Var MapPredicate;
    internal static Var UpdatePerformVar;


    public GamePerformEffect()
    {
    }


    static GamePerformEffect()
    {
        PerformTimelineKey = Keyword.intern((string) null, "perform-timeline");
        MapPredicate = RT.var("clojure.core", "map?");
        UpdatePerformVar = RT.var("nornerio.integrated-client.design.game.game-perform", "update-perform");
    }


    /// <summary>
    /// update-perform is looked up on every call, so rebinding it changes this function without
    /// rebinding game-perform-effect. Example: a result [t1 t2] becomes {:perform-timeline [t1
    /// t2]}, which update-game-perform then reduces into the perform.
    /// </summary>
    public override object invoke(object ctx, object @event, object perform)
    {
        object updated = ((IFn) (object) UpdatePerformVar.getRawRoot()).invoke(ctx, @event, perform);
        object isMap = ((IFn) (object) MapPredicate.getRawRoot()).invoke(updated);
        // map? returns a Boolean, and the non-bool branch treats any non-null value as true, the
        // same truthiness test used throughout these classes.
        return (isMap is bool ? (bool) isMap : isMap != null)
            ? updated
            : (APersistentMap) (object) RT.mapUniqueKeys(PerformTimelineKey, updated);
    }


    public override bool HasArity(int i)
    {
        if (i != 3)
        {
            return false;
        }
        return true;
    }
}

namespace nornerio.integrated_client.design.game
{
    public static class game_perform_expr_59
    {
        public static void eval()
        {
            // new-data->perform looks this var up at each call, while system-map copies its root
            // once when its own eval runs.
            clojure.lang.Var gamePerformEffectVar = RT.var(
                "nornerio.integrated-client.design.game.game-perform",
                "game-perform-effect");
            gamePerformEffectVar.bindRoot(new GamePerformEffect());
            gamePerformEffectVar.setMeta(
                (clojure.lang.IPersistentMap)((clojure.lang.APersistentMap) RT.mapUniqueKeys(
                (object) Keyword.intern((string) null, "arglists"),
                (object)
                PersistentList.create(new object[] {
                    (clojure.lang.APersistentVector) RT.vector(
                        new object[] {
                            Symbol.intern((string) null, "ctx"),
                            Symbol.intern((string) null, "event"),
                            Symbol.intern((string) null, "perform") }) }),
                (object) Keyword.intern((string) null, "source-span"),
                (object) RT.mapUniqueKeys(
                    (object) Keyword.intern((string) null, "start-line"),
                    (object) 750,
                    (object) Keyword.intern((string) null, "start-column"),
                    (object) 2,
                    (object) Keyword.intern((string) null, "end-line"),
                    (object) 755,
                    (object) Keyword.intern((string) null, "end-column"),
                    (object) 36),
                (object) Keyword.intern((string) null, "column"),
                (object) 2,
                (object) Keyword.intern((string) null, "line"),
                (object) 750,
                (object) Keyword.intern((string) null, "file"),
                (object) "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_perform.clj")));
        }
    }
}

/// <summary>
/// Reducing step for update-game-perform: it stores one timeline in the perform map under
/// [:timelines id], where id is the timeline's :timeline-id.
/// </summary>
public class AssocTimeline : AFunction
{
    internal static Keyword TimelineIdKey;
    internal static Keyword TimelinesKey;
    internal static Var SeqFn;
    internal static Var SeqPredicate;
    internal static Var AssocInFn;


    public AssocTimeline()
    {
    }


    static AssocTimeline()
    {
        TimelineIdKey = Keyword.intern((string) null, "timeline-id");
        TimelinesKey = Keyword.intern((string) null, "timelines");
        SeqFn = RT.var("clojure.core", "seq");
        SeqPredicate = RT.var("clojure.core", "seq?");
        AssocInFn = RT.var("clojure.core", "assoc-in");
    }


    /// <summary>
    /// Example: performs {:timelines {:a x}} and timeline {:timeline-id :b :duration 500} give
    /// {:timelines {:a x, :b {...}}}. A later timeline whose id is already present replaces the
    /// earlier entry. The stored value is the map form even when a seq was passed.
    /// </summary>
    public override object invoke(object performs, object timeline)
    {
        object source = timeline;
        object isSeq = ((IFn) (object) SeqPredicate.getRawRoot()).invoke(source);
        // A timeline given as a seq of keys and values is turned into a hash map, and a map passes
        // through unchanged.
        object timelineMap
            = (isSeq is bool ? (bool) isSeq : isSeq != null)
                ? PersistentHashMap.create((ISeq) ((IFn) (object) SeqFn.getRawRoot()).invoke((object) (ISeq) source))
                : source;
        object entry = timelineMap;
        object timelineId = RT.get(timelineMap, (object) TimelineIdKey);
        object accumulator = performs;
        object idValue = timelineId;
        object idCheck = idValue;
        // Works as (and timeline-id entry). A nil or false :timeline-id makes the step return
        // performs unchanged, so timelines without an id are dropped.
        object present = (idValue is bool ? (bool) idCheck : idCheck != null) ? entry : idValue;
        return (present is bool ? (bool) present : present != null)
            ? ((IFn) (object) AssocInFn.getRawRoot()).invoke(
                accumulator,
                (APersistentVector) (object) RT.vector(new object[] { TimelinesKey, timelineId }),
                entry)
            : accumulator;
    }


    public override bool HasArity(int i)
    {
        if (i != 2)
        {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Applies an effect to the previous perform. It folds the :perform-timeline entries in with
/// AssocTimeline, shallow-merges :perform-merge over the result, and stores the outcome under
/// :new-perform in the effect map it returns.
/// </summary>
public class UpdateGamePerform : AFunction
{
    internal static Keyword NewPerformKey;
    internal static Keyword StartLineKey;
    internal static Keyword SourceSpanKey;
    internal static Keyword PerformTimelineKey;
    internal static Keyword EndColumnKey;
    internal static Keyword ColumnKey;
    internal static Keyword TimelineIdKey;
    internal static Keyword LineKey;
    internal static Keyword EndLineKey;
    internal static Keyword StartColumnKey;
    internal static Keyword PerformMergeKey;
    internal static Keyword TimelinesKey;
    internal static Var MergeFn;
    internal static Var ReduceFn;
    internal static Var AssocFn;
    internal static Var SeqFn;
    internal static Var SeqPredicate;
    internal static Var AssocInFn;


    public UpdateGamePerform()
    {
    }


    static UpdateGamePerform()
    {
        NewPerformKey = Keyword.intern((string) null, "new-perform");
        StartLineKey = Keyword.intern((string) null, "start-line");
        SourceSpanKey = Keyword.intern((string) null, "source-span");
        PerformTimelineKey = Keyword.intern((string) null, "perform-timeline");
        EndColumnKey = Keyword.intern((string) null, "end-column");
        ColumnKey = Keyword.intern((string) null, "column");
        TimelineIdKey = Keyword.intern((string) null, "timeline-id");
        LineKey = Keyword.intern((string) null, "line");
        EndLineKey = Keyword.intern((string) null, "end-line");
        StartColumnKey = Keyword.intern((string) null, "start-column");
        PerformMergeKey = Keyword.intern((string) null, "perform-merge");
        TimelinesKey = Keyword.intern((string) null, "timelines");
        MergeFn = RT.var("clojure.core", "merge");
        ReduceFn = RT.var("clojure.core", "reduce");
        AssocFn = RT.var("clojure.core", "assoc");
        SeqFn = RT.var("clojure.core", "seq");
        SeqPredicate = RT.var("clojure.core", "seq?");
        AssocInFn = RT.var("clojure.core", "assoc-in");
    }


    public override object invoke(object effectArg, object perform)
    {
        object source = effectArg;
        object isSeq = ((IFn) (object) SeqPredicate.getRawRoot()).invoke(source);
        object effect
            = (isSeq is bool ? (bool) isSeq : isSeq != null)
                ? PersistentHashMap.create((ISeq) ((IFn) (object) SeqFn.getRawRoot()).invoke((object) (ISeq) source))
                : source;
        object effectMap = effect;
        object performTimeline = RT.get(effect, (object) PerformTimelineKey);
        object performMerge = RT.get(effect, (object) PerformMergeKey);
        ISeq timelineSeq = (ISeq) ((IFn) (object) SeqFn.getRawRoot()).invoke(performTimeline);
        // There is work when :perform-timeline has at least one element or :perform-merge is
        // truthy. With an empty timeline and no merge map, the effect is returned untouched and
        // has no :new-perform key, which new-data->perform then treats as nothing to store.
        object hasWork = timelineSeq != null ? timelineSeq : performMerge;
        object result;
        if (!(hasWork is bool ? (bool) hasWork : hasWork != null))
        {
            result = effectMap;
        }
        else
        {
            // merge runs after the timelines are added, so a :timelines key inside :perform-merge
            // replaces the whole timelines map instead of joining it. A nil perform starts empty,
            // because assoc-in and merge build new maps. Example: perform {:timelines {:t0 a}},
            // timelines [{:timeline-id :t1}] and merge {:x 1} give {:timelines {:t0 a, :t1
            // {:timeline-id :t1}}, :x 1}.
            object merged = ((IFn) (object) MergeFn.getRawRoot()).invoke(
                ((IFn) (object) ReduceFn.getRawRoot()).invoke(
                    ((IObj) (object) (IObj) (object) new AssocTimeline()).withMeta(
                        (clojure.lang.IPersistentMap) ((clojure.lang.APersistentMap) RT.mapUniqueKeys(
                            (object) LineKey,
                            (object) 760,
                            (object) ColumnKey,
                            (object) 18,
                            (object) SourceSpanKey,
                            (object) RT.mapUniqueKeys(
                                (object) StartLineKey,
                                (object) 760,
                                (object) StartColumnKey,
                                (object) 18,
                                (object) EndLineKey,
                                (object) 763,
                                (object) EndColumnKey,
                                (object) 61)))),
                    perform,
                    performTimeline),
                performMerge);
            // The effect keeps all its other keys, :effect included, next to :new-perform.
            result = ((IFn) (object) AssocFn.getRawRoot()).invoke(effectMap, (object) NewPerformKey, merged);
        }
        return result;
    }


    public override bool HasArity(int i)
    {
        if (i != 2)
        {
            return false;
        }
        return true;
    }
}

namespace nornerio.integrated_client.design.game
{
    public static class game_perform_expr_60
    {
        public static void eval()
        {
            // Binds update-game-perform. Its arglists metadata records the first argument
            // destructured for :perform-timeline and :perform-merge.
            clojure.lang.Var updateGamePerformVar = RT.var(
                "nornerio.integrated-client.design.game.game-perform",
                "update-game-perform");
            updateGamePerformVar.bindRoot(new UpdateGamePerform());
            updateGamePerformVar.setMeta(
                (clojure.lang.IPersistentMap)((clojure.lang.APersistentMap) RT.mapUniqueKeys(
                (object) Keyword.intern((string) null, "arglists"),
                (object)
                PersistentList.create(new object[] {
                    (clojure.lang.APersistentVector) RT.vector(
                        new object[] {
                            (clojure.lang.APersistentMap) RT.mapUniqueKeys(
                                (object) Keyword.intern((string) null, "keys"),
                                (object) (clojure.lang.APersistentVector) RT.vector(
                                    new object[] { Symbol.intern((string) null, "perform-timeline"), Symbol.intern((string) null, "perform-merge") }),
                                (object) Keyword.intern((string) null, "as"),
                                (object) Symbol.intern((string) null, "effect")),
                            Symbol.intern((string) null, "perform") }) }),
                (object) Keyword.intern((string) null, "source-span"),
                (object) RT.mapUniqueKeys(
                    (object) Keyword.intern((string) null, "start-line"),
                    (object) 757,
                    (object) Keyword.intern((string) null, "start-column"),
                    (object) 2,
                    (object) Keyword.intern((string) null, "end-line"),
                    (object) 767,
                    (object) Keyword.intern((string) null, "end-column"),
                    (object) 13),
                (object) Keyword.intern((string) null, "column"),
                (object) 2,
                (object) Keyword.intern((string) null, "line"),
                (object) 757,
                (object) Keyword.intern((string) null, "file"),
                (object) "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_perform.clj")));
        }
    }
}

/// <summary>
/// Used for both :game-flow/new-game-state and :game-flow/new-game-data in system-map. It decides
/// from the context's db-kv and the event which perform to store. It returns a map joining a :db-tx
/// and :hyperlink for that perform with the effect's own entries, or nil.
/// </summary>
public class NewDataToPerform : AFunction
{
    internal static Keyword NewPerformKey;
    internal static Keyword DbKvKey;
    internal static Keyword LastPerformKey;
    internal static Keyword DbAssocKey;
    internal static Keyword FastNextGameClickedKey;
    internal static Keyword HyperlinkKey;
    internal static Keyword EffectKey;
    internal static Keyword DbTxKey;
    internal static Keyword IsNewGameFn;
    internal static Var GamePerformEffectVar;
    internal static Var ConcatFn;
    internal static Var SeqFn;
    internal static Var SeqPredicate;
    internal static Var MergeWithFn;
    internal static Var ClearAllStatusViewVar;
    internal static Var UpdateGamePerformVar;


    public NewDataToPerform()
    {
    }


    /// <summary>
    /// LastPerformKey is namespace-qualified, so it is a different key from a plain :last-perform.
    /// </summary>
    static NewDataToPerform()
    {
        NewPerformKey = Keyword.intern((string) null, "new-perform");
        DbKvKey = Keyword.intern((string) null, "db-kv");
        LastPerformKey = Keyword.intern("nornerio.integrated-client.design.game.game-perform", "last-perform");
        DbAssocKey = Keyword.intern("db", "assoc");
        FastNextGameClickedKey = Keyword.intern((string) null, "fast-next-game-clicked");
        HyperlinkKey = Keyword.intern((string) null, "hyperlink");
        EffectKey = Keyword.intern((string) null, "effect");
        DbTxKey = Keyword.intern((string) null, "db-tx");
        IsNewGameFn = Keyword.intern((string) null, "new-game?");
        GamePerformEffectVar = RT.var("nornerio.integrated-client.design.game.game-perform", "game-perform-effect");
        ConcatFn = RT.var("clojure.core", "concat");
        SeqFn = RT.var("clojure.core", "seq");
        SeqPredicate = RT.var("clojure.core", "seq?");
        MergeWithFn = RT.var("clojure.core", "merge-with");
        ClearAllStatusViewVar = RT.var("nornerio.integrated-client.design.game.game-perform", "clear-all-status-view");
        UpdateGamePerformVar = RT.var("nornerio.integrated-client.design.game.game-perform", "update-game-perform");
    }


    public override object invoke(object ctxArg, object @event)
    {
        object source = ctxArg;
        object isSeq = ((IFn) (object) SeqPredicate.getRawRoot()).invoke(source);
        // The context may arrive as a seq of keys and values, so it is turned into a map before
        // :db-kv is read.
        object ctx
            = (isSeq is bool ? (bool) isSeq : isSeq != null)
                ? PersistentHashMap.create((ISeq) ((IFn) (object) SeqFn.getRawRoot()).invoke((object) (ISeq) source))
                : source;
        object ctxMap = ctx;
        object dbKv = RT.get(ctx, (object) DbKvKey);
        // db-kv is invoked as a function, so it must be callable, as a map is, and a nil db-kv
        // throws here. A truthy :fast-next-game-clicked makes the whole call return nil, so no
        // perform is stored and no effect runs.
        object fastNextClicked = ((IFn) dbKv).invoke(FastNextGameClickedKey);
        object result;
        if (!(fastNextClicked is bool ? (bool) fastNextClicked : fastNextClicked != null))
        {
            // The previous perform is read from the namespaced ::last-perform key, the same key
            // the :db-tx below writes back.
            object lastPerform = ((IFn) dbKv).invoke(LastPerformKey);
            object newGame = ((IFn) (object) IsNewGameFn).invoke(@event);
            // A truthy :new-game? on the event resets the state. new-perform is an empty map,
            // which is still truthy, so the db-tx below overwrites ::last-perform with {}.
            // Otherwise the effect is computed from the context, event and last perform, and
            // update-game-perform adds :new-perform only when it had work.
            object performUpdate
                = (newGame is bool ? (bool) newGame : newGame != null)
                    ? (APersistentMap) (object) RT.mapUniqueKeys(NewPerformKey, clojure.lang.PersistentArrayMap.EMPTY, EffectKey, RT.mapUniqueKeys(HyperlinkKey, ClearAllStatusViewVar.getRawRoot()))
                    : ((IFn) (object) UpdateGamePerformVar.getRawRoot()).invoke(
                        ((IFn) (object) GamePerformEffectVar.getRawRoot()).invoke(ctxMap, @event, lastPerform),
                        lastPerform);
            // update-game-perform's output is turned from a seq into a map, when needed, before
            // its keys are read.
            object updateIsSeq = ((IFn) (object) SeqPredicate.getRawRoot()).invoke(performUpdate);
            object update
                = (updateIsSeq is bool ? (bool) updateIsSeq : updateIsSeq != null)
                    ? PersistentHashMap.create((ISeq) ((IFn) (object) SeqFn.getRawRoot()).invoke((object) (ISeq) performUpdate))
                    : performUpdate;
            // On the non-new-game path, :effect is whatever update-perform's map result carried
            // under that key. It is nil when that result was wrapped under :perform-timeline.
            object newPerform = RT.get(update, (object) NewPerformKey);
            object effect = RT.get(update, (object) EffectKey);
            IFn mergeWith = (IFn) (object) MergeWithFn.getRawRoot();
            object concat = ConcatFn.getRawRoot();
            object newPerformCheck = newPerform;
            // merge-with concat joins keys present in both maps, with the new-perform entries
            // first. Example: an effect :db-tx of [s] gives ([:db/assoc ::last-perform p] s), and
            // :hyperlink starts with the new perform itself. With no new perform, the first map is
            // nil and the effect alone is copied. If the effect is nil too, the result is nil.
            result = mergeWith.invoke(
                concat,
                ((newPerform is bool ? (bool) newPerformCheck : newPerformCheck != null)
                    ? (APersistentMap) (object) RT.mapUniqueKeys(
                    (object) DbTxKey,
                    (object) (APersistentVector) (object) RT.vector(
                        new object[] {
                            (APersistentVector)
                            (object) RT.vector(new object[] { DbAssocKey, LastPerformKey, newPerform }) }),
                    (object) HyperlinkKey,
                    (object) (APersistentVector) (object) RT.vector(new object[] { newPerform }))
                    : null),
                effect);
        }
        else
        {
            // The fast-next case returns nil without reading ::last-perform or calling either
            // effect function.
            result = null;
        }
        return result;
    }


    public override bool HasArity(int i)
    {
        if (i != 2)
        {
            return false;
        }
        return true;
    }
}

namespace nornerio.integrated_client.design.game
{
    public static class game_perform_expr_61
    {
        public static void eval()
        {
            // Binds new-data->perform. Its arglists metadata shows ctx destructured for :db-kv.
            clojure.lang.Var newDataToPerformVar = RT.var(
                "nornerio.integrated-client.design.game.game-perform",
                "new-data->perform");
            newDataToPerformVar.bindRoot(new NewDataToPerform());
            newDataToPerformVar.setMeta(
                (clojure.lang.IPersistentMap)((clojure.lang.APersistentMap) RT.mapUniqueKeys(
                (object) Keyword.intern((string) null, "arglists"),
                (object)
                PersistentList.create(new object[] {
                    (clojure.lang.APersistentVector) RT.vector(
                        new object[] {
                            (clojure.lang.APersistentMap) RT.mapUniqueKeys(
                                (object) Keyword.intern((string) null, "keys"),
                                (object) (clojure.lang.APersistentVector) RT.vector(
                                    new object[] { Symbol.intern((string) null, "db-kv") }),
                                (object) Keyword.intern((string) null, "as"),
                                (object) Symbol.intern((string) null, "ctx")),
                            Symbol.intern((string) null, "event") }) }),
                (object) Keyword.intern((string) null, "source-span"),
                (object) RT.mapUniqueKeys(
                    (object) Keyword.intern((string) null, "start-line"),
                    (object) 769,
                    (object) Keyword.intern((string) null, "start-column"),
                    (object) 2,
                    (object) Keyword.intern((string) null, "end-line"),
                    (object) 784,
                    (object) Keyword.intern((string) null, "end-column"),
                    (object) 29),
                (object) Keyword.intern((string) null, "column"),
                (object) 2,
                (object) Keyword.intern((string) null, "line"),
                (object) 769,
                (object) Keyword.intern((string) null, "file"),
                (object) "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_perform.clj")));
        }
    }

    public static class game_perform_expr_62
    {
        public static void eval()
        {
            clojure.lang.Var onGameExpiredVar = RT.var("nornerio.integrated-client.design.game.game-perform", "on-game-expired");
            // on-game-expired ignores its arguments and returns the same map built here on every
            // call. Its :hyperlink seq puts a perform-closer hyperlink with perform id
            // :perform-id/new-game-finish ahead of the elements of clear-all-status-view. That
            // var's root is read only once, here, so it must be bound before this eval and later
            // rebinding is not seen.
            onGameExpiredVar.bindRoot(
                ((IFn) (object) RT.var("clojure.core", "constantly").getRawRoot()).invoke(
                    (object) RT.mapUniqueKeys(
                        (object) Keyword.intern((string) null, "hyperlink"),
                        (object) ((IFn) (object) RT.var("clojure.core", "cons").getRawRoot()).invoke(
                            (object) RT.mapUniqueKeys(
                                (object) Keyword.intern("hyperlink", "type"),
                                (object) Keyword.intern("hyperlink.type", "perform-closer"),
                                (object) Keyword.intern((string) null, "perform-id"),
                                (object) Keyword.intern(
                                    "perform-id",
                                    "new-game-finish")),
                            (object) RT.var("nornerio.integrated-client.design.game.game-perform", "clear-all-status-view").getRawRoot()))));
            onGameExpiredVar.setMeta(
                (clojure.lang.IPersistentMap)((clojure.lang.APersistentMap) RT.mapUniqueKeys(
                (object) Keyword.intern((string) null, "source-span"),
                (object) RT.mapUniqueKeys(
                    (object) Keyword.intern((string) null, "start-line"),
                    (object) 786,
                    (object) Keyword.intern((string) null, "start-column"),
                    (object) 2,
                    (object) Keyword.intern((string) null, "end-line"),
                    (object) 789,
                    (object) Keyword.intern((string) null, "end-column"),
                    (object) 58),
                (object) Keyword.intern((string) null, "column"),
                (object) 2,
                (object) Keyword.intern((string) null, "line"),
                (object) 786,
                (object) Keyword.intern((string) null, "file"),
                (object) "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_perform.clj")));
        }
    }

    public static class game_perform_expr_63
    {
        public static void eval()
        {
            // :design entries expose game-perform-effect and update-game-perform. :event-fns sends
            // both :game-flow/new-game-state and :game-flow/new-game-data to new-data->perform,
            // and :event-id/timeline-stop to a function that returns nil for any arguments. Each
            // value is the var root read at this moment, so the evals binding those vars must run
            // first, and later rebinding does not reach this map.
            clojure.lang.Var systemMapVar = RT.var("nornerio.integrated-client.design.game.game-perform", "system-map");
            systemMapVar.bindRoot(
                (clojure.lang.APersistentMap) RT.mapUniqueKeys(
                (object) Keyword.intern("design", "game-perform-effect"),
                (object) RT.var("nornerio.integrated-client.design.game.game-perform", "game-perform-effect").getRawRoot(),
                (object) Keyword.intern("design", "update-game-perform"),
                (object) RT.var("nornerio.integrated-client.design.game.game-perform", "update-game-perform").getRawRoot(),
                (object) Keyword.intern((string) null, "event-fns"),
                (object) RT.mapUniqueKeys(
                    (object) Keyword.intern("game-flow", "new-game-state"),
                    (object) RT.var("nornerio.integrated-client.design.game.game-perform", "new-data->perform").getRawRoot(),
                    (object) Keyword.intern("game-flow", "new-game-data"),
                    (object) RT.var("nornerio.integrated-client.design.game.game-perform", "new-data->perform").getRawRoot(),
                    (object) Keyword.intern("game-flow", "game-expired"),
                    (object) RT.var("nornerio.integrated-client.design.game.game-perform", "on-game-expired").getRawRoot(),
                    (object) Keyword.intern("event-id", "refresh-game-view"),
                    (object) RT.var("nornerio.integrated-client.design.game.game-perform", "refresh-game-view").getRawRoot(),
                    (object) Keyword.intern("event-id", "timeline-stop"),
                    ((IFn) (object) RT.var("clojure.core", "constantly").getRawRoot()).invoke((object) null))));
            systemMapVar.setMeta(
                (clojure.lang.IPersistentMap)((clojure.lang.APersistentMap) RT.mapUniqueKeys(
                (object) Keyword.intern((string) null, "source-span"),
                (object) RT.mapUniqueKeys(
                    (object) Keyword.intern((string) null, "start-line"),
                    (object) 791,
                    (object) Keyword.intern((string) null, "start-column"),
                    (object) 2,
                    (object) Keyword.intern((string) null, "end-line"),
                    (object) 800,
                    (object) Keyword.intern((string) null, "end-column"),
                    (object) 63),
                (object) Keyword.intern((string) null, "column"),
                (object) 2,
                (object) Keyword.intern((string) null, "line"),
                (object) 791,
                (object) Keyword.intern((string) null, "file"),
                (object) "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_perform.clj")));
        }
    }
}
