/*
 * Builds the effect maps that update-perform returns for game events, and registers the handlers
 * on that multimethod by dispatch value. An effect is a map whose :hyperlink sequence describes
 * bridge-view and game-object-view updates. managed->effect yields the automatic-play view with
 * its cancel link. The :managed and game-latest handlers merge it with player-status->effect using
 * a nested merge-with concat, while sse-open and sse-close delegate outright and the money-change
 * handler emits timelines only for a known sn. The last two functions build clear-then-move
 * refreshes and the full table refresh from the game view in db-kv. Collaborators are read through
 * var roots at each call, so every var they name must be bound before the first event, and
 * update-perform must already hold a MultiFn when the registering steps run.
 */
using System;
using System.Collections;

/// <summary>
/// Builds the :effect map for one event. It is bound as managed-&gt;effect, and the other handlers
/// reach it through that var.
/// </summary>
public class ManagedToEffectFn : clojure.lang.AFunction
{
    internal static clojure.lang.Keyword GameIdKey;
    internal static clojure.lang.Keyword BridgeViewIdKey;
    internal static clojure.lang.Keyword BridgeViewTypeValue;
    internal static clojure.lang.Keyword HyperlinkTypeKey;
    internal static clojure.lang.Keyword ServerUrlKey;
    internal static clojure.lang.Keyword FGameStartInfoKey;
    internal static clojure.lang.Keyword FGameByIdKey;
    internal static clojure.lang.Keyword ManagedPredicateKey;
    internal static clojure.lang.Keyword OpIdManagedValue;
    internal static clojure.lang.Keyword DataSyncTypeValue;
    internal static clojure.lang.Keyword DataSyncKey;
    internal static clojure.lang.Keyword ManagedKey;
    internal static clojure.lang.Keyword HyperlinkKey;
    internal static clojure.lang.Keyword EffectKey;
    internal static clojure.lang.Keyword OnCancelKey;
    internal static clojure.lang.Keyword ManagedViewValue;
    internal static clojure.lang.Keyword OpIdKey;
    internal static clojure.lang.Var SeqFunctionVar;
    internal static clojure.lang.Var SeqPredicateVar;
    /// <summary>
    /// Interns every keyword and resolves every var once, when the type is first used. Interned
    /// keywords are shared instances. The var lookups do not need the vars to be bound yet, because
    /// their roots are read only inside invoke.
    /// </summary>
    static ManagedToEffectFn()
    {
        GameIdKey = clojure.lang.Keyword.intern((System.String)null, "game-id");
        BridgeViewIdKey = clojure.lang.Keyword.intern((System.String)null, "bridge-view-id");
        BridgeViewTypeValue = clojure.lang.Keyword.intern("hyperlink.type", "bridge-view");
        HyperlinkTypeKey = clojure.lang.Keyword.intern("hyperlink", "type");
        ServerUrlKey = clojure.lang.Keyword.intern((System.String)null, "server-url");
        FGameStartInfoKey = clojure.lang.Keyword.intern("card-game", "f-game-start-info");
        FGameByIdKey = clojure.lang.Keyword.intern("card-game", "f-game-by-id");
        ManagedPredicateKey = clojure.lang.Keyword.intern((System.String)null, "managed?");
        // Value for :op-id in the data-sync request that the cancel link carries.
        OpIdManagedValue = clojure.lang.Keyword.intern("op-id", "managed");
        DataSyncTypeValue = clojure.lang.Keyword.intern("hyperlink.type", "data-sync");
        DataSyncKey = clojure.lang.Keyword.intern((System.String)null, "data-sync");
        ManagedKey = clojure.lang.Keyword.intern((System.String)null, "managed");
        HyperlinkKey = clojure.lang.Keyword.intern((System.String)null, "hyperlink");
        EffectKey = clojure.lang.Keyword.intern((System.String)null, "effect");
        OnCancelKey = clojure.lang.Keyword.intern((System.String)null, "on-cancel");
        // Id of the bridge view that shows the managed state.
        ManagedViewValue = clojure.lang.Keyword.intern("bridge-view-id", "managed-view");
        OpIdKey = clojure.lang.Keyword.intern((System.String)null, "op-id");
        SeqFunctionVar = clojure.lang.RT.var("clojure.core", "seq");
        SeqPredicateVar = clojure.lang.RT.var("clojure.core", "seq?");
    }


    public ManagedToEffectFn()
    {
    }

