/*
 * Handles a played card in the pre-out namespace from the moment the move is sent until the
 * server's sync result comes back. When a game-advancer hyperlink opens, GameAdvancerHandler
 * builds effect data that always syncs the move. For a play it also stores the pre-out cards and
 * starts the :timer-id/pre-out timer. OnAdvanceGameHandler, bound to on-advance-game, reads the
 * sync result, always closes that same timer, and then either cancels with a user message or marks
 * a retry and syncs again. The expr classes each perform one top-level step: registering the
 * handler, binding the notice texts, the tip factory and the closer vector, and recording the
 * namespace as loaded inside a transaction.
 */
using System;
using clojure.lang;
using Magic;

/// <summary>
/// Holds no state of its own; the only state it changes lives in the ref that *loaded-libs* holds.
/// </summary>
public class LoadedLibsMarker
  : clojure.lang.AFunction
{
    
    internal static Var DerefVar;
    
    internal static Var CommuteVar;
    
    internal static Var ConjVar;

  /// <summary>
  /// RT.var finds or interns each Var by namespace and name, so these fields refer to the same
  /// clojure.core Vars as any other lookup of deref, commute and conj.
  /// </summary>
  static LoadedLibsMarker()
  {
    DerefVar = RT.var("clojure.core", "deref");
    CommuteVar = RT.var("clojure.core", "commute");
    ConjVar = RT.var("clojure.core", "conj");
  }

    public LoadedLibsMarker(){}

    /// <summary>
    /// Derefing the *loaded-libs* Var yields the ref itself, and commute applies conj to the ref's
    /// value at commit. For example, #{clojure.core} becomes #{clojure.core
    /// nornerio.integrated-client.design.game.card.pre-out}. A second run leaves the set unchanged,
    /// because conj on a set ignores a member it already has.
    /// </summary>
    public override object invoke()
    {
        // Adds this namespace to the loaded-libs set with commute, so it has to run inside a
        // transaction (see card_area_expr_8).
        return ((IFn)CommuteVar.getRawRoot()).invoke(((IFn)DerefVar.getRawRoot()).invoke(RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), Symbol.intern(null, "nornerio.integrated-client.design.game.card.pre-out"));
    }

    /// <summary>
    /// Only arity 0 is accepted, matching the single invoke() override.
    /// </summary>
    public override bool HasArity(int arity){
        if(arity != 0)
            return false;
        return true;
    }
}
namespace nornerio.integrated_client.design.game.card
{
    
    /// <summary>
    /// Switches *ns* to pre-out with in-ns, invokes a new NamespaceLoader, and then records the
    /// namespace as loaded, in that order.
    /// </summary>
    public static class card_area_expr_8
    {
        
