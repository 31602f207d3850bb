/*
 * Defines three Clojure functions of the game-replay namespace as AFunction subclasses, each
 * paired with a static eval class that binds an instance to its var and sets the var's arglists
 * and source-location metadata. play-record reads the running replay's record logs, folds them
 * through log->perform with game time and context callbacks fixed, and returns a hyperlink map
 * built from the first resulting perform and the player view. replay-users lists the usernames
 * from the same record, and first-person-pos picks the viewer's seat among the players. Every
 * function class resolves its keywords and vars once in a static constructor and reads var roots
 * at call time.
 */
using clojure.lang;
/// <summary>
/// <para>Source: /Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_replay.clj</para></summary>
public class PlayRecordFunction : AFunction {
    /// <summary>
    /// Interned keyword and var handles shared by every instance, set once by the static
    /// constructor before any invoke can run.
    /// </summary>
    internal static Keyword PerformIdKey;
    internal static Keyword LogsKey;
    internal static Keyword GamePerformEffectKey;
    internal static Keyword ReplayKey;
    internal static Keyword GameTimeFnKey;
    internal static Keyword RecordKey;
    internal static Keyword GameReplayKey;
    internal static Keyword RunningReplayKey;
    internal static Keyword HyperlinkKey;
    internal static Keyword AdvanceGameKey;
    internal static Keyword UpdateGamePerformKey;
    internal static Var LogPerformVar;
    internal static Var NthFn;
    internal static Var ReplayErrorPerformVar;
    internal static Var ReduceVar;
    internal static Var PartialVar;
    internal static Var AssocVar;
    internal static Var SeqVar;
    internal static Var IsSeqVar;
    internal static Var PlayerViewVar;
    /// <summary>
    /// Keywords interned with a null namespace are unqualified, so :design/running-replay and
    /// :running-replay are different keys; the destructured context keys are design-qualified while
    /// :f-game-time is not.
    /// </summary>
    static PlayRecordFunction(){
        PerformIdKey = Keyword.intern((string)null, "perform-id");
        LogsKey = Keyword.intern((string)null, "logs");
        GamePerformEffectKey = Keyword.intern("design", "game-perform-effect");
        ReplayKey = Keyword.intern((string)null, "replay");
        GameTimeFnKey = Keyword.intern((string)null, "f-game-time");
        RecordKey = Keyword.intern((string)null, "record");
        GameReplayKey = Keyword.intern("perform-id", "game-replay");
        RunningReplayKey = Keyword.intern("design", "running-replay");
        HyperlinkKey = Keyword.intern((string)null, "hyperlink");
        AdvanceGameKey = Keyword.intern("design", "f-advance-game");
        UpdateGamePerformKey = Keyword.intern("design", "update-game-perform");
        // Only the var objects are captured here; their roots are read with getRawRoot on each
        // call, so rebinding a root is seen by the next invoke, while thread-local bindings are
        // not.
        LogPerformVar = RT.var("nornerio.integrated-client.design.game.game-replay", "log->perform");
        NthFn = RT.var("clojure.core", "nth");
        ReplayErrorPerformVar = RT.var("nornerio.integrated-client.design.game.game-replay", "replay-error-perform");
        ReduceVar = RT.var("clojure.core", "reduce");
        PartialVar = RT.var("clojure.core", "partial");
        AssocVar = RT.var("clojure.core", "assoc");
        SeqVar = RT.var("clojure.core", "seq");
        IsSeqVar = RT.var("clojure.core", "seq?");
        PlayerViewVar = RT.var("nornerio.integrated-client.design.game.game-replay", "player-view");
    }
    /// <summary>
    /// The second argument is ignored. The context is keyword-destructured, so a seq of key/value
    /// pairs is turned into a map first.
    /// </summary>
    public override object invoke(object ctx, object unused){
        // seq? is true only for ISeq values such as lists, so a map or vector context passes
        // through unchanged; Clojure truthiness applies here and below, where only nil and false
        // are falsy.
        object isSeqCtx = ((IFn)IsSeqVar.getRawRoot()).invoke(ctx);
        object context = (isSeqCtx is bool ? (bool)isSeqCtx : isSeqCtx != null) ? (object)PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(ctx)) : ctx;
        // All four entries come from the possibly converted map, and a missing key reads as nil.
        object runningReplay = RT.get(context, RunningReplayKey);
        object gamePerformEffect = RT.get(context, GamePerformEffectKey);
        object updateGamePerform = RT.get(context, UpdateGamePerformKey);
        object advanceGame = RT.get(context, AdvanceGameKey);
        APersistentMap result;
        // With no running replay there is nothing to play, and the result is nil rather than an
        // empty hyperlink map.
        if(!(runningReplay is bool ? (bool)runningReplay : runningReplay != null)){
            result = null;
        }
        else{
            // Keywords act as lookup functions, as in (:logs (:record running-replay)); a replay
            // without a record or logs yields nil, which reduce treats as an empty collection.
            object logs = ((IFn)LogsKey).invoke(((IFn)RecordKey).invoke(runningReplay));
            // Game time is read once, before folding. Every event is offset from this single
            // instant, so the timings in one replay stay consistent with each other.
            object gameTime = ((IFn)((IFn)GameTimeFnKey).invoke(context)).invoke();
            // partial fixes game time, the advance function, the effect function (already bound to
            // the context) and the update function. This leaves log->perform as a two-argument
            // reducing function over acc and log.
            object logPerform = ((IFn)PartialVar.getRawRoot()).invoke(LogPerformVar.getRawRoot(), gameTime, advanceGame, ((IFn)PartialVar.getRawRoot()).invoke(gamePerformEffect, context), updateGamePerform);
            // Only the reduce is guarded; a missing :f-game-time, or a failure while reading game
            // time, happens above and propagates out of this method.
            object performAll;
            try{
                // The seed is nil, so the first step sees perform, state and start-ts all nil. An
                // empty log returns nil, and nth on nil with a default then gives a nil first
                // perform.
                performAll = ((IFn)ReduceVar.getRawRoot()).invoke(logPerform, null, logs);
            }
            catch(global::System.Exception){
                // Any exception from the fold discards all progress and substitutes a one-element
                // vector, so nth 0 below yields the replay-error-perform value itself as the
                // perform.
                performAll = RT.vector(new object[]{ReplayErrorPerformVar.getRawRoot()});
            }
            // Element 0 of the fold's accumulator is the perform and other positions are ignored;
            // if it is nil, assoc below still builds {:perform-id :perform-id/game-replay}.
            object firstPerform = ((IFn)NthFn.getRawRoot()).invoke(performAll, 0L, null);
            // The output is two hyperlinks: the computed perform tagged with
            // :perform-id/game-replay, and the player view carrying the running replay.
            result = (APersistentMap)(object)RT.mapUniqueKeys(new object[]{HyperlinkKey, (APersistentVector)(object)RT.vector(new object[]{((IFn)AssocVar.getRawRoot()).invoke(firstPerform, PerformIdKey, GameReplayKey), ((IFn)AssocVar.getRawRoot()).invoke(PlayerViewVar.getRawRoot(), ReplayKey, runningReplay)})});
        }
        // Callers get either nil or a map whose :hyperlink vector holds exactly two entries, the
        // perform first and the player view second.
        return result;
    }
    /// <summary>
    /// Accepts only a two-argument call, matching the single invoke override.
    /// </summary>
    public override bool HasArity(int arity) {
        if(arity != 2){ return false; }
        return true;
    }
}
namespace nornerio.integrated_client.design.game {
/// <summary>
/// <para>Source: /Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_replay.clj</para></summary>
public static class game_replay_expr_5 {
    public static void eval(){
        // withMeta returns a new function object carrying {:rettag nil}; that object, not the bare
        // instance, becomes the var root.
        IObj function = ((IObj)new PlayRecordFunction()).withMeta((IPersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "rettag"), null}));
        // RT.var finds or creates the play-record var in the game-replay namespace.
        Var playRecordVar = RT.var("nornerio.integrated-client.design.game.game-replay", "play-record");
        // bindRoot replaces the root for all threads, so code holding the var sees the new
        // function on its next deref or getRawRoot.
        playRecordVar.bindRoot((object)function);
        // setMeta replaces the var's whole metadata map; the arglist records the destructuring of
        // the design-qualified keys with :as ctx plus an ignored second argument, and the rest
        // gives the source location.
        playRecordVar.setMeta((IPersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "arglists"), PersistentList.create((global::System.Collections.IList)(object)new object[]{(APersistentVector)(object)RT.vector(new object[]{(APersistentMap)(object)RT.mapUniqueKeys(new object[]{Keyword.intern("design", "keys"), (APersistentVector)(object)RT.vector(new object[]{Symbol.intern(null, "running-replay"), Symbol.intern(null, "game-perform-effect"), Symbol.intern(null, "update-game-perform"), Symbol.intern(null, "f-advance-game")}), Keyword.intern(null, "as"), Symbol.intern(null, "ctx")}), Symbol.intern(null, "_")})}), Keyword.intern(null, "source-span"), (APersistentMap)(object)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "start-line"), (global::System.Object)109, Keyword.intern(null, "start-column"), (global::System.Object)2, Keyword.intern(null, "end-line"), (global::System.Object)122, Keyword.intern(null, "end-column"), (global::System.Object)67}), Keyword.intern(null, "column"), (global::System.Object)2, Keyword.intern(null, "line"), (global::System.Object)109, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_replay.clj"}));
    }
}
}
/// <summary>
/// <para>Source: /Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_replay.clj</para></summary>
public class ReplayUsersFunction : AFunction {
    /// <summary>
    /// Shared keyword and var handles, set once by the static constructor.
    /// </summary>
    internal static Keyword UsernameKey;
    internal static Keyword RecordKey;
    internal static Keyword UsersKey;
    internal static Var MapVar;
    static ReplayUsersFunction(){
        UsernameKey = Keyword.intern((string)null, "username");
        RecordKey = Keyword.intern((string)null, "record");
        UsersKey = Keyword.intern((string)null, "users");
        MapVar = RT.var("clojure.core", "map");
    }
    public override object invoke(object runningReplay){
        // Lazily maps :username over the record's users, in record order. Users without a username
        // give nil entries, and a missing record or user list gives an empty seq.
        return ((IFn)MapVar.getRawRoot()).invoke(UsernameKey, ((IFn)UsersKey).invoke(((IFn)RecordKey).invoke(runningReplay)));
    }
    /// <summary>
    /// Accepts only a one-argument call, the running replay.
    /// </summary>
    public override bool HasArity(int arity) {
        if(arity != 1){ return false; }
        return true;
    }
}
namespace nornerio.integrated_client.design.game {
/// <summary>
/// <para>Source: /Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_replay.clj</para></summary>
public static class game_replay_expr_6 {
    public static void eval(){
        Var replayUsersVar = RT.var("nornerio.integrated-client.design.game.game-replay", "replay-users");
        // Binds a bare instance with no function metadata, unlike the {:rettag nil} wrapper used
        // for play-record.
        replayUsersVar.bindRoot((object)new ReplayUsersFunction());
        // Metadata records the single running-replay parameter and the source location, replacing
        // any earlier metadata on the var.
        replayUsersVar.setMeta((IPersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "arglists"), PersistentList.create((global::System.Collections.IList)(object)new object[]{(APersistentVector)(object)RT.vector(new object[]{Symbol.intern(null, "running-replay")})}), Keyword.intern(null, "source-span"), (APersistentMap)(object)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "start-line"), (global::System.Object)124, Keyword.intern(null, "start-column"), (global::System.Object)2, Keyword.intern(null, "end-line"), (global::System.Object)126, Keyword.intern(null, "end-column"), (global::System.Object)55}), Keyword.intern(null, "column"), (global::System.Object)2, Keyword.intern(null, "line"), (global::System.Object)124, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_replay.clj"}));
    }
}
}
/// <summary>
/// <para>Source: /Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_replay.clj</para></summary>
public class FirstPersonPosFunction : AFunction {
    /// <summary>
    /// Shared keyword and var handles, set once by the static constructor.
    /// </summary>
    internal static Keyword UserKey;
    internal static Keyword FirstPersonPosKey;
    internal static Var IndexOfVar;
    static FirstPersonPosFunction(){
        UserKey = Keyword.intern((string)null, "user");
        FirstPersonPosKey = Keyword.intern((string)null, "first-person-pos");
        // The var is read at each call, so whichever index-of root is current at invoke time is
        // used.
        IndexOfVar = RT.var("nornerio.integrated-client.utils", "index-of");
    }
    /// <summary>
    /// An explicit :first-person-pos on the replay takes precedence. Otherwise the seat is the
    /// index of the replay's :user within players, as computed by utils/index-of. Note that a
    /// stored position of false counts as absent.
    /// </summary>
    public override object invoke(object runningReplay, object players){
        object firstPersonPos = ((IFn)FirstPersonPosKey).invoke(runningReplay);
        object test = firstPersonPos;
        // Example: {:first-person-pos 0} returns 0, since zero is truthy in Clojure; {:user u}
        // with no position returns (index-of players u). The index-of lookup runs only in this
        // fallback branch.
        return (firstPersonPos is bool ? (bool)test : test != null) ? firstPersonPos : (object)((IFn)IndexOfVar.getRawRoot()).invoke(players, ((IFn)UserKey).invoke(runningReplay));
    }
    /// <summary>
    /// Accepts only a two-argument call, the running replay followed by the players.
    /// </summary>
    public override bool HasArity(int arity) {
        if(arity != 2){ return false; }
        return true;
    }
}
namespace nornerio.integrated_client.design.game {
/// <summary>
/// <para>Source: /Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_replay.clj</para></summary>
public static class game_replay_expr_7 {
    public static void eval(){
        Var firstPersonPosVar = RT.var("nornerio.integrated-client.design.game.game-replay", "first-person-pos");
        // Until this runs, the var's root is whatever it held before, and is unbound if the var
        // was freshly interned.
        firstPersonPosVar.bindRoot((object)new FirstPersonPosFunction());
        firstPersonPosVar.setMeta((IPersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "arglists"), PersistentList.create((global::System.Collections.IList)(object)new object[]{(APersistentVector)(object)RT.vector(new object[]{Symbol.intern(null, "running-replay"), Symbol.intern(null, "players")})}), Keyword.intern(null, "source-span"), (APersistentMap)(object)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "start-line"), (global::System.Object)128, Keyword.intern(null, "start-column"), (global::System.Object)2, Keyword.intern(null, "end-line"), (global::System.Object)131, Keyword.intern(null, "end-column"), (global::System.Object)52}), Keyword.intern(null, "column"), (global::System.Object)2, Keyword.intern(null, "line"), (global::System.Object)128, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_replay.clj"}));
    }
}
}