    /// <summary>
    /// The result always has one :effect key holding one :hyperlink vector with a single
    /// bridge-view entry, whatever the game's managed state. Its :on-cancel value is a nested
    /// hyperlink of type data-sync carrying exactly one op.
    /// </summary>
    public override clojure.lang.APersistentMap invokeTyped(object ctx, object @event, object perform)
    {
        object ctxArg = (object)ctx;
        // seq? is true only for seqs, so maps, vectors and null all skip the conversion below.
        object ctxIsSeq = ((clojure.lang.IFn)SeqPredicateVar.getRawRoot()).invoke(ctxArg);
        // Clojure map destructuring: when ctx arrives as a seq of alternating keys and values, it
        // is turned into a hash map first, so lookups below work for both shapes. A plain map
        // passes through unchanged.
        object ctxMap = (ctxIsSeq is bool ? (bool)ctxIsSeq : ctxIsSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqFunctionVar.getRawRoot()).invoke((object)(clojure.lang.ISeq)ctxArg)) : ctxArg;
        // Both lookups use :card-game namespaced keys, matching the :card-game/keys destructuring
        // in the var's arglists. Plain :f-game-by-id keys would not be found.
        object gameById = clojure.lang.RT.get(ctxMap, (object)FGameByIdKey);
        object gameStartInfo = clojure.lang.RT.get(ctxMap, (object)FGameStartInfoKey);
        object eventArg = (object)@event;
        object eventIsSeq = ((clojure.lang.IFn)SeqPredicateVar.getRawRoot()).invoke(eventArg);
        object eventMap = (eventIsSeq is bool ? (bool)eventIsSeq : eventIsSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqFunctionVar.getRawRoot()).invoke((object)(clojure.lang.ISeq)eventArg)) : eventArg;
        // game-id comes from the event, not from ctx. It is used twice: to fetch the game, and
        // unchanged as :game-id in the data-sync op. The view's :managed is read from the game by
        // calling the keyword as a lookup, so a game without it gives null. The server URL comes
        // from calling f-game-start-info with the game and :server-url, so that entry must be a
        // function that takes two arguments.
        object gameId = clojure.lang.RT.get(eventMap, (object)GameIdKey);
        // f-game-by-id is called as a function of the game id. If the context lacks it, gameById
        // is null and this call throws, so the context must always carry it.
        object game = ((clojure.lang.IFn)gameById).invoke(gameId);
        // Builds one effect holding a single hyperlink vector. The bridge view gets the game's
        // managed value, and its on-cancel link carries a data-sync op that sends managed? false
        // for this game id and server URL. Cancelling the view therefore asks to leave automatic
        // play.
        return (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[] {EffectKey, clojure.lang.RT.mapUniqueKeys(new object[] {HyperlinkKey, clojure.lang.RT.vector(new object[] {clojure.lang.RT.mapUniqueKeys(new object[] {HyperlinkTypeKey, BridgeViewTypeValue, BridgeViewIdKey, ManagedViewValue, ManagedKey, ((clojure.lang.IFn)ManagedKey).invoke(game), OnCancelKey, clojure.lang.RT.mapUniqueKeys(new object[] {HyperlinkTypeKey, DataSyncTypeValue, DataSyncKey, clojure.lang.RT.vector(new object[] {clojure.lang.RT.mapUniqueKeys(new object[] {OpIdKey, OpIdManagedValue, GameIdKey, gameId, ServerUrlKey, ((clojure.lang.IFn)gameStartInfo).invoke(game, ServerUrlKey), ManagedPredicateKey, Magic.Constants.False})})})})})})});
    }

    /// <summary>
    /// Untyped entry point used when the function is called through its var or the multimethod. It
    /// only forwards to invokeTyped.
    /// </summary>
    public override object invoke(object ctx, object @event, object perform)
    {
        return (object)invokeTyped((object)ctx, (object)@event, (object)perform);
    }

    /// <summary>
    /// Accepts exactly three arguments, the (ctx event perform) shape that every update-perform
    /// method here shares.
    /// </summary>
    public override bool HasArity(int i)
    {
        if (i != 3)
        {
            return false;
        }
        return true;
    }
}