        public static void eval()
        {
            ((IFn) RT.var("clojure.core", "in-ns").getRawRoot()).invoke(Symbol.intern(null, "nornerio.integrated-client.design.game.card.pre-out"));
            ((IFn) new NamespaceLoader()).invoke();
            // Both symbols are fixed, so this test is always true and the namespace is always
            // recorded as loaded.
            if (!Symbol.intern(null, "nornerio.integrated-client.design.game.card.pre-out").Equals(Symbol.intern(null, "clojure.core")))
            {
                // runInTransaction runs the marker's invoke inside a LockingTransaction and
                // retries it on conflict. Because the update uses commute, concurrent additions to
                // the same ref do not force each other to retry.
                LockingTransaction.runInTransaction(new LoadedLibsMarker());
            }
        }
    }
}
/// <summary>
/// Opens a game-advancer hyperlink. It always sends the move to the server; for a play move it also
/// stores the pre-out cards, refreshes them, hides the countdown and starts the slow-network timer.
/// </summary>
public class GameAdvancerHandler
  : clojure.lang.AFunction
{
    
    internal static Keyword GameIdKey;
    
    internal static Keyword BridgeViewIdKey;
    
    /// <summary>
    /// This :timer-id/pre-out keyword is also used by close-timer-and-ui and OnAdvanceGameHandler.
    /// Keyword.intern returns the same instance for the same namespace and name, so all three refer
    /// to one timer.
    /// </summary>
    internal static Keyword PreOutTimerIdKey;
    
    internal static Keyword BridgeViewTypeKey;
    
    /// <summary>
    /// :hyperlink/type is the key every hyperlink map here carries; the :hyperlink.type/...
    /// keywords are its values.
    /// </summary>
    internal static Keyword HyperlinkTypeKey;
    
    internal static Keyword EventIdKey;
    
    internal static Keyword TimerTypeKey;
    
    internal static Keyword TimerIdKey;
    
    internal static Keyword EventsKey;
    
    internal static Keyword AdvanceGameOpKey;
    
    internal static Keyword MoveKey;
    
    internal static Keyword UpdateTypeKey;
    
    internal static Keyword PreOutCardsKey;
    
    internal static Keyword RealTimeKey;
    
    internal static Keyword ServerUrlKey;
    
    internal static Keyword ActKey;
    
    internal static Keyword GameStartInfoKey;
    
    internal static Keyword GameByIdKey;
    
    internal static Keyword BombEffectKey;
    
    internal static Keyword DbAssocKey;
    
    internal static Keyword SlowKey;
    
    internal static Keyword ActiveKey;
    
    internal static Keyword TimeTypeKey;
    
    internal static Keyword DataSyncKey;
    
    internal static Keyword PreOutUpdaterTypeKey;
    
    internal static Keyword HyperlinkKey;
    
    internal static Keyword DbTxKey;
    
    internal static Keyword PlayKey;
    
    /// <summary>
    /// A namespaced keyword used as the value under the plain :bridge-view-id key, not as a key
    /// itself.
    /// </summary>
    internal static Keyword CountdownViewKey;
    
    internal static Keyword DelayKey;
    
    internal static Keyword RefreshCardEventKey;
    
    internal static Keyword OpIdKey;
    
    internal static Var MergeVar;
    
    /// <summary>
    /// The Var in the play-fx namespace is read through getRawRoot at call time, so it must be
    /// bound before the first play move is handled.
    /// </summary>
    internal static Var BombEffectVar;
    
    internal static Var AssocVar;
    
    internal static Var SeqVar;
    
    internal static Var EqualsVar;
    
    internal static Var IsSeqVar;

  /// <summary>
  /// Runs once before the class is first used; every keyword and Var that invokeTyped reads is set
  /// here.
  /// </summary>
  static GameAdvancerHandler()
  {
    GameIdKey = Keyword.intern(null, "game-id");
    BridgeViewIdKey = Keyword.intern(null, "bridge-view-id");
    PreOutTimerIdKey = Keyword.intern("timer-id", "pre-out");
    BridgeViewTypeKey = Keyword.intern("hyperlink.type", "bridge-view");
    HyperlinkTypeKey = Keyword.intern("hyperlink", "type");
    EventIdKey = Keyword.intern(null, "event-id");
    TimerTypeKey = Keyword.intern("hyperlink.type", "timer");
    TimerIdKey = Keyword.intern(null, "timer-id");
    EventsKey = Keyword.intern(null, "events");
    AdvanceGameOpKey = Keyword.intern("op-id", "advance-game");
    MoveKey = Keyword.intern(null, "move");
    UpdateTypeKey = Keyword.intern(null, "update-type");
    PreOutCardsKey = Keyword.intern(null, "pre-out-cards");
    RealTimeKey = Keyword.intern(null, "real-time");
    ServerUrlKey = Keyword.intern(null, "server-url");
    ActKey = Keyword.intern(null, "act");
    GameStartInfoKey = Keyword.intern("card-game", "f-game-start-info");
    GameByIdKey = Keyword.intern("card-game", "f-game-by-id");
    BombEffectKey = Keyword.intern(null, "bomb-effect?");
    DbAssocKey = Keyword.intern("db", "assoc");
    SlowKey = Keyword.intern(null, "slow");
    ActiveKey = Keyword.intern(null, "active");
    TimeTypeKey = Keyword.intern(null, "time-type");
    DataSyncKey = Keyword.intern(null, "data-sync");
    PreOutUpdaterTypeKey = Keyword.intern("hyperlink.type", "pre-out-updater");
    HyperlinkKey = Keyword.intern(null, "hyperlink");
    DbTxKey = Keyword.intern(null, "db-tx");
    PlayKey = Keyword.intern(null, "play");
    CountdownViewKey = Keyword.intern("bridge-view-id", "countdown-view");
    DelayKey = Keyword.intern(null, "delay");
    RefreshCardEventKey = Keyword.intern("event-id", "refresh-card");
    OpIdKey = Keyword.intern(null, "op-id");
    MergeVar = RT.var("clojure.core", "merge");
    BombEffectVar = RT.var("nornerio.integrated-client.design.game.game-perform.play-fx", "bomb-effect?");
    AssocVar = RT.var("clojure.core", "assoc");
    SeqVar = RT.var("clojure.core", "seq");
    EqualsVar = RT.var("clojure.core", "=");
    IsSeqVar = RT.var("clojure.core", "seq?");
  }

    public GameAdvancerHandler(){}

    /// <summary>
    /// Returns {:data-sync [sync-link]} for a move that is not a play. A play adds three more
    /// entries. :db-tx holds one [:db/assoc :pre-out-cards v] op, where v is the hyperlink plus
    /// :bomb-effect? from play-fx/bomb-effect? called with ctx and move. :events holds a single
    /// :event-id/refresh-card event. :hyperlink holds two hyperlinks: the countdown bridge view set
    /// inactive, and a 2000 ms real-time pre-out timer whose nested :hyperlink vector carries one
    /// pre-out-updater.
    /// </summary>
    public override APersistentMap invokeTyped(object ctxArg, object eventArg)
    {
        object ctxInput = ctxArg;
        // seq? is true only for ISeq values such as lists, not for maps or vectors, so an ordinary
        // map skips the conversion.
        object ctxIsSeq = ((IFn) IsSeqVar.getRawRoot()).invoke(ctxInput);
        // Destructuring rule: a seq of key/value pairs is turned into a map, and any other value
        // is used as it is.
        object  ctxMap = (bool) ctxIsSeq
                        ? clojure.lang.PersistentHashMap.create((ISeq) ((IFn) SeqVar.getRawRoot()).invoke((ISeq) ctxInput))
                        : ctxInput;
        // ctx keeps the normalized map, because bomb-effect? receives the whole context and not
        // only the two functions read from it.
        object ctx = ctxMap;
        // game-by-id must turn the hyperlink's game-id into the game value that game-start-info
        // expects.
        object gameById = RT.get(ctxMap, GameByIdKey);
        // game-start-info is called with a game and a key, here :server-url, so it must accept two
        // arguments.
        object gameStartInfo = RT.get(ctxMap, GameStartInfoKey);
        // The event goes through the same seq-to-map rule; only its :hyperlink entry is used.
        object eventInput = eventArg;
        object eventIsSeq = ((IFn) IsSeqVar.getRawRoot()).invoke(eventInput);
        object eventMap = (bool) eventIsSeq ? clojure.lang.PersistentHashMap.create((ISeq) ((IFn) SeqVar.getRawRoot()).invoke((ISeq) eventInput)) : eventInput;
        object hyperlink = RT.get(eventMap, HyperlinkKey);
        object hyperlinkInput = hyperlink;
        object hyperlinkIsSeq = ((IFn) IsSeqVar.getRawRoot()).invoke(hyperlinkInput);
        // The hyperlink is normalized the same way before game-id and move are read from it.
        object hyperlinkMap = (bool) hyperlinkIsSeq ? clojure.lang.PersistentHashMap.create((ISeq) ((IFn) SeqVar.getRawRoot()).invoke((ISeq) hyperlinkInput)) : hyperlinkInput;
        object gameId = RT.get(hyperlinkMap, GameIdKey);
        // Example: for a hyperlink {:game-id 7 :move {:act :play}}, the sync link is {:game-id 7
        // :move {:act :play} :op-id :op-id/advance-game :server-url u :act :play}, where u is
        // (game-start-info game :server-url). A nil move merges as nothing, (:act nil) is nil, and
        // isPlay is false.
        object move = RT.get(hyperlinkMap, MoveKey);
        // The context has to provide the game-by-id and game-start-info functions; if either is
        // missing, the invoke call throws.
        object game = ((IFn) gameById).invoke(gameId);
        // The sync link is the hyperlink with op-id and server-url added, and then the move merged
        // over it, so any move keys replace hyperlink keys of the same name.
        object syncLink = ((IFn) MergeVar.getRawRoot()).invoke(((IFn) AssocVar.getRawRoot()).invoke(hyperlink, OpIdKey, AdvanceGameOpKey, ServerUrlKey, ((IFn) gameStartInfo).invoke(game, ServerUrlKey)), move);
        // Only a move whose act is :play takes the full branch; any other act only syncs.
        object isPlay = ((IFn) EqualsVar.getRawRoot()).invoke(PlayKey, ((IFn) ActKey).invoke(move));

        // The timer fires after 2000 ms of real time and then sends a pre-out-updater with
        // update-type :slow, which shows the slow-network notice if the server has not answered
        // within 2 s.
        return (APersistentMap) ((isPlay is bool ? (bool)isPlay : isPlay != null) ? RT.mapUniqueKeys(DataSyncKey, RT.vector(syncLink), DbTxKey, RT.vector(RT.vector(DbAssocKey, PreOutCardsKey, ((IFn) AssocVar.getRawRoot()).invoke(hyperlink, BombEffectKey, ((IFn) BombEffectVar.getRawRoot()).invoke(ctx, move)))), EventsKey, RT.vector(RT.mapUniqueKeys(EventIdKey, RefreshCardEventKey)), HyperlinkKey, RT.vector(RT.mapUniqueKeys(HyperlinkTypeKey, BridgeViewTypeKey, BridgeViewIdKey, CountdownViewKey, ActiveKey, Constants.False), RT.mapUniqueKeys(HyperlinkTypeKey, TimerTypeKey, TimerIdKey, PreOutTimerIdKey, DelayKey, 2000L, TimeTypeKey, RealTimeKey, HyperlinkKey, RT.vector(RT.mapUniqueKeys(HyperlinkTypeKey, PreOutUpdaterTypeKey, UpdateTypeKey, SlowKey)))))
                            : RT.mapUniqueKeys(DataSyncKey, RT.vector(syncLink)));
    }

    /// <summary>
    /// The multimethod calls its method through invoke, which only forwards to invokeTyped.
    /// </summary>
    public override object invoke(object ctxArg, object eventArg){
        return invokeTyped(ctxArg, eventArg);
    }

    /// <summary>
    /// Only the two-argument form (ctx, event) is accepted.
    /// </summary>
    public override bool HasArity(int arity){
        if(arity != 2)
            return false;
        return true;
    }
}
namespace nornerio.integrated_client.design.game.card
{
    
