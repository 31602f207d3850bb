/*
 * Defines the Clojure vars of the WebSocket heartbeat namespace by calling the runtime directly.
 * Bootstrap.Initialize first switches to that namespace, gives it its doc metadata, refers
 * clojure.core into it and records it in *loaded-libs*. It then runs the numbered expression
 * classes, each of which interns one var, binds its root and sets its metadata. The bound values
 * are small AFunction classes: a reconnect delay doubler inside the default config map, a ping
 * body builder, a pong matcher, and builders for the reconnect timer and reconnect effects. Each
 * function class looks up its keywords and clojure.core vars once in a static constructor and
 * reads the var roots on every call.
 */
using clojure.lang;

/// <summary>
/// Entry point for the whole namespace. It needs a usable Clojure runtime, because every step goes
/// through RT and var lookups.
/// </summary>
public static class Bootstrap
{
    /// <summary>
    /// Nothing here catches exceptions, so a step that throws leaves every later step unrun.
    /// </summary>
    public static void Initialize()
    {
        // Order matters: the namespace must exist and refer clojure.core before the definitions
        // that follow intern vars into it.
        nornerio.integrated_client_expr_30.eval();
        // Binds config, the default settings map that also carries the reconnect delay function.
        nornerio.data_sync.effect.connection.heartbeat.ws_expr_0.eval();
        // The steps that bind the function vars defined below use only clojure.core vars in their
        // bodies. None of them depends on another of these steps having run first.
        nornerio.data_sync.effect.connection.heartbeat.ws_expr_1.eval();
        nornerio.data_sync.effect.connection.heartbeat.ws_expr_2.eval();
        nornerio.data_sync.effect.connection.heartbeat.ws_expr_3.eval();
        nornerio.data_sync.effect.connection.heartbeat.ws_expr_4.eval();
        // Binds check-heartbeat-status to a HeartbeatPongHandler and records its two destructured
        // argument maps in :arglists.
        nornerio.data_sync.effect.connection.heartbeat.ws_expr_5.eval();
        nornerio.data_sync.effect.connection.heartbeat.ws_expr_6.eval();
        nornerio.data_sync.effect.connection.heartbeat.ws_expr_7.eval();
        nornerio.data_sync.effect.connection.heartbeat.ws_expr_8.eval();
        nornerio.data_sync.effect.connection.heartbeat.ws_expr_9.eval();
        nornerio.data_sync.effect.connection.heartbeat.ws_expr_10.eval();
    }
}
/// <summary>
/// Zero-argument function that refers the public vars of clojure.core into the current namespace,
/// *ns*. It only does its job after in-ns has switched *ns* to the heartbeat namespace.
/// </summary>
public class CoreReferInit : clojure.lang.AFunction
{
    /// <summary>
    /// Resolved once by the static constructor. invoke reads the root value on each call, so a
    /// changed root is picked up but a thread-local binding of refer is bypassed.
    /// </summary>
    internal static clojure.lang.Var ReferVar;
    static CoreReferInit()
    {
        ReferVar = ((clojure.lang.Var)(object)RT.var("clojure.core", "refer"));
    }
    public CoreReferInit()
    {
    }
    public override object invoke()
    {
        // An empty binding frame is pushed and then popped in finally, so bindings made during
        // refer do not outlive this call.
        Var.pushThreadBindings((clojure.lang.Associative)(object)PersistentArrayMap.EMPTY);
        try
        {
            ((clojure.lang.IFn)ReferVar.getRawRoot()).invoke((object)Symbol.intern((string)null, "clojure.core"));
            // The result of refer is discarded and null is returned, because only the mappings it
            // interns matter.
            return null;
        }
        finally
        {
            // Popping in finally keeps the thread binding stack balanced even when refer throws.
            Var.popThreadBindings();
        }
    }
    public override bool HasArity(int arity)
    {
        // Only the zero-argument call is supported.
        if (arity != 0)
        {
            return false;
        }
        return true;
    }
}
/// <summary>
/// Transaction body that adds the heartbeat namespace symbol to the set in *loaded-libs*.
/// runInTransaction may call it again on a retry, and conj into a set makes a repeated run leave
/// the same result.
/// </summary>
public class RegisterLoadedLib : clojure.lang.AFunction
{
    /// <summary>
    /// Deref turns the *loaded-libs* var into the ref it holds, commute updates that ref, and conj
    /// is the update function.
    /// </summary>
    internal static clojure.lang.Var DerefVar;
    internal static clojure.lang.Var CommuteVar;
    internal static clojure.lang.Var ConjVar;
    static RegisterLoadedLib()
    {
        DerefVar = ((clojure.lang.Var)(object)RT.var("clojure.core", "deref"));
        CommuteVar = ((clojure.lang.Var)(object)RT.var("clojure.core", "commute"));
        ConjVar = ((clojure.lang.Var)(object)RT.var("clojure.core", "conj"));
    }
    public RegisterLoadedLib()
    {
    }
    /// <summary>
    /// Symbol equality ignores metadata, so if an equal symbol is already in the set, conj keeps
    /// the existing element and its metadata. The returned value is the ref's new set, and
    /// integrated_client_expr_30 ignores it.
    /// </summary>
    public override object invoke()
    {
        // Adds the namespace symbol, with its doc metadata, to *loaded-libs*, so a later require
        // treats it as already loaded.
        return ((clojure.lang.IFn)CommuteVar.getRawRoot()).invoke(((clojure.lang.IFn)DerefVar.getRawRoot()).invoke((object)RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), (object)((Symbol)(object)((IObj)(object)Symbol.intern((string)null, "nornerio.data-sync.effect.connection.heartbeat.ws")).withMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)RT.mapUniqueKeys((object)Keyword.intern((string)null, "doc"), (object)"WebSocket协议心跳处理模块。以pullable方式实现。"))));
    }
    /// <summary>
    /// Zero arguments only, matching how runInTransaction calls its body.
    /// </summary>
    public override bool HasArity(int arity)
    {
        if (arity != 0)
        {
            return false;
        }
        return true;
    }
}
namespace nornerio
{
    /// <summary>
    /// Sets up the heartbeat namespace before any of its vars are defined.
    /// </summary>
    public static class integrated_client_expr_30
    {
        /// <summary>
        /// in-ns creates the namespace if it is absent and sets *ns*, which needs *ns* to have a
        /// thread binding. Namespace.find then finds the same namespace, because symbol equality
        /// ignores the attached doc metadata. resetMeta replaces any metadata the namespace had
        /// with the single doc entry.
        /// </summary>
        public static void eval()
        {
            ((clojure.lang.IFn)(object)RT.var("clojure.core", "in-ns").getRawRoot()).invoke((object)((Symbol)(object)((IObj)(object)Symbol.intern((string)null, "nornerio.data-sync.effect.connection.heartbeat.ws")).withMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)RT.mapUniqueKeys((object)Keyword.intern((string)null, "doc"), (object)"WebSocket协议心跳处理模块。以pullable方式实现。"))));
            ((AReference)Namespace.find((Symbol)(object)((IObj)(object)Symbol.intern((string)null, "nornerio.data-sync.effect.connection.heartbeat.ws")).withMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)RT.mapUniqueKeys((object)Keyword.intern((string)null, "doc"), (object)"WebSocket协议心跳处理模块。以pullable方式实现。")))).resetMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)RT.mapUniqueKeys((object)Keyword.intern((string)null, "doc"), (object)"WebSocket协议心跳处理模块。以pullable方式实现。"));
            ((clojure.lang.IFn)(object)new CoreReferInit()).invoke();
            // clojure.core is never added to *loaded-libs* by this path. Every other namespace is
            // registered in a transaction, because commute needs one.
            if (! ((Symbol)(object)((IObj)(object)Symbol.intern((string)null, "nornerio.data-sync.effect.connection.heartbeat.ws")).withMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)RT.mapUniqueKeys((object)Keyword.intern((string)null, "doc"), (object)"WebSocket协议心跳处理模块。以pullable方式实现。"))).Equals((object)Symbol.intern((string)null, "clojure.core")))
            {
                // commute must run inside a transaction, or it throws.
                LockingTransaction.runInTransaction((clojure.lang.IFn)new RegisterLoadedLib());
            }
        }
    }
}
/// <summary>
/// Default value of :reconnect-delay-inc in config. It maps the current reconnect delay to the next
/// one.
/// </summary>
public class DoubleDelayCapped : clojure.lang.AFunction
{
    internal static clojure.lang.Var MultiplyVar;
    static DoubleDelayCapped()
    {
        // Looked up once. invoke reads its root on every call.
        MultiplyVar = ((clojure.lang.Var)(object)RT.var("clojure.core", "*"));
    }
    public DoubleDelayCapped()
    {
    }
    public override object invoke(object delay)
    {
        // Each call doubles the delay and caps it at 25600 ms. Starting from the default of 400
        // the sequence is 800, 1600, 3200, 6400, 12800, 25600, then stays at 25600. The cap is
        // applied after multiplying, so an input already above 25600 also comes back as 25600.
        return Numbers.min((object)((IFn)MultiplyVar.getRawRoot()).invoke(delay, (object)2L), 25600L);
    }
    public override bool HasArity(int arity)
    {
        // Exactly one argument, the current delay.
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}
namespace nornerio.data_sync.effect.connection.heartbeat
{
    /// <summary>
    /// Defines the config var that holds the heartbeat defaults.
    /// </summary>
    public static class ws_expr_0
    {
        public static void eval()
        {
            // RT.var interns the var if it does not exist yet and otherwise returns the existing
            // one, so running this step again rebinds the same var. In the bound map :mode is the
            // string "pull", not a keyword, so code that reads it must compare it against a
            // string.
            var var = ((clojure.lang.Var)(object)RT.var("nornerio.data-sync.effect.connection.heartbeat.ws", "config"));
            // Intervals and delays are in milliseconds. :reconnect-delay is the first delay, and
            // :reconnect-delay-inc maps one delay to the next.
            var.bindRoot((object)(clojure.lang.APersistentMap)(object)RT.mapUniqueKeys((object)Keyword.intern((string)null, "interval"), (object)10000L, (object)Keyword.intern((string)null, "timeout"), (object)5000L, (object)Keyword.intern((string)null, "mode"), (object)((object)"pull"), (object)Keyword.intern((string)null, "reconnect-delay"), (object)400L, (object)Keyword.intern((string)null, "reconnect-delay-inc"), (object)new DoubleDelayCapped()));
            // setMeta replaces the var's whole metadata map. Besides the doc entry it records
            // :line, :column, :file and a :source-span for the definition.
            var.setMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)RT.mapUniqueKeys((object)Keyword.intern((string)null, "doc"), (object)"心跳默认配置", (object)Keyword.intern((string)null, "source-span"), (object)(clojure.lang.APersistentMap)(object)RT.mapUniqueKeys((object)Keyword.intern((string)null, "start-line"), (object)4, (object)Keyword.intern((string)null, "start-column"), (object)2, (object)Keyword.intern((string)null, "end-line"), (object)10, (object)Keyword.intern((string)null, "end-column"), (object)52), (object)Keyword.intern((string)null, "column"), (object)2, (object)Keyword.intern((string)null, "line"), (object)4, (object)Keyword.intern((string)null, "file"), (object)((object)"/Users/builder/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/data-sync-master/src/nornerio/data_sync/effect/connection/heartbeat/ws.clj")));
        }
    }
}
/// <summary>
/// Builds the outgoing ping message for a given ping id. The returned map has only a :body key.
/// </summary>
public class PingRequestBuilder : clojure.lang.AFunction
{
    /// <summary>
    /// Keywords are interned once in the static constructor and shared by all instances. str and
    /// list are resolved through their vars at call time.
    /// </summary>
    internal static clojure.lang.Keyword PingKeyword;
    internal static clojure.lang.Keyword WithKeyword;
    internal static clojure.lang.Keyword IdKeyword;
    internal static clojure.lang.Keyword BodyKeyword;
    internal static clojure.lang.Var StrVar;
    internal static clojure.lang.Var ListVar;
    static PingRequestBuilder()
    {
        PingKeyword = Keyword.intern((string)null, "ping");
        WithKeyword = Keyword.intern((string)null, "with");
        IdKeyword = Keyword.intern((string)null, "id");
        BodyKeyword = Keyword.intern((string)null, "body");
        StrVar = ((clojure.lang.Var)(object)RT.var("clojure.core", "str"));
        ListVar = ((clojure.lang.Var)(object)RT.var("clojure.core", "list"));
    }
    public PingRequestBuilder()
    {
    }
    /// <summary>
    /// Returns a map with only :body, holding the rendered ping string for the given id.
    /// </summary>
    public override clojure.lang.APersistentMap invokeTyped(object id)
    {
        // The ping body is a string, not a map: a map whose key is the list (:ping :with [{:id
        // id}]) and whose value is the symbol ?, rendered with str. For id 7 the body reads
        // {(:ping :with [{:id 7}]) ?}. The reply is matched on [:data :ping :id], so the server
        // must echo the same id under that path.
        return (clojure.lang.APersistentMap)(object)RT.mapUniqueKeys((object)BodyKeyword, (object)((object)((IFn)StrVar.getRawRoot()).invoke((object)(clojure.lang.APersistentMap)(object)RT.mapUniqueKeys((object)((IFn)ListVar.getRawRoot()).invoke(PingKeyword, (object)WithKeyword, (object)(clojure.lang.APersistentVector)(object)RT.vector((object)(clojure.lang.APersistentMap)(object)RT.mapUniqueKeys((object)IdKeyword, (object)id))), (object)Symbol.intern((string)null, "?")))));
    }
    /// <summary>
    /// The untyped entry point delegates to invokeTyped, so both ways of calling return the same
    /// map.
    /// </summary>
    public override object invoke(object id)
    {
        return invokeTyped(id);
    }
    /// <summary>
    /// Exactly one argument, the ping id.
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
namespace nornerio.data_sync.effect.connection.heartbeat
{
    /// <summary>
    /// Defines build-ping from PingRequestBuilder, with an :arglists entry of [id] and a doc
    /// string.
    /// </summary>
    public static class ws_expr_1
    {
        public static void eval()
        {
            var var = ((clojure.lang.Var)(object)RT.var("nornerio.data-sync.effect.connection.heartbeat.ws", "build-ping"));
            // One instance is bound as the var's root and shared by every caller. It has no
            // instance fields, so calls do not affect each other.
            var.bindRoot((object)new PingRequestBuilder());
            var.setMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)RT.mapUniqueKeys((object)Keyword.intern((string)null, "arglists"), (object)PersistentList.create((System.Collections.IList)(object)new object[]{(object)(clojure.lang.APersistentVector)(object)RT.vector((object)Symbol.intern((string)null, "id"))}), (object)Keyword.intern((string)null, "doc"), (object)"构造心跳请求。", (object)Keyword.intern((string)null, "source-span"), (object)(clojure.lang.APersistentMap)(object)RT.mapUniqueKeys((object)Keyword.intern((string)null, "start-line"), (object)12, (object)Keyword.intern((string)null, "start-column"), (object)2, (object)Keyword.intern((string)null, "end-line"), (object)15, (object)Keyword.intern((string)null, "end-column"), (object)52), (object)Keyword.intern((string)null, "column"), (object)2, (object)Keyword.intern((string)null, "line"), (object)12, (object)Keyword.intern((string)null, "file"), (object)((object)"/Users/builder/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/data-sync-master/src/nornerio/data_sync/effect/connection/heartbeat/ws.clj")));
        }
    }
}
/// <summary>
/// Decides whether a received message is the reply to the ping with the given id.
/// </summary>
public class PongMatcher : clojure.lang.AFunction
{
    /// <summary>
    /// Keywords for the lookup path [:data :ping :id]. The = and get-in functions are resolved
    /// through their vars on each call.
    /// </summary>
    internal static clojure.lang.Keyword PingKey;
    internal static clojure.lang.Keyword IdKey;
    internal static clojure.lang.Keyword DataKey;
    internal static clojure.lang.Var EqualVar;
    internal static clojure.lang.Var GetInVar;
    static PongMatcher()
    {
        PingKey = Keyword.intern((string)null, "ping");
        IdKey = Keyword.intern((string)null, "id");
        DataKey = Keyword.intern((string)null, "data");
        EqualVar = ((clojure.lang.Var)(object)RT.var("clojure.core", "="));
        GetInVar = ((clojure.lang.Var)(object)RT.var("clojure.core", "get-in"));
    }
    public PongMatcher()
    {
    }
    /// <summary>
    /// For ping_id 7 and data {:data {:ping {:id 7}}} the result is true. The same data with
    /// ping_id 8 gives false, and so does data {:data {:pong {:id 7}}} with ping_id 7. The result
    /// is the boxed boolean returned by clojure.core/=.
    /// </summary>
    public override object invoke(object ping_id, object data)
    {
        // Uses Clojure equality, so a numeric id matches across integer widths, but a string "7"
        // never equals a number 7. If the path [:data :ping :id] is missing, get-in yields nil,
        // which matches only a nil ping_id.
        return ((clojure.lang.IFn)EqualVar.getRawRoot()).invoke(ping_id, (object)((IFn)GetInVar.getRawRoot()).invoke(data, (object)(clojure.lang.APersistentVector)(object)RT.vector((object)DataKey, (object)PingKey, (object)IdKey)));
    }
    public override bool HasArity(int arity)
    {
        // Exactly two arguments: the ping id and the received data.
        if (arity != 2)
        {
            return false;
        }
        return true;
    }
}
namespace nornerio.data_sync.effect.connection.heartbeat
{
    /// <summary>
    /// Defines pong? from PongMatcher. Its :arglists names the parameters ping-id and sync-data.
    /// </summary>
    public static class ws_expr_2
    {
        public static void eval()
        {
            var var = ((clojure.lang.Var)(object)RT.var("nornerio.data-sync.effect.connection.heartbeat.ws", "pong?"));
            var.bindRoot((object)new PongMatcher());
            var.setMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)RT.mapUniqueKeys((object)Keyword.intern((string)null, "arglists"), (object)PersistentList.create((System.Collections.IList)(object)new object[]{(object)(clojure.lang.APersistentVector)(object)RT.vector((object)Symbol.intern((string)null, "ping-id"), (object)Symbol.intern((string)null, "sync-data"))}), (object)Keyword.intern((string)null, "doc"), (object)"检查收到的数据是否为心跳响应。", (object)Keyword.intern((string)null, "source-span"), (object)(clojure.lang.APersistentMap)(object)RT.mapUniqueKeys((object)Keyword.intern((string)null, "start-line"), (object)17, (object)Keyword.intern((string)null, "start-column"), (object)2, (object)Keyword.intern((string)null, "end-line"), (object)21, (object)Keyword.intern((string)null, "end-column"), (object)44), (object)Keyword.intern((string)null, "column"), (object)2, (object)Keyword.intern((string)null, "line"), (object)17, (object)Keyword.intern((string)null, "file"), (object)((object)"/Users/builder/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/data-sync-master/src/nornerio/data_sync/effect/connection/heartbeat/ws.clj")));
        }
    }
}
/// <summary>
/// Builds the timer effect that schedules a reconnect: a :hyperlink map whose :events vector holds
/// exactly one event map.
/// </summary>
public class ReconnectTimerBuilder : clojure.lang.AFunction
{
    internal static clojure.lang.Keyword HyperlinkTypeKey;
    internal static clojure.lang.Keyword EventIdKey;
    internal static clojure.lang.Keyword TimerTypeValue;
    internal static clojure.lang.Keyword TimerIdKey;
    internal static clojure.lang.Keyword EventsKey;
    internal static clojure.lang.Keyword TimeKey;
    internal static clojure.lang.Keyword ReconnectEventId;
    internal static clojure.lang.Keyword RealTimeValue;
    internal static clojure.lang.Keyword TimeTypeKey;
    internal static clojure.lang.Keyword HyperlinkKey;
    internal static clojure.lang.Keyword ReconnectTimerId;
    internal static clojure.lang.Var AssocVar;
    static ReconnectTimerBuilder()
    {
        // Namespaced keywords: :hyperlink/type is the key, and :hyperlink.type/timer is its value.
        HyperlinkTypeKey = Keyword.intern("hyperlink", "type");
        EventIdKey = Keyword.intern((string)null, "event-id");
        TimerTypeValue = Keyword.intern("hyperlink.type", "timer");
        TimerIdKey = Keyword.intern((string)null, "timer-id");
        EventsKey = Keyword.intern((string)null, "events");
        TimeKey = Keyword.intern((string)null, "time");
        // The event id and the timer id below share the name ws-heartbeat-reconnect but are in
        // different keyword namespaces, :event-id and :timer-id, so they are distinct keywords.
        ReconnectEventId = Keyword.intern("event-id", "ws-heartbeat-reconnect");
        RealTimeValue = Keyword.intern((string)null, "real-time");
        TimeTypeKey = Keyword.intern((string)null, "time-type");
        HyperlinkKey = Keyword.intern((string)null, "hyperlink");
        ReconnectTimerId = Keyword.intern("timer-id", "ws-heartbeat-reconnect");
        AssocVar = ((clojure.lang.Var)(object)RT.var("clojure.core", "assoc"));
    }
    public ReconnectTimerBuilder()
    {
    }
    /// <summary>
    /// time is passed through unchanged as :time, with :time-type :real-time. The result nests the
    /// timer under :hyperlink.
    /// </summary>
    public override clojure.lang.APersistentMap invokeTyped(object time, object id)
    {
        // The event map is built by assoc onto id, so id must be a map or nil. With nil the event
        // is just {:event-id :event-id/ws-heartbeat-reconnect}. Any :event-id already in id is
        // overwritten. The timer id is fixed, so every call names the same timer.
        return (clojure.lang.APersistentMap)(object)RT.mapUniqueKeys((object)HyperlinkKey, (object)(clojure.lang.APersistentMap)(object)RT.mapUniqueKeys((object)HyperlinkTypeKey, (object)TimerTypeValue, (object)TimerIdKey, (object)ReconnectTimerId, (object)TimeKey, (object)time, (object)TimeTypeKey, (object)RealTimeValue, (object)EventsKey, (object)(clojure.lang.APersistentVector)(object)RT.vector((object)((IFn)AssocVar.getRawRoot()).invoke(id, (object)EventIdKey, (object)ReconnectEventId))));
    }
    /// <summary>
    /// For time 800 and extra data {:attempt 1} the result is {:hyperlink {:hyperlink/type
    /// :hyperlink.type/timer, :timer-id :timer-id/ws-heartbeat-reconnect, :time 800, :time-type
    /// :real-time, :events [{:attempt 1, :event-id :event-id/ws-heartbeat-reconnect}]}}.
    /// </summary>
    public override object invoke(object time, object id)
    {
        return invokeTyped(time, id);
    }
    public override bool HasArity(int arity)
    {
        // Exactly two arguments: time and extra data.
        if (arity != 2)
        {
            return false;
        }
        return true;
    }
}
namespace nornerio.data_sync.effect.connection.heartbeat
{
    /// <summary>
    /// Defines build-reconnect-timer from ReconnectTimerBuilder.
    /// </summary>
    public static class ws_expr_3
    {
        public static void eval()
        {
            var var = ((clojure.lang.Var)(object)RT.var("nornerio.data-sync.effect.connection.heartbeat.ws", "build-reconnect-timer"));
            var.bindRoot((object)new ReconnectTimerBuilder());
            // The :arglists metadata names the second parameter extra-data, while the class calls
            // it id.
            var.setMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)RT.mapUniqueKeys((object)Keyword.intern((string)null, "arglists"), (object)PersistentList.create((System.Collections.IList)(object)new object[]{(object)(clojure.lang.APersistentVector)(object)RT.vector((object)Symbol.intern((string)null, "time"), (object)Symbol.intern((string)null, "extra-data"))}), (object)Keyword.intern((string)null, "doc"), (object)"构造重连定时器副作用。", (object)Keyword.intern((string)null, "source-span"), (object)(clojure.lang.APersistentMap)(object)RT.mapUniqueKeys((object)Keyword.intern((string)null, "start-line"), (object)23, (object)Keyword.intern((string)null, "start-column"), (object)2, (object)Keyword.intern((string)null, "end-line"), (object)30, (object)Keyword.intern((string)null, "end-column"), (object)98), (object)Keyword.intern((string)null, "column"), (object)2, (object)Keyword.intern((string)null, "line"), (object)23, (object)Keyword.intern((string)null, "file"), (object)((object)"/Users/builder/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/data-sync-master/src/nornerio/data_sync/effect/connection/heartbeat/ws.clj")));
        }
    }
}
/// <summary>
/// Builds the effects map for a reconnect: one :data-sync effect and one db transaction.
/// </summary>
public class ReconnectEffectsBuilder : clojure.lang.AFunction
{
    internal static clojure.lang.Keyword WsHeartbeatKey;
    internal static clojure.lang.Keyword AssocInKey;
    internal static clojure.lang.Keyword IdKey;
    internal static clojure.lang.Keyword DataSyncKey;
    internal static clojure.lang.Keyword DbTxKey;
    static ReconnectEffectsBuilder()
    {
        WsHeartbeatKey = Keyword.intern((string)null, "ws-heartbeat");
        // :db/assoc-in is the operation name inside :db-tx. The other keys are plain,
        // un-namespaced keywords.
        AssocInKey = Keyword.intern("db", "assoc-in");
        IdKey = Keyword.intern((string)null, "id");
        DataSyncKey = Keyword.intern((string)null, "data-sync");
        DbTxKey = Keyword.intern((string)null, "db-tx");
    }
    public ReconnectEffectsBuilder()
    {
    }
    /// <summary>
    /// id is wrapped as the single argument vector of the :data-sync effect. :db-tx holds one
    /// :db/assoc-in operation.
    /// </summary>
    public override clojure.lang.APersistentMap invokeTyped(object id)
    {
        // Clears [:ws-heartbeat :id] to nil in the db alongside the data-sync effect, so a later
        // pong for the old id no longer finds a stored ping id to match against.
        return (clojure.lang.APersistentMap)(object)RT.mapUniqueKeys((object)DataSyncKey, (object)(clojure.lang.APersistentVector)(object)RT.vector((object)id), (object)DbTxKey, (object)(clojure.lang.APersistentVector)(object)RT.vector((object)(clojure.lang.APersistentVector)(object)RT.vector((object)AssocInKey, (object)(clojure.lang.APersistentVector)(object)RT.vector((object)WsHeartbeatKey, (object)IdKey), (object)null)));
    }
    /// <summary>
    /// For {:op :connect} the result is {:data-sync [{:op :connect}], :db-tx [[:db/assoc-in
    /// [:ws-heartbeat :id] nil]]}. The argument is put into the vector unchanged, so nil yields
    /// [nil].
    /// </summary>
    public override object invoke(object id)
    {
        return invokeTyped(id);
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
namespace nornerio.data_sync.effect.connection.heartbeat
{
    /// <summary>
    /// Defines build-reconnect-effects from ReconnectEffectsBuilder. Its :arglists names the single
    /// parameter from-effect.
    /// </summary>
    public static class ws_expr_4
    {
        public static void eval()
        {
            var var = ((clojure.lang.Var)(object)RT.var("nornerio.data-sync.effect.connection.heartbeat.ws", "build-reconnect-effects"));
            var.bindRoot((object)new ReconnectEffectsBuilder());
            var.setMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)RT.mapUniqueKeys((object)Keyword.intern((string)null, "arglists"), (object)PersistentList.create((System.Collections.IList)(object)new object[]{(object)(clojure.lang.APersistentVector)(object)RT.vector((object)Symbol.intern((string)null, "from-effect"))}), (object)Keyword.intern((string)null, "doc"), (object)"构造重连副作用。", (object)Keyword.intern((string)null, "source-span"), (object)(clojure.lang.APersistentMap)(object)RT.mapUniqueKeys((object)Keyword.intern((string)null, "start-line"), (object)32, (object)Keyword.intern((string)null, "start-column"), (object)2, (object)Keyword.intern((string)null, "end-line"), (object)36, (object)Keyword.intern((string)null, "end-column"), (object)55), (object)Keyword.intern((string)null, "column"), (object)2, (object)Keyword.intern((string)null, "line"), (object)32, (object)Keyword.intern((string)null, "file"), (object)((object)"/Users/builder/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/data-sync-master/src/nornerio/data_sync/effect/connection/heartbeat/ws.clj")));
        }
    }
}