namespace nornerio.integrated_client.design.game {
    public static class game_perform_expr_51 {
        public static void eval() {
            // Binds the function as the root of managed->effect. The handlers below read this root
            // on every call, so rebinding it changes their output without registering them again.
            clojure.lang.Var var = clojure.lang.RT.var("nornerio.integrated-client.design.game.game-perform", "managed->effect");
            var.bindRoot(new ManagedToEffectFn());
            // Replaces the var's metadata with arglists describing the expected argument shapes,
            // plus source location data. The function itself never reads this metadata.
            var.setMeta((clojure.lang.IPersistentMap)(clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[] {clojure.lang.Keyword.intern((System.String)null, "arglists"), clojure.lang.PersistentList.create((IList)new object[] {clojure.lang.RT.vector(new object[] {clojure.lang.RT.mapUniqueKeys(new object[] {clojure.lang.Keyword.intern("card-game", "keys"), clojure.lang.RT.vector(new object[] {clojure.lang.Symbol.intern((System.String)null, "f-game-by-id"), clojure.lang.Symbol.intern((System.String)null, "f-game-start-info")})}), clojure.lang.RT.mapUniqueKeys(new object[] {clojure.lang.Keyword.intern((System.String)null, "keys"), clojure.lang.RT.vector(new object[] {clojure.lang.Symbol.intern((System.String)null, "game-id")})}), clojure.lang.Symbol.intern((System.String)null, "perform")})}), clojure.lang.Keyword.intern((System.String)null, "source-span"), clojure.lang.RT.mapUniqueKeys(new object[] {clojure.lang.Keyword.intern((System.String)null, "start-line"), 649, clojure.lang.Keyword.intern((System.String)null, "start-column"), 2, clojure.lang.Keyword.intern((System.String)null, "end-line"), 660, clojure.lang.Keyword.intern((System.String)null, "end-column"), 89}), clojure.lang.Keyword.intern((System.String)null, "column"), 2, clojure.lang.Keyword.intern((System.String)null, "line"), 649, clojure.lang.Keyword.intern((System.String)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_perform.clj"}));
        }
    }
}

/// <summary>
/// update-perform method for :managed. It combines the managed-view effect with the player-status
/// effect.
/// </summary>
public class UpdatePerformMergeFn : clojure.lang.AFunction
{
    /// <summary>
    /// Vars for the merge building blocks and the two effect producers, resolved once and
    /// dereferenced on each call.
    /// </summary>
    internal static clojure.lang.Var PartialVar;
    internal static clojure.lang.Var ManagedToEffectVar;
    internal static clojure.lang.Var ConcatVar;
    /// <summary>
    /// player-status-&gt;effect is only resolved by name here. Its root is read on each call, so it
    /// must be bound before the first :managed event.
    /// </summary>
    internal static clojure.lang.Var PlayerStatusToEffectVar;
    internal static clojure.lang.Var MergeWithVar;
    static UpdatePerformMergeFn()
    {
        PartialVar = clojure.lang.RT.var("clojure.core", "partial");
        ManagedToEffectVar = clojure.lang.RT.var("nornerio.integrated-client.design.game.game-perform", "managed->effect");
        ConcatVar = clojure.lang.RT.var("clojure.core", "concat");
        PlayerStatusToEffectVar = clojure.lang.RT.var("nornerio.integrated-client.design.game.game-perform", "player-status->effect");
        MergeWithVar = clojure.lang.RT.var("clojure.core", "merge-with");
    }


    public UpdatePerformMergeFn()
    {
    }

    /// <summary>
    /// Example: {:effect {:hyperlink [a]}} and {:effect {:hyperlink [b]}} become {:effect
    /// {:hyperlink (a b)}}, and the merged list is a lazy seq, not a vector. If either producer
    /// returns null, merge-with skips it and returns the other map as it is. managed-&gt;effect is
    /// evaluated before player-status-&gt;effect, and its entries come first in each concatenation.
    /// </summary>
    public override object invoke(object ctx, object @event, object perform)
    {
        // Merges the two effect maps key by key. Where both have the same key, the inner
        // merge-with concat merges those nested maps and concatenates their colliding values. So
        // hyperlink lists from both sources are appended rather than one replacing the other.
        return ((clojure.lang.IFn)MergeWithVar.getRawRoot()).invoke(((clojure.lang.IFn)PartialVar.getRawRoot()).invoke(MergeWithVar.getRawRoot(), ConcatVar.getRawRoot()), ((clojure.lang.IFn)ManagedToEffectVar.getRawRoot()).invoke(ctx, @event, perform), ((clojure.lang.IFn)PlayerStatusToEffectVar.getRawRoot()).invoke(ctx, @event, perform));
    }

    /// <summary>
    /// Only the three-argument call is supported.
    /// </summary>
    public override bool HasArity(int i)
    {
        if (i != 3)
        {
            return false;
        }
        return true;
    }
}

namespace nornerio.integrated_client.design.game {
    public static class game_perform_expr_52 {
        /// <summary>
        /// Adds the method under :managed. The var root is cast to MultiFn, so update-perform must
        /// be defined before this runs or the cast throws. Adding again under the same dispatch
        /// value replaces the earlier method.
        /// </summary>
        public static void eval() {
            ((clojure.lang.MultiFn)clojure.lang.RT.var("nornerio.integrated-client.design.game.game-perform", "update-perform").getRawRoot()).addMethod(clojure.lang.Keyword.intern((System.String)null, "managed"), new UpdatePerformMergeFn());
        }
    }
}

/// <summary>
/// update-perform method for :sse-open. It adds nothing of its own to the player-status effect.
/// </summary>
public class SseOpenHandler : clojure.lang.AFunction
{
    internal static clojure.lang.Var PlayerStatusToEffectVar;
    static SseOpenHandler()
    {
        PlayerStatusToEffectVar = clojure.lang.RT.var("nornerio.integrated-client.design.game.game-perform", "player-status->effect");
    }


    public SseOpenHandler()
    {
    }

    public override object invoke(object ctx, object @event, object perform)
    {
        // Forwards all three arguments unchanged, so the result, including null, is exactly what
        // player-status->effect returns.
        return ((clojure.lang.IFn)PlayerStatusToEffectVar.getRawRoot()).invoke(ctx, @event, perform);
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

namespace nornerio.integrated_client.design.game {
    public static class game_perform_expr_53 {
        /// <summary>
        /// Registers the handler under the plain :sse-open keyword. A namespaced keyword with the
        /// same name would dispatch elsewhere.
        /// </summary>
        public static void eval() {
            ((clojure.lang.MultiFn)clojure.lang.RT.var("nornerio.integrated-client.design.game.game-perform", "update-perform").getRawRoot()).addMethod(clojure.lang.Keyword.intern((System.String)null, "sse-open"), new SseOpenHandler());
        }
    }
}

/// <summary>
/// update-perform method for :sse-close. Its body matches the sse-open handler, so both connection
/// events refresh only the player status.
/// </summary>
public class SseCloseHandler : clojure.lang.AFunction
{
    internal static clojure.lang.Var PlayerStatusToEffectVar;
    static SseCloseHandler()
    {
        PlayerStatusToEffectVar = clojure.lang.RT.var("nornerio.integrated-client.design.game.game-perform", "player-status->effect");
    }


    public SseCloseHandler()
    {
    }

    public override object invoke(object ctx, object @event, object perform)
    {
        return ((clojure.lang.IFn)PlayerStatusToEffectVar.getRawRoot()).invoke(ctx, @event, perform);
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

namespace nornerio.integrated_client.design.game {
    public static class game_perform_expr_54 {
        /// <summary>
        /// Registers under :sse-close on the same MultiFn. Like the others, it depends on
        /// update-perform already existing.
        /// </summary>
        public static void eval() {
            ((clojure.lang.MultiFn)clojure.lang.RT.var("nornerio.integrated-client.design.game.game-perform", "update-perform").getRawRoot()).addMethod(clojure.lang.Keyword.intern((System.String)null, "sse-close"), new SseCloseHandler());
        }
    }
}

/// <summary>
/// update-perform method for :op-id/game-latest. It returns the merged managed and player-status
/// effects plus a perform timeline for the countdown.
/// </summary>
public class GameLatestHandler : clojure.lang.AFunction
{
    internal static clojure.lang.Keyword PerformTimelineKey;
    internal static clojure.lang.Keyword CountdownKey;
    internal static clojure.lang.Keyword DeltaKey;
    /// <summary>
    /// countdown-timeline is called only when a countdown is present.
    /// </summary>
    internal static clojure.lang.Var CountdownTimelineVar;
    internal static clojure.lang.Var PartialVar;
    internal static clojure.lang.Var ManagedToEffectVar;
    internal static clojure.lang.Var ConcatVar;
    internal static clojure.lang.Var SomePredicateVar;
    internal static clojure.lang.Var PlayerStatusToEffectVar;
    internal static clojure.lang.Var AssocVar;
    internal static clojure.lang.Var FilterVVar;
    internal static clojure.lang.Var MergeWithVar;
    static GameLatestHandler()
    {
        PerformTimelineKey = clojure.lang.Keyword.intern((System.String)null, "perform-timeline");
        CountdownKey = clojure.lang.Keyword.intern((System.String)null, "countdown");
        DeltaKey = clojure.lang.Keyword.intern((System.String)null, "delta");
        CountdownTimelineVar = clojure.lang.RT.var("nornerio.integrated-client.design.game.game-perform", "countdown-timeline");
        PartialVar = clojure.lang.RT.var("clojure.core", "partial");
        ManagedToEffectVar = clojure.lang.RT.var("nornerio.integrated-client.design.game.game-perform", "managed->effect");
        ConcatVar = clojure.lang.RT.var("clojure.core", "concat");
        SomePredicateVar = clojure.lang.RT.var("clojure.core", "some?");
        PlayerStatusToEffectVar = clojure.lang.RT.var("nornerio.integrated-client.design.game.game-perform", "player-status->effect");
        AssocVar = clojure.lang.RT.var("clojure.core", "assoc");
        FilterVVar = clojure.lang.RT.var("clojure.core", "filterv");
        MergeWithVar = clojure.lang.RT.var("clojure.core", "merge-with");
    }


    public GameLatestHandler()
    {
    }

    public override object invoke(object ctx, object @event, object perform)
    {
        // The countdown is read from the event's delta. A missing delta or countdown yields null,
        // and then no countdown timeline is built.
        object countdown = ((clojure.lang.IFn)CountdownKey).invoke(((clojure.lang.IFn)DeltaKey).invoke(@event));
        // Truthiness follows Clojure rules: a countdown of 0 is truthy and still builds a
        // timeline, while false or null skips countdown-timeline entirely. With countdown 5 the
        // result gets :perform-timeline [t], where t is what countdown-timeline returns for 5.
        // With no countdown it gets :perform-timeline []. A null t is dropped the same way.
        object countdownTimeline = (countdown is bool ? (bool)countdown : countdown != null) ? ((clojure.lang.IFn)CountdownTimelineVar.getRawRoot()).invoke(countdown) : null;
        // Same deep merge as the managed handler: effects from managed->effect and
        // player-status->effect are combined, and nested sequences under shared keys are
        // concatenated.
        object merged = ((clojure.lang.IFn)MergeWithVar.getRawRoot()).invoke(((clojure.lang.IFn)PartialVar.getRawRoot()).invoke(MergeWithVar.getRawRoot(), ConcatVar.getRawRoot()), ((clojure.lang.IFn)ManagedToEffectVar.getRawRoot()).invoke(ctx, @event, perform), ((clojure.lang.IFn)PlayerStatusToEffectVar.getRawRoot()).invoke(ctx, @event, perform));
        // perform-timeline always ends up a vector. filterv some? drops the null timeline, so with
        // no countdown it is an empty vector rather than a vector holding null. Any
        // perform-timeline from the merged maps is replaced, not appended.
        return ((clojure.lang.IFn)AssocVar.getRawRoot()).invoke(merged, PerformTimelineKey, ((clojure.lang.IFn)FilterVVar.getRawRoot()).invoke(SomePredicateVar.getRawRoot(), clojure.lang.RT.vector(new object[] {countdownTimeline})));
    }

    /// <summary>
    /// Three arguments only, as for every update-perform method.
    /// </summary>
    public override bool HasArity(int i)
    {
        if (i != 3)
        {
            return false;
        }
        return true;
    }
}

namespace nornerio.integrated_client.design.game {
    public static class game_perform_expr_55 {
        /// <summary>
        /// Registers under the namespaced :op-id/game-latest keyword, unlike the plain keywords
        /// used for the other handlers. The dispatch value must be that exact qualified keyword.
        /// </summary>
        public static void eval() {
            ((clojure.lang.MultiFn)clojure.lang.RT.var("nornerio.integrated-client.design.game.game-perform", "update-perform").getRawRoot()).addMethod(clojure.lang.Keyword.intern("op-id", "game-latest"), new GameLatestHandler());
        }
    }
}

/// <summary>
/// update-perform method for :game-money-change. It returns money timelines for the event's sn, but
/// only when perform already holds a timeline for it.
/// </summary>
public class GameMoneyChangeHandler : clojure.lang.AFunction
{
    internal static clojure.lang.Keyword OpKey;
    internal static clojure.lang.Keyword DeltaKey;
    internal static clojure.lang.Keyword SnKey;
    internal static clojure.lang.Keyword TimelinesKey;
    /// <summary>
    /// timeline-id and sn-money-timelines are resolved by name, and their roots are read on each
    /// call.
    /// </summary>
    internal static clojure.lang.Var TimelineIdVar;
    internal static clojure.lang.Var SnMoneyTimelinesVar;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var GetInVar;
    internal static clojure.lang.Var SeqPredicateVar;
    static GameMoneyChangeHandler()
    {
        OpKey = clojure.lang.Keyword.intern((System.String)null, "op");
        DeltaKey = clojure.lang.Keyword.intern((System.String)null, "delta");
        SnKey = clojure.lang.Keyword.intern((System.String)null, "sn");
        TimelinesKey = clojure.lang.Keyword.intern((System.String)null, "timelines");
        TimelineIdVar = clojure.lang.RT.var("nornerio.integrated-client.design.game.game-perform", "timeline-id");
        SnMoneyTimelinesVar = clojure.lang.RT.var("nornerio.integrated-client.design.game.game-perform", "sn-money-timelines");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
        GetInVar = clojure.lang.RT.var("clojure.core", "get-in");
        SeqPredicateVar = clojure.lang.RT.var("clojure.core", "seq?");
    }


    public GameMoneyChangeHandler()
    {
    }

    public override object invoke(object ctx, object @event, object perform)
    {
        object eventArg = (object)@event;
        object eventIsSeq = ((clojure.lang.IFn)SeqPredicateVar.getRawRoot()).invoke(eventArg);
        // Event and delta are each normalized from a seq of key/value pairs to a map, the same way
        // as in managed->effect, before sn is read.
        object eventMap = (eventIsSeq is bool ? (bool)eventIsSeq : eventIsSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((object)(clojure.lang.ISeq)eventArg)) : eventArg;
        // A missing delta gives null, which seq? rejects, so deltaMap and sn both end up null. The
        // lookup below then runs with a null sn.
        object delta = clojure.lang.RT.get(eventMap, DeltaKey);
        object deltaArg = delta;
        object deltaIsSeq = ((clojure.lang.IFn)SeqPredicateVar.getRawRoot()).invoke(deltaArg);
        object deltaMap = (deltaIsSeq is bool ? (bool)deltaIsSeq : deltaIsSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((object)(clojure.lang.ISeq)deltaArg)) : deltaArg;
        // timeline-id is called with sn and the keyword :op itself, not with a value read from the
        // event. For a given timeline-id, the looked-up id therefore depends only on sn.
        // sn-money-timelines receives only ctx and sn. perform decides whether it is called but is
        // not passed on.
        object sn = clojure.lang.RT.get(deltaMap, SnKey);
        // Looks up perform's timelines by the id timeline-id builds from sn and :op. A missing
        // timelines map or entry gives null.
        object timeline = ((clojure.lang.IFn)GetInVar.getRawRoot()).invoke(perform, clojure.lang.RT.vector(new object[] {TimelinesKey, ((clojure.lang.IFn)TimelineIdVar.getRawRoot()).invoke(sn, OpKey)}));
        // Money timelines are produced only when a timeline for this sn already exists in perform.
        // Otherwise the handler returns null, so this event contributes nothing.
        return (timeline is bool ? (bool)timeline : timeline != null) ? ((clojure.lang.IFn)SnMoneyTimelinesVar.getRawRoot()).invoke(ctx, sn) : null;
    }

    /// <summary>
    /// Three arguments only, matching the multimethod's call shape.
    /// </summary>
    public override bool HasArity(int i)
    {
        if (i != 3)
        {
            return false;
        }
        return true;
    }
}

namespace nornerio.integrated_client.design.game {
    public static class game_perform_expr_56 {
        /// <summary>
        /// Registers under :game-money-change. A null return from the handler goes back to the
        /// multimethod's caller as it is.
        /// </summary>
        public static void eval() {
            ((clojure.lang.MultiFn)clojure.lang.RT.var("nornerio.integrated-client.design.game.game-perform", "update-perform").getRawRoot()).addMethod(clojure.lang.Keyword.intern((System.String)null, "game-money-change"), new GameMoneyChangeHandler());
        }
    }
}

/// <summary>
/// Mapping function that turns one move entry into a bridge-view :move effect for the view id it
/// carries.
/// </summary>
public class BridgeViewMoveFn : clojure.lang.AFunction
{
    internal static clojure.lang.Keyword BridgeViewIdKey;
    internal static clojure.lang.Keyword BridgeViewTypeValue;
    internal static clojure.lang.Keyword HyperlinkTypeKey;
    internal static clojure.lang.Keyword MoveKey;
    internal static clojure.lang.Var NthVar;
    /// <summary>
    /// Set through an object initializer by refresh-with-clear-and-move before the instance is
    /// handed to map. Each refresh call creates its own instance, so refreshes of different views
    /// never share this field.
    /// </summary>
    internal object ViewId;
    static BridgeViewMoveFn()
    {
        BridgeViewIdKey = clojure.lang.Keyword.intern((System.String)null, "bridge-view-id");
        BridgeViewTypeValue = clojure.lang.Keyword.intern("hyperlink.type", "bridge-view");
        HyperlinkTypeKey = clojure.lang.Keyword.intern("hyperlink", "type");
        MoveKey = clojure.lang.Keyword.intern((System.String)null, "move");
        NthVar = clojure.lang.RT.var("clojure.core", "nth");
    }


    public BridgeViewMoveFn()
    {
    }

    /// <summary>
    /// Called once per entry of a moves collection, typically a map entry. The first element is
    /// ignored and only the second becomes the move, tagged with the view id captured from the
    /// enclosing call.
    /// </summary>
    public override clojure.lang.APersistentMap invokeTyped(object entry)
    {
        // entry is whatever map yields from the moves collection, such as a map entry or a
        // two-element vector.
        object pair = (object)entry;
        // nth with a null default: a pair shorter than two gives null instead of throwing.
        object first = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(pair, 0L, (System.Object)null);
        // Example: entry [:north 3] with ViewId :v gives {:hyperlink/type
        // :hyperlink.type/bridge-view, :bridge-view-id :v, :move 3}. The key :north does not
        // appear in the effect.
        object move = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(pair, 1L, (System.Object)null);
        return (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[] {HyperlinkTypeKey, BridgeViewTypeValue, BridgeViewIdKey, ViewId, MoveKey, move});
    }

    /// <summary>
    /// Untyped entry point that map calls. It forwards to invokeTyped.
    /// </summary>
    public override object invoke(object entry)
    {
        return (object)invokeTyped((object)entry);
    }

    /// <summary>
    /// One argument only, since map passes one element per call when given a single collection.
    /// </summary>
    public override bool HasArity(int i)
    {
        if (i != 1)
        {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Clear-then-move refresh for one bridge view, bound as the private var
/// refresh-with-clear-and-move.
/// </summary>
public class RefreshWithClearAndMoveFn : clojure.lang.AFunction
{
    internal static clojure.lang.Keyword BridgeViewIdKey;
    internal static clojure.lang.Keyword BridgeViewTypeValue;
    internal static clojure.lang.Keyword HyperlinkTypeKey;
    /// <summary>
    /// These location keys are used only to build the metadata attached to each new mapping
    /// function.
    /// </summary>
    internal static clojure.lang.Keyword StartLineKey;
    internal static clojure.lang.Keyword SourceSpanKey;
    internal static clojure.lang.Keyword EndColumnKey;
    internal static clojure.lang.Keyword MoveKey;
    internal static clojure.lang.Keyword ColumnKey;
    internal static clojure.lang.Keyword LineKey;
    internal static clojure.lang.Keyword EndLineKey;
    internal static clojure.lang.Keyword StartColumnKey;
    internal static clojure.lang.Keyword ClearKey;
    internal static clojure.lang.Var NthVar;
    internal static clojure.lang.Var MapVar;
    internal static clojure.lang.Var ConsVar;
    static RefreshWithClearAndMoveFn()
    {
        BridgeViewIdKey = clojure.lang.Keyword.intern((System.String)null, "bridge-view-id");
        BridgeViewTypeValue = clojure.lang.Keyword.intern("hyperlink.type", "bridge-view");
        HyperlinkTypeKey = clojure.lang.Keyword.intern("hyperlink", "type");
        StartLineKey = clojure.lang.Keyword.intern((System.String)null, "start-line");
        SourceSpanKey = clojure.lang.Keyword.intern((System.String)null, "source-span");
        EndColumnKey = clojure.lang.Keyword.intern((System.String)null, "end-column");
        MoveKey = clojure.lang.Keyword.intern((System.String)null, "move");
        ColumnKey = clojure.lang.Keyword.intern((System.String)null, "column");
        LineKey = clojure.lang.Keyword.intern((System.String)null, "line");
        EndLineKey = clojure.lang.Keyword.intern((System.String)null, "end-line");
        StartColumnKey = clojure.lang.Keyword.intern((System.String)null, "start-column");
        ClearKey = clojure.lang.Keyword.intern((System.String)null, "clear");
        NthVar = clojure.lang.RT.var("clojure.core", "nth");
        MapVar = clojure.lang.RT.var("clojure.core", "map");
        ConsVar = clojure.lang.RT.var("clojure.core", "cons");
    }


    public RefreshWithClearAndMoveFn()
    {
    }

    /// <summary>
    /// Builds the refresh for one bridge view from a moves collection.
    /// </summary>
    public override object invoke(object moves, object viewId)
    {
        // Example: moves {:a 2, :b 5} for view :v give a seq of three effects. The first is the
        // :clear true effect for :v, followed by :move 2 and :move 5 in the map's own seq order. A
        // vector of two-element vectors works the same way.
        object m = (object)moves;
        // Null or false moves give null, which concat treats as nothing. Otherwise a clear effect
        // is placed first, so the view is reset before the moves are applied. An empty but
        // non-null collection still yields the clear effect alone. map is lazy, so the move
        // effects are built only when the result is consumed.
        return (m is bool ? (bool)m : m != null) ? ((clojure.lang.IFn)ConsVar.getRawRoot()).invoke((object)clojure.lang.RT.mapUniqueKeys(new object[] {HyperlinkTypeKey, BridgeViewTypeValue, BridgeViewIdKey, viewId, ClearKey, Magic.Constants.True}), ((clojure.lang.IFn)MapVar.getRawRoot()).invoke((object)((clojure.lang.IObj)((clojure.lang.IObj)((clojure.lang.IObj)new BridgeViewMoveFn() {
            // The view id is assigned at construction, before map can call the function. The
            // metadata attached next is not read when mapping.
            ViewId = viewId
        })).withMeta((clojure.lang.IPersistentMap)(clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[] {LineKey, 700, ColumnKey, 16, SourceSpanKey, clojure.lang.RT.mapUniqueKeys(new object[] {StartLineKey, 700, StartColumnKey, 16, EndLineKey, 702, EndColumnKey, 53})}))), moves)) : null;
    }

    /// <summary>
    /// Exactly two arguments: moves and view id.
    /// </summary>
    public override bool HasArity(int i)
    {
        if (i != 2)
        {
            return false;
        }
        return true;
    }
}

namespace nornerio.integrated_client.design.game {
    public static class game_perform_expr_57 {
        public static void eval() {
            // Binds the refresh builder. GameViewRefreshFn reaches it through this var's root at
            // each call, so this must run before any table refresh.
            clojure.lang.Var var = clojure.lang.RT.var("nornerio.integrated-client.design.game.game-perform", "refresh-with-clear-and-move");
            var.bindRoot(new RefreshWithClearAndMoveFn());
            // The metadata marks the var private and records the (moves view-id) arglist. Private
            // only limits symbol resolution from other namespaces, so the direct RT.var lookups
            // here are unaffected.
            var.setMeta((clojure.lang.IPersistentMap)(clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[] {clojure.lang.Keyword.intern((System.String)null, "private"), Magic.Constants.True, clojure.lang.Keyword.intern((System.String)null, "arglists"), clojure.lang.PersistentList.create((IList)new object[] {clojure.lang.RT.vector(new object[] {clojure.lang.Symbol.intern((System.String)null, "moves"), clojure.lang.Symbol.intern((System.String)null, "view-id")})}), clojure.lang.Keyword.intern((System.String)null, "source-span"), clojure.lang.RT.mapUniqueKeys(new object[] {clojure.lang.Keyword.intern((System.String)null, "start-line"), 696, clojure.lang.Keyword.intern((System.String)null, "start-column"), 2, clojure.lang.Keyword.intern((System.String)null, "end-line"), 705, clojure.lang.Keyword.intern((System.String)null, "end-column"), 42}), clojure.lang.Keyword.intern((System.String)null, "column"), 2, clojure.lang.Keyword.intern((System.String)null, "line"), 696, clojure.lang.Keyword.intern((System.String)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_perform.clj"}));
        }
    }
}

/// <summary>
/// Builds one :hyperlink effect that redraws the table from the stored game view: countdown,
/// partner UI, hints, bid, dealer flag and raise views.
/// </summary>
public class GameViewRefreshFn : clojure.lang.AFunction
{
    internal static clojure.lang.Keyword HintPlayerOrderViewKey;
    internal static clojure.lang.Keyword BridgeViewIdKey;
    internal static clojure.lang.Keyword HintCardsCountKey;
    internal static clojure.lang.Keyword DealerPosKey;
    internal static clojure.lang.Keyword BridgeViewTypeValue;
    internal static clojure.lang.Keyword HyperlinkTypeKey;
    /// <summary>
    /// Key under which ctx holds the key-value store, which is itself called with :game-view.
    /// </summary>
    internal static clojure.lang.Keyword DbKvKey;
    internal static clojure.lang.Keyword BidsKey;
    internal static clojure.lang.Keyword PosKey;
    internal static clojure.lang.Keyword DealerFlagKey;
    internal static clojure.lang.Keyword HintFinishOrderKey;
    internal static clojure.lang.Keyword RaiseClearedKey;
    internal static clojure.lang.Keyword RaiseResultViewValue;
    internal static clojure.lang.Keyword CountdownKey;
    internal static clojure.lang.Keyword ActiveKey;
    internal static clojure.lang.Keyword GameObjectViewTypeValue;
    internal static clojure.lang.Keyword HyperlinkKey;
    internal static clojure.lang.Keyword RaiseMulsKey;
    internal static clojure.lang.Keyword CountdownViewKey;
    internal static clojure.lang.Keyword RaiseChoiceViewValue;
    internal static clojure.lang.Keyword AskedScoreViewKey;
    internal static clojure.lang.Keyword GameObjectIdKey;
    internal static clojure.lang.Keyword GameViewKey;
    internal static clojure.lang.Keyword HintCardsCountViewKey;
    internal static clojure.lang.Keyword ClearKey;
    internal static clojure.lang.Keyword BidKey;
    /// <summary>
    /// Resolved by name here, so a rebinding of the var root takes effect on the next refresh.
    /// </summary>
    internal static clojure.lang.Var RefreshWithClearAndMoveVar;
    internal static clojure.lang.Var ShowLookPartnerUiVar;
    internal static clojure.lang.Var MergeVar;
    internal static clojure.lang.Var ConcatVar;
    internal static clojure.lang.Var SomePredicateVar;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var SeqPredicateVar;
    static GameViewRefreshFn()
    {
        HintPlayerOrderViewKey = clojure.lang.Keyword.intern("bridge-view-id", "hint-player-order-view");
        BridgeViewIdKey = clojure.lang.Keyword.intern((System.String)null, "bridge-view-id");
        HintCardsCountKey = clojure.lang.Keyword.intern((System.String)null, "hint-cards-count");
        DealerPosKey = clojure.lang.Keyword.intern((System.String)null, "dealer-pos");
        BridgeViewTypeValue = clojure.lang.Keyword.intern("hyperlink.type", "bridge-view");
        HyperlinkTypeKey = clojure.lang.Keyword.intern("hyperlink", "type");
        DbKvKey = clojure.lang.Keyword.intern((System.String)null, "db-kv");
        BidsKey = clojure.lang.Keyword.intern((System.String)null, "bids");
        PosKey = clojure.lang.Keyword.intern((System.String)null, "pos");
        DealerFlagKey = clojure.lang.Keyword.intern("bridge-view-id", "dealer-flag");
        HintFinishOrderKey = clojure.lang.Keyword.intern((System.String)null, "hint-finish-order");
        RaiseClearedKey = clojure.lang.Keyword.intern((System.String)null, "raise-cleared?");
        RaiseResultViewValue = clojure.lang.Keyword.intern("game-object-view", "raise-result-view");
        CountdownKey = clojure.lang.Keyword.intern((System.String)null, "countdown");
        ActiveKey = clojure.lang.Keyword.intern((System.String)null, "active");
        GameObjectViewTypeValue = clojure.lang.Keyword.intern("hyperlink.type", "game-object-view");
        HyperlinkKey = clojure.lang.Keyword.intern((System.String)null, "hyperlink");
        RaiseMulsKey = clojure.lang.Keyword.intern((System.String)null, "raise-muls");
        CountdownViewKey = clojure.lang.Keyword.intern("bridge-view-id", "countdown-view");
        RaiseChoiceViewValue = clojure.lang.Keyword.intern("game-object-view", "raise-choice-view");
        AskedScoreViewKey = clojure.lang.Keyword.intern("bridge-view-id", "asked-score-view");
        GameObjectIdKey = clojure.lang.Keyword.intern((System.String)null, "game-object-id");
        GameViewKey = clojure.lang.Keyword.intern((System.String)null, "game-view");
        HintCardsCountViewKey = clojure.lang.Keyword.intern("bridge-view-id", "hint-cards-count-view");
        ClearKey = clojure.lang.Keyword.intern((System.String)null, "clear");
        BidKey = clojure.lang.Keyword.intern((System.String)null, "bid");
        RefreshWithClearAndMoveVar = clojure.lang.RT.var("nornerio.integrated-client.design.game.game-perform", "refresh-with-clear-and-move");
        ShowLookPartnerUiVar = clojure.lang.RT.var("nornerio.integrated-client.design.game.game-perform", "show-look-partner-ui");
        MergeVar = clojure.lang.RT.var("clojure.core", "merge");
        ConcatVar = clojure.lang.RT.var("clojure.core", "concat");
        SomePredicateVar = clojure.lang.RT.var("clojure.core", "some?");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
        SeqPredicateVar = clojure.lang.RT.var("clojure.core", "seq?");
    }


    public GameViewRefreshFn()
    {
    }

    /// <summary>
    /// Builds the full table refresh from the game-view entry in ctx's db-kv. The input argument is
    /// not read. Every sub-effect may be null and is then dropped by the final concat.
    /// </summary>
    public override clojure.lang.APersistentMap invokeTyped(object ctx, object input)
    {
        // db-kv must be present and callable. A null db-kv makes this invoke throw, while a
        // missing game-view only leaves every field below null.
        object gameView = ((clojure.lang.IFn)((clojure.lang.IFn)DbKvKey).invoke(ctx)).invoke(GameViewKey);
        // game-view may be a map or a seq of alternating keys and values. The seq form becomes a
        // hash map so the gets below work for both, and any missing key gives null.
        object gameViewIsSeq = ((clojure.lang.IFn)SeqPredicateVar.getRawRoot()).invoke(gameView);
        object gameViewMap = (gameViewIsSeq is bool ? (bool)gameViewIsSeq : gameViewIsSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((object)(clojure.lang.ISeq)gameView)) : gameView;
        object countdown = clojure.lang.RT.get(gameViewMap, CountdownKey);
        object hintCardsCount = clojure.lang.RT.get(gameViewMap, HintCardsCountKey);
        object hintFinishOrder = clojure.lang.RT.get(gameViewMap, HintFinishOrderKey);
        // bid, dealer-pos and raise-muls are tested for truthiness below, so a stored false acts
        // like a missing value.
        object bid = clojure.lang.RT.get(gameViewMap, BidKey);
        object dealerPos = clojure.lang.RT.get(gameViewMap, DealerPosKey);
        object raiseMuls = clojure.lang.RT.get(gameViewMap, RaiseMulsKey);
        object raiseCleared = clojure.lang.RT.get(gameViewMap, RaiseClearedKey);
        // Card-count and finishing-order hints each clear their view and then apply one move per
        // entry.
        object hintCardsCountEffects = ((clojure.lang.IFn)RefreshWithClearAndMoveVar.getRawRoot()).invoke(hintCardsCount, HintCardsCountViewKey);
        // Both hint groups share the clear-then-move builder. A present but empty hint collection
        // therefore still clears its view, while a missing one leaves the view as it was.
        object hintFinishOrderEffects = ((clojure.lang.IFn)RefreshWithClearAndMoveVar.getRawRoot()).invoke(hintFinishOrder, HintPlayerOrderViewKey);
        // The bid goes to the asked-score view under :bids only when it is present, so a false or
        // null bid leaves that view untouched.
        object bidEffects = (bid is bool ? (bool)bid : bid != null) ? clojure.lang.RT.vector(new object[] {clojure.lang.RT.mapUniqueKeys(new object[] {HyperlinkTypeKey, BridgeViewTypeValue, BridgeViewIdKey, AskedScoreViewKey, BidsKey, bid})}) : null;
        // The dealer flag is sent only when a dealer position is known.
        object dealerEffects = (dealerPos is bool ? (bool)dealerPos : dealerPos != null) ? clojure.lang.RT.vector(new object[] {clojure.lang.RT.mapUniqueKeys(new object[] {HyperlinkTypeKey, BridgeViewTypeValue, BridgeViewIdKey, DealerFlagKey, PosKey, dealerPos})}) : null;
        // Stays null when raise-muls is absent, so concat skips the raise group.
        clojure.lang.APersistentVector raiseEffects;
        if (!(raiseMuls is bool ? (bool)raiseMuls : raiseMuls != null))
        {
            raiseEffects = null;
        }
        else
        {
            // Two game-object views share the same raise-muls. The result view is always
            // activated. The choice view is cleared when raise-cleared? is truthy and activated
            // otherwise, and merge adds exactly one of :clear or :active.
            object[] raiseViews = new object[] {clojure.lang.RT.mapUniqueKeys(new object[] {HyperlinkTypeKey, GameObjectViewTypeValue, GameObjectIdKey, RaiseResultViewValue, ActiveKey, Magic.Constants.True, RaiseMulsKey, raiseMuls}), ((clojure.lang.IFn)MergeVar.getRawRoot()).invoke(clojure.lang.RT.mapUniqueKeys(new object[] {HyperlinkTypeKey, GameObjectViewTypeValue, GameObjectIdKey, RaiseChoiceViewValue, RaiseMulsKey, raiseMuls}), (raiseCleared is bool ? (bool)raiseCleared : raiseCleared != null) ? clojure.lang.RT.mapUniqueKeys(new object[] {ClearKey, Magic.Constants.True}) : clojure.lang.RT.mapUniqueKeys(new object[] {ActiveKey, Magic.Constants.True}))};
            // Example: raise-muls [1 2] with raise-cleared? true gives the result view {:active
            // true, :raise-muls [1 2]} and the choice view {:raise-muls [1 2], :clear true}. With
            // raise-cleared? null, the choice view gets :active true instead.
            raiseEffects = (clojure.lang.APersistentVector)clojure.lang.RT.vector(raiseViews);
        }
        // some? is true for anything but null, so a countdown of false or 0 still counts as
        // present.
        object countdownPresent = ((clojure.lang.IFn)SomePredicateVar.getRawRoot()).invoke(countdown);
        // Turns the some? result into a plain true or false. The countdown view is therefore
        // always sent, and it is marked inactive when the countdown is null.
        object countdownActive = (countdownPresent is bool ? (bool)countdownPresent : countdownPresent != null) ? (object)Magic.Constants.True : (object)Magic.Constants.False;
        // Example: countdown 10 gives the view :active true and :countdown 10. A null countdown
        // gives :active false and :countdown nil, so the view is told to deactivate rather than
        // left unchanged.
        object countdownView = clojure.lang.RT.mapUniqueKeys(new object[] {HyperlinkTypeKey, BridgeViewTypeValue, BridgeViewIdKey, CountdownViewKey, ActiveKey, countdownActive, CountdownKey, countdown});
        // The countdown view and show-look-partner-ui come first and are always included. The
        // optional groups follow in a fixed order: card count, finishing order, bid, dealer,
        // raise. Later effects may depend on that ordering, so keep it. The var's root value is
        // placed in the list as it is, without being called.
        return (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[] {HyperlinkKey, ((clojure.lang.IFn)ConcatVar.getRawRoot()).invoke(clojure.lang.RT.vector(new object[] {countdownView, ShowLookPartnerUiVar.getRawRoot()}), hintCardsCountEffects, hintFinishOrderEffects, bidEffects, dealerEffects, raiseEffects)});
    }

    /// <summary>
    /// Untyped entry point that forwards both arguments to invokeTyped.
    /// </summary>
    public override object invoke(object ctx, object input)
    {
        return (object)invokeTyped((object)ctx, (object)input);
    }

    /// <summary>
    /// Exactly two arguments, unlike the three-argument update-perform methods above.
    /// </summary>
    public override bool HasArity(int i)
    {
        if (i != 2)
        {
            return false;
        }
        return true;
    }
}