    public static class pre_out_expr_1
    {
        
        /// <summary>
        /// addMethod registers the handler on the open-hyperlink multimethod under
        /// :hyperlink.type/game-advancer and replaces any method already there for that dispatch
        /// value. This must run before such a hyperlink is opened.
        /// </summary>
        public static void eval()
        {
            ((MultiFn)RT.var("nornerio.hyperlink","open-hyperlink").getRawRoot()).addMethod(clojure.lang.Keyword.intern("hyperlink.type","game-advancer"),new GameAdvancerHandler());
        }
    }

    public static class pre_out_expr_2
    {
        
        public static void eval()
        {
        }
    }

    public static class pre_out_expr_3
    {
        
        public static void eval()
        {
            Var var = RT.var("nornerio.integrated-client.design.game.card.pre-out","text-slow");
            // text-slow holds the notice that the network is a bit slow and a connection is being
            // attempted; text-retry and text-miss below follow the same pattern.
            var.bindRoot("网络有点慢，正在努力连接中……");
            // setMeta replaces the Var's metadata with this source location, so metadata set
            // earlier on the Var does not survive.
            var.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null,"source-span"),RT.mapUniqueKeys(Keyword.intern(null,"start-line"),(object)87,Keyword.intern(null,"start-column"),(object)2,Keyword.intern(null,"end-line"),(object)87,Keyword.intern(null,"end-column"),(object)34),Keyword.intern(null,"column"),(object)2,Keyword.intern(null,"line"),(object)87,Keyword.intern(null,"file"),"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/pre_out.clj"));
        }
    }

    public static class pre_out_expr_4
    {
        
        public static void eval()
        {
            Var var = RT.var("nornerio.integrated-client.design.game.card.pre-out","text-retry");
            // text-retry holds the notice that the network failed and the request is being
            // retried.
            var.bindRoot("网络异常，正在努力重试");
            var.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null,"source-span"),RT.mapUniqueKeys(Keyword.intern(null,"start-line"),(object)88,Keyword.intern(null,"start-column"),(object)2,Keyword.intern(null,"end-line"),(object)88,Keyword.intern(null,"end-column"),(object)31),Keyword.intern(null,"column"),(object)2,Keyword.intern(null,"line"),(object)88,Keyword.intern(null,"file"),"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/pre_out.clj"));
        }
    }

    public static class pre_out_expr_5
    {
        
        public static void eval()
        {
            Var var = RT.var("nornerio.integrated-client.design.game.card.pre-out","text-miss");
            // text-miss holds the notice that the network timed out and the system plays on the
            // player's behalf.
            var.bindRoot("网络超时，由系统代打");
            var.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null,"source-span"),RT.mapUniqueKeys(Keyword.intern(null,"start-line"),(object)89,Keyword.intern(null,"start-column"),(object)2,Keyword.intern(null,"end-line"),(object)89,Keyword.intern(null,"end-column"),(object)29),Keyword.intern(null,"column"),(object)2,Keyword.intern(null,"line"),(object)89,Keyword.intern(null,"file"),"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/pre_out.clj"));
        }
    }
}
/// <summary>
/// Builds the network-bad bridge view with the given text; the duration goes into auto-hide.
/// </summary>
public class NetworkTipFactory
  : clojure.lang.AFunction
{
    
    internal static Keyword BridgeViewIdKey;
    
    internal static Keyword BridgeViewTypeKey;
    
    internal static Keyword HyperlinkTypeKey;
    
    internal static Keyword AutoHideKey;
    
    internal static Keyword NetworkBadKey;
    
    internal static Keyword MessageKey;

  static NetworkTipFactory()
  {
    BridgeViewIdKey = Keyword.intern(null, "bridge-view-id");
    BridgeViewTypeKey = Keyword.intern("hyperlink.type", "bridge-view");
    HyperlinkTypeKey = Keyword.intern("hyperlink", "type");
    AutoHideKey = Keyword.intern(null, "auto-hide");
    // The bridge view id the tip opens under; close-timer-and-ui deactivates the view by this same
    // id.
    NetworkBadKey = Keyword.intern("bridge-view-id", "network-bad");
    MessageKey = Keyword.intern(null, "message");
  }

    public NetworkTipFactory(){}

    /// <summary>
    /// Example: (tips-pre-out 3000 text) gives {:hyperlink/type :hyperlink.type/bridge-view
    /// :bridge-view-id :bridge-view-id/network-bad :message text :auto-hide 3000}. Neither argument
    /// is checked, and the four keys are fixed and distinct, as mapUniqueKeys requires.
    /// </summary>
    public override APersistentMap invokeTyped(object duration, object text)
    {
        // Arguments come in the order duration, text, and this order must be kept in every call.
        return (APersistentMap) RT.mapUniqueKeys(HyperlinkTypeKey, BridgeViewTypeKey, BridgeViewIdKey, NetworkBadKey, MessageKey, text, AutoHideKey, duration);
    }

    public override object invoke(object duration, object text){
        return invokeTyped(duration, text);
    }

    /// <summary>
    /// Only the two-argument form is accepted.
    /// </summary>
    public override bool HasArity(int arity){
        if(arity != 2)
            return false;
        return true;
    }
}
namespace nornerio.integrated_client.design.game.card
{
    
    public static class pre_out_expr_6
    {
        
        public static void eval()
        {
            Var var = RT.var("nornerio.integrated-client.design.game.card.pre-out","tips-pre-out");
            // One shared factory instance is the Var's root; it keeps no state between calls.
            var.bindRoot(new NetworkTipFactory());
            // The arglists metadata [duration text] records the argument order that callers must
            // follow.
            var.setMeta((IPersistentMap)RT.mapUniqueKeys(clojure.lang.Keyword.intern(null,"arglists"),(object)PersistentList.create((System.Collections.IList)(object)new object[]{RT.vector(Symbol.intern(null,"duration"),Symbol.intern(null,"text"))}),Keyword.intern(null,"source-span"),RT.mapUniqueKeys(Keyword.intern(null,"start-line"),(object)91,Keyword.intern(null,"start-column"),(object)2,Keyword.intern(null,"end-line"),(object)117,Keyword.intern(null,"end-column"),(object)30),Keyword.intern(null,"column"),(object)2,Keyword.intern(null,"line"),(object)91,Keyword.intern(null,"file"),"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/pre_out.clj"));
        }
    }

    public static class pre_out_expr_7
    {
        
        public static void eval()
        {
            // close-timer-and-ui is bound to a constant vector of two hyperlink maps, not to a
            // function, so callers use the value itself in their hyperlink effects.
            Var var = RT.var("nornerio.integrated-client.design.game.card.pre-out","close-timer-and-ui");
            // Closes the pre-out timer and hides the network-bad notice; the timer id must match
            // the :timer-id/pre-out that GameAdvancerHandler starts.
            var.bindRoot(RT.vector(RT.mapUniqueKeys(Keyword.intern("hyperlink", "type"),Keyword.intern("hyperlink.type", "timer-closer"),Keyword.intern(null,"timer-id"),Keyword.intern("timer-id", "pre-out")),RT.mapUniqueKeys(Keyword.intern("hyperlink", "type"),Keyword.intern("hyperlink.type", "bridge-view"),Keyword.intern(null,"bridge-view-id"),Keyword.intern("bridge-view-id", "network-bad"),Keyword.intern(null,"active"),Constants.False)));
            var.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null,"source-span"),RT.mapUniqueKeys(Keyword.intern(null,"start-line"),(object)119,Keyword.intern(null,"start-column"),(object)2,Keyword.intern(null,"end-line"),(object)126,Keyword.intern(null,"end-column"),(object)29),Keyword.intern(null,"column"),(object)2,Keyword.intern(null,"line"),(object)119,Keyword.intern(null,"file"),"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/pre_out.clj"));
        }
    }
}
/// <summary>
/// Handles the result of the advance-game sync. The pre-out timer is always closed first; after
/// that the move is either cancelled with a message for the player or sent again.
/// </summary>
public class OnAdvanceGameHandler
  : clojure.lang.AFunction
{
    
    internal static Keyword RetryKey;
    
    internal static Keyword PreOutTimerIdKey;
    
    internal static Keyword HyperlinkTypeKey;
    
    internal static Keyword HttpResponseKey;
    
    internal static Keyword SyncDataKey;
    
    /// <summary>
    /// Used as a keyword invoked on ctx, so the context must hold a one-argument function under
    /// :design/f-sync-event-&gt;user-msg.
    /// </summary>
    internal static Keyword SyncEventToUserMsgFn;
    
    internal static Keyword TimerIdKey;
    
    internal static Keyword FromEffectKey;
    
    internal static Keyword UpdateTypeKey;
    
    internal static Keyword SyncResultKey;
    
    internal static Keyword ReasonKey;
    
    internal static Keyword StatusKey;
    
    internal static Keyword DataSyncTypeKey;
    
    internal static Keyword DataSyncKey;
    
    internal static Keyword PreOutUpdaterTypeKey;
    
    internal static Keyword HyperlinkKey;
    
    internal static Keyword CancelKey;
    
    internal static Keyword TimerCloserTypeKey;
    
    internal static Keyword MessageKey;
    
    internal static Var LessEqualVar;
    
    internal static Var ContainsVar;
    
    /// <summary>
    /// ignored-reason is read from the pre-out namespace at call time, so it must be bound before a
    /// failed sync arrives; contains? looks the reason up in it as a key.
    /// </summary>
    internal static Var IgnoredReasonVar;
    
    internal static Var IsNumberVar;
    
    internal static Var AssocVar;
    
    internal static Var SeqVar;
    
    internal static Var IsSeqVar;
    
    internal static Var ConsVar;

  static OnAdvanceGameHandler()
  {
    RetryKey = Keyword.intern(null, "retry");
    // The same :timer-id/pre-out keyword that GameAdvancerHandler starts its timer under, so the
    // closer stops that timer.
    PreOutTimerIdKey = Keyword.intern("timer-id", "pre-out");
    HyperlinkTypeKey = Keyword.intern("hyperlink", "type");
    HttpResponseKey = Keyword.intern(null, "http-response");
    SyncDataKey = Keyword.intern(null, "sync-data");
    SyncEventToUserMsgFn = Keyword.intern("design", "f-sync-event->user-msg");
    TimerIdKey = Keyword.intern(null, "timer-id");
    FromEffectKey = Keyword.intern(null, "from-effect");
    UpdateTypeKey = Keyword.intern(null, "update-type");
    SyncResultKey = Keyword.intern(null, "sync-result");
    ReasonKey = Keyword.intern(null, "reason");
    StatusKey = Keyword.intern(null, "status");
    DataSyncTypeKey = Keyword.intern("hyperlink.type", "data-sync");
    DataSyncKey = Keyword.intern(null, "data-sync");
    PreOutUpdaterTypeKey = Keyword.intern("hyperlink.type", "pre-out-updater");
    HyperlinkKey = Keyword.intern(null, "hyperlink");
    CancelKey = Keyword.intern(null, "cancel");
    TimerCloserTypeKey = Keyword.intern("hyperlink.type", "timer-closer");
    MessageKey = Keyword.intern(null, "message");
    LessEqualVar = RT.var("clojure.core", "<=");
    ContainsVar = RT.var("clojure.core", "contains?");
    IgnoredReasonVar = RT.var("nornerio.integrated-client.design.game.card.pre-out", "ignored-reason");
    IsNumberVar = RT.var("clojure.core", "number?");
    AssocVar = RT.var("clojure.core", "assoc");
    SeqVar = RT.var("clojure.core", "seq");
    IsSeqVar = RT.var("clojure.core", "seq?");
    ConsVar = RT.var("clojure.core", "cons");
  }

    public OnAdvanceGameHandler(){}

    /// <summary>
    /// Takes ctx and the sync event and returns a map holding only :hyperlink. For example, a
    /// sync-result of true gives {:hyperlink ({:hyperlink/type :hyperlink.type/timer-closer
    /// :timer-id :timer-id/pre-out})}.
    /// </summary>
    public override object invoke(object ctx, object eventArg)
    {
        object eventInput = eventArg;
        // The seq-to-map rule is the same as in GameAdvancerHandler; syncEvent is the normalized
        // event used for every later lookup.
        object eventIsSeq = ((IFn) IsSeqVar.getRawRoot()).invoke(eventInput);
        object  eventMap = (bool) eventIsSeq
                        ? clojure.lang.PersistentHashMap.create((ISeq) ((IFn) SeqVar.getRawRoot()).invoke((ISeq) eventInput))
                        : eventInput;
        object syncEvent = eventMap;
        // When sync-result is nil or false, the reason comes from (:reason (:sync-data event)).
        // With no sync-data that reason is nil, and contains? then looks up nil in ignored-reason.
        object syncResult = RT.get(eventMap, SyncResultKey);
        // A truthy sync-result, or a reason found in ignored-reason, counts as settled, and then
        // only the timer is closed.
        object settled = (syncResult is bool ? (bool) syncResult : syncResult != null)
            ? syncResult
            : ((IFn) ContainsVar.getRawRoot()).invoke(IgnoredReasonVar.getRawRoot(), ((IFn) ReasonKey).invoke(((IFn) SyncDataKey).invoke(syncEvent)));
        // followUps is either null or a vector, and cons accepts both as its tail.
        object followUps = null;
        if (!(settled is bool ? (bool) settled : settled != null))
        {
            // The status is read as (:status (:http-response event)), so a missing response gives
            // a nil status.
            object status = ((IFn) StatusKey).invoke(((IFn) HttpResponseKey).invoke(syncEvent));
            // Example: (<= 400 404 599) is true, so status 404 cancels the move. Status 302 or 600
            // fails the range test and leads to a retry.
            object isNumber = ((IFn) IsNumberVar.getRawRoot()).invoke(status);
            // Only a numeric status from 400 to 599 inclusive counts as an HTTP error, so a
            // missing status or one outside that range leads to a retry.
            object isHttpError = (isNumber is bool ? (bool) isNumber : isNumber != null)
                ? ((IFn) LessEqualVar.getRawRoot()).invoke(400L, status, 599L)
                : isNumber;
            // An HTTP error cancels the move and shows a user message made by the context's
            // f-sync-event->user-msg. Any other failure marks a retry and sends the from-effect
            // sync again.
            followUps = (isHttpError is bool ? (bool) isHttpError : isHttpError != null)
                ? RT.vector(RT.mapUniqueKeys(HyperlinkTypeKey, PreOutUpdaterTypeKey, UpdateTypeKey, CancelKey, MessageKey, ((IFn) ((IFn) SyncEventToUserMsgFn).invoke(ctx)).invoke(syncEvent)))
                : RT.vector(RT.mapUniqueKeys(HyperlinkTypeKey, PreOutUpdaterTypeKey, UpdateTypeKey, RetryKey), RT.mapUniqueKeys(HyperlinkTypeKey, DataSyncTypeKey, DataSyncKey, RT.vector(((IFn) FromEffectKey).invoke(syncEvent))));
        }
        // When followUps is null, cons gives a one-item list that holds only the timer closer. The
        // closer always comes first, so a retry does not leave the old timer running.
        return ((IFn) AssocVar.getRawRoot()).invoke(null, HyperlinkKey, ((IFn) ConsVar.getRawRoot()).invoke(RT.mapUniqueKeys(HyperlinkTypeKey, TimerCloserTypeKey, TimerIdKey, PreOutTimerIdKey), followUps));
    }

    /// <summary>
    /// Only the two-argument form (ctx, event) is accepted.
    /// </summary>
    public override bool HasArity(int arity){
        if(arity != 2)
            return false;
        return true;
    }
}
namespace nornerio.integrated_client.design.game.card
{
    
    public static class pre_out_expr_9
    {
        
        public static void eval()
        {
            Var var = RT.var("nornerio.integrated-client.design.game.card.pre-out","on-advance-game");
            // The Var's root is a single handler instance that keeps no state between calls.
            var.bindRoot(new OnAdvanceGameHandler());
            // The arglists metadata shows the event destructured as {:keys [sync-result] :as
            // event}, which matches the sync-result lookup and the whole-event uses in invoke.
            var.setMeta((IPersistentMap)RT.mapUniqueKeys(clojure.lang.Keyword.intern(null,"arglists"),(object)PersistentList.create((System.Collections.IList)(object)new object[]{RT.vector(Symbol.intern(null,"ctx"),RT.mapUniqueKeys(Keyword.intern(null,"keys"),RT.vector(Symbol.intern(null,"sync-result")),Keyword.intern(null,"as"),Symbol.intern(null,"event")))}),Keyword.intern(null,"source-span"),RT.mapUniqueKeys(Keyword.intern(null,"start-line"),(object)133,Keyword.intern(null,"start-column"),(object)2,Keyword.intern(null,"end-line"),(object)146,Keyword.intern(null,"end-column"),(object)32),Keyword.intern(null,"column"),(object)2,Keyword.intern(null,"line"),(object)133,Keyword.intern(null,"file"),"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/pre_out.clj"));
        }
    }
}
