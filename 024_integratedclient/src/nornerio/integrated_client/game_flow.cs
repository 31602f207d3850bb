/// <summary>
/// Builds a game-flow namespace in the Clojure runtime and fills its vars with handler functions.
/// Initialize runs static eval steps in a fixed order. The first step creates and enters the
/// namespace, sets its doc metadata, refers fnk and fw from zalnotia.fun-map, and records the
/// namespace in *loaded-libs*. Later steps declare game-flow-control, game-flow-content and
/// sync-game-full, then bind on-game-updated and on-check-game-id. Both handlers turn a seq
/// argument into a map, pick a game id, and pass ctx, id and event to whatever game-flow-control
/// holds at call time. All shared state lives in vars and namespace metadata.
/// </summary>
public static class GameFlowBootstrap
{
    /// <summary>
    /// Each eval changes global runtime state, such as the current namespace, var roots and
    /// metadata. The calls below are the order in which that state is built.
    /// </summary>
    public static void Initialize()
    {
        // This step must come first. It enters the game-flow namespace and loads the fun-map
        // helpers before any var of that namespace gets metadata or a root value.
        nornerio.integrated_client.design_expr_4.eval();
        // Steps 0 to 2 only put :declared metadata on three vars and bind no root. The handlers
        // bound in steps 3 and 4 read game-flow-control through its var on each call, so a body
        // bound to it later is still picked up.
        nornerio.integrated_client.design.game.game_flow_expr_0.eval();
        nornerio.integrated_client.design.game.game_flow_expr_1.eval();
        nornerio.integrated_client.design.game.game_flow_expr_2.eval();
        // Step 3 binds on-game-updated to a new GameUpdatedHandler, and step 4 binds
        // on-check-game-id to a new CheckGameIdHandler.
        nornerio.integrated_client.design.game.game_flow_expr_3.eval();
        nornerio.integrated_client.design.game.game_flow_expr_4.eval();
        nornerio.integrated_client.design.game.game_flow_expr_5.eval();
        nornerio.integrated_client.design.game.game_flow_expr_6.eval();
        nornerio.integrated_client.design.game.game_flow_expr_7.eval();
        nornerio.integrated_client.design.game.game_flow_expr_8.eval();
        nornerio.integrated_client.design.game.game_flow_expr_9.eval();
        nornerio.integrated_client.design.game.game_flow_expr_10.eval();
        nornerio.integrated_client.design.game.game_flow_expr_11.eval();
        nornerio.integrated_client.design.game.game_flow_expr_12.eval();
        nornerio.integrated_client.design.game.game_flow_expr_13.eval();
        nornerio.integrated_client.design.game.game_flow_expr_14.eval();
        nornerio.integrated_client.design.game.game_flow_expr_15.eval();
        nornerio.integrated_client.design.game.game_flow_expr_16.eval();
        nornerio.integrated_client.design.game.game_flow_expr_17.eval();
        nornerio.integrated_client.design.game.game_flow_expr_18.eval();
        nornerio.integrated_client.design.game.game_flow_expr_19.eval();
        nornerio.integrated_client.design.game.game_flow_expr_20.eval();
        nornerio.integrated_client.design.game.game_flow_expr_21.eval();
        nornerio.integrated_client.design.game.game_flow_expr_22.eval();
        nornerio.integrated_client.design.game.game_flow_expr_23.eval();
        nornerio.integrated_client.design.game.game_flow_expr_24.eval();
    }
}

/// <summary>
/// A zero-argument function that runs (refer 'clojure.core) and then (require '[zalnotia.fun-map
/// :refer [fnk fw]]), and returns what require returns. design_expr_4 invokes it right after in-ns,
/// so refer and require act on the freshly entered namespace.
/// </summary>
public class FunMapRequire : global::clojure.lang.AFunction
{
    /// <summary>
    /// These vars are resolved once in the static constructor. getRawRoot reads the root on each
    /// call, so a root rebound later is seen, but a thread-local binding of refer or require is
    /// not.
    /// </summary>
    internal static global::clojure.lang.Var ReferVar;
    internal static global::clojure.lang.Var RequireVar;
    static FunMapRequire()
    {
        ReferVar = global::clojure.lang.RT.var("clojure.core", "refer");
        RequireVar = global::clojure.lang.RT.var("clojure.core", "require");
    }

    /// <summary>
    /// The class has no instance state; every field is static.
    /// </summary>
    public FunMapRequire()
    {
    }

    public override object invoke()
    {
        // An empty frame is pushed before the calls and popped in the finally block. The thread's
        // binding stack therefore returns to its earlier depth even when refer or require throws.
        global::clojure.lang.Var.pushThreadBindings((global::clojure.lang.Associative)global::clojure.lang.PersistentArrayMap.EMPTY);
        try
        {
            ((global::clojure.lang.IFn)ReferVar.getRawRoot()).invoke(global::clojure.lang.Symbol.intern(null, "clojure.core"));
            // The argument is the vector [zalnotia.fun-map :refer [fnk fw]], so only those two
            // names are referred, not the whole library.
            return ((global::clojure.lang.IFn)RequireVar.getRawRoot()).invoke(global::clojure.lang.RT.vector(global::clojure.lang.Symbol.intern(null, "zalnotia.fun-map"), global::clojure.lang.Keyword.intern(null, "refer"), global::clojure.lang.RT.vector(global::clojure.lang.Symbol.intern(null, "fnk"), global::clojure.lang.Symbol.intern(null, "fw"))));
        }
        finally
        {
            global::clojure.lang.Var.popThreadBindings();
        }
    }

    /// <summary>
    /// Only zero arguments are accepted, matching the parameterless invoke override.
    /// </summary>
    public override bool HasArity(int n)
    {
        if (n != 0) return false;
        return true;
    }
}

/// <summary>
/// Adds the game-flow namespace symbol to the ref held by clojure.core's *loaded-libs*. It does
/// this by commuting conj onto that ref, so require treats the namespace as already loaded. commute
/// needs a running transaction, which is why design_expr_4 invokes this only through
/// LockingTransaction.runInTransaction.
/// </summary>
public class GameFlowNamespaceDefiner : global::clojure.lang.AFunction
{
    internal static global::clojure.lang.Var DerefVar;
    internal static global::clojure.lang.Var CommuteVar;
    /// <summary>
    /// conj is passed as a value (its root), not called here. commute later applies it to the
    /// current set with the symbol as the extra argument.
    /// </summary>
    internal static global::clojure.lang.Var ConjVar;
    static GameFlowNamespaceDefiner()
    {
        DerefVar = global::clojure.lang.RT.var("clojure.core", "deref");
        CommuteVar = global::clojure.lang.RT.var("clojure.core", "commute");
        ConjVar = global::clojure.lang.RT.var("clojure.core", "conj");
    }

    public GameFlowNamespaceDefiner()
    {
    }

    public override object invoke()
    {
        // Dereferencing the *loaded-libs* var yields the ref itself. commute then applies conj
        // inside the transaction and returns the in-transaction value. The symbol carries the same
        // doc map as the namespace, but symbol equality ignores metadata, so adding it again to
        // the set changes nothing.
        return ((global::clojure.lang.IFn)CommuteVar.getRawRoot()).invoke(((global::clojure.lang.IFn)DerefVar.getRawRoot()).invoke(global::clojure.lang.RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), (global::clojure.lang.Symbol)((global::clojure.lang.IObj)global::clojure.lang.Symbol.intern(null, "nornerio.integrated-client.design.game.game-flow")).withMeta((global::clojure.lang.IPersistentMap)global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern(null, "doc"), "结合牌局数据、牌局显示状态、场景状态，综合处理游戏的场景加载和数据同步，维护相关状态数据，输出牌局事件。\n  牌局事件，以game-flow和game-move为命名空间。\n  - 牌局状态事件，体现牌局显示的开始和结束。\n    :game-flow/game-joined-and-scene-ready\n    :game-flow/game-joined-but-no-start\n    :game-flow/game-expired\n    :game-flow/game-show-finish\n  - 牌局开局前的事件\n    :game-flow/game-ready\n  - 牌局过程事件，体现牌局显示的过程内容。\n    :game-flow/new-game-state。有状态的内核数据。需要本地计算。\n    :game-flow/new-game-data。无状态的简单数据。")));
    }

    /// <summary>
    /// Only zero arguments are accepted.
    /// </summary>
    public override bool HasArity(int n)
    {
        if (n != 0) return false;
        return true;
    }
}

namespace nornerio.integrated_client
{
    /// <summary>
    /// The namespace setup step that Initialize runs before every other step.
    /// </summary>
    public static class design_expr_4
    {
        /// <summary>
        /// in-ns creates the namespace if needed and makes it current. Namespace.find then returns
        /// that same namespace, and resetMeta replaces its whole metadata with the doc map,
        /// dropping any earlier keys. FunMapRequire then loads the helpers into it.
        /// </summary>
        public static void eval()
        {
            ((global::clojure.lang.IFn)global::clojure.lang.RT.var("clojure.core", "in-ns").getRawRoot()).invoke((global::clojure.lang.Symbol)((global::clojure.lang.IObj)global::clojure.lang.Symbol.intern(null, "nornerio.integrated-client.design.game.game-flow")).withMeta((global::clojure.lang.IPersistentMap)global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern(null, "doc"), "结合牌局数据、牌局显示状态、场景状态，综合处理游戏的场景加载和数据同步，维护相关状态数据，输出牌局事件。\n  牌局事件，以game-flow和game-move为命名空间。\n  - 牌局状态事件，体现牌局显示的开始和结束。\n    :game-flow/game-joined-and-scene-ready\n    :game-flow/game-joined-but-no-start\n    :game-flow/game-expired\n    :game-flow/game-show-finish\n  - 牌局开局前的事件\n    :game-flow/game-ready\n  - 牌局过程事件，体现牌局显示的过程内容。\n    :game-flow/new-game-state。有状态的内核数据。需要本地计算。\n    :game-flow/new-game-data。无状态的简单数据。")));
            ((global::clojure.lang.AReference)global::clojure.lang.Namespace.find((global::clojure.lang.Symbol)((global::clojure.lang.IObj)global::clojure.lang.Symbol.intern(null, "nornerio.integrated-client.design.game.game-flow")).withMeta((global::clojure.lang.IPersistentMap)global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern(null, "doc"), "结合牌局数据、牌局显示状态、场景状态，综合处理游戏的场景加载和数据同步，维护相关状态数据，输出牌局事件。\n  牌局事件，以game-flow和game-move为命名空间。\n  - 牌局状态事件，体现牌局显示的开始和结束。\n    :game-flow/game-joined-and-scene-ready\n    :game-flow/game-joined-but-no-start\n    :game-flow/game-expired\n    :game-flow/game-show-finish\n  - 牌局开局前的事件\n    :game-flow/game-ready\n  - 牌局过程事件，体现牌局显示的过程内容。\n    :game-flow/new-game-state。有状态的内核数据。需要本地计算。\n    :game-flow/new-game-data。无状态的简单数据。")))).resetMeta((global::clojure.lang.IPersistentMap)global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern(null, "doc"), "结合牌局数据、牌局显示状态、场景状态，综合处理游戏的场景加载和数据同步，维护相关状态数据，输出牌局事件。\n  牌局事件，以game-flow和game-move为命名空间。\n  - 牌局状态事件，体现牌局显示的开始和结束。\n    :game-flow/game-joined-and-scene-ready\n    :game-flow/game-joined-but-no-start\n    :game-flow/game-expired\n    :game-flow/game-show-finish\n  - 牌局开局前的事件\n    :game-flow/game-ready\n  - 牌局过程事件，体现牌局显示的过程内容。\n    :game-flow/new-game-state。有状态的内核数据。需要本地计算。\n    :game-flow/new-game-data。无状态的简单数据。"));
            ((global::clojure.lang.IFn)new global::FunMapRequire()).invoke();
            // Symbol equality compares only namespace and name, so this test fails only when the
            // name is clojure.core. For the game-flow name, the registration below always runs.
            if (!((global::clojure.lang.Symbol)((global::clojure.lang.IObj)global::clojure.lang.Symbol.intern(null, "nornerio.integrated-client.design.game.game-flow")).withMeta((global::clojure.lang.IPersistentMap)global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern(null, "doc"), "结合牌局数据、牌局显示状态、场景状态，综合处理游戏的场景加载和数据同步，维护相关状态数据，输出牌局事件。\n  牌局事件，以game-flow和game-move为命名空间。\n  - 牌局状态事件，体现牌局显示的开始和结束。\n    :game-flow/game-joined-and-scene-ready\n    :game-flow/game-joined-but-no-start\n    :game-flow/game-expired\n    :game-flow/game-show-finish\n  - 牌局开局前的事件\n    :game-flow/game-ready\n  - 牌局过程事件，体现牌局显示的过程内容。\n    :game-flow/new-game-state。有状态的内核数据。需要本地计算。\n    :game-flow/new-game-data。无状态的简单数据。"))).Equals(global::clojure.lang.Symbol.intern(null, "clojure.core")))
            {
                // runInTransaction supplies the transaction that commute inside
                // GameFlowNamespaceDefiner requires. The change to *loaded-libs* commits when that
                // function returns.
                global::clojure.lang.LockingTransaction.runInTransaction(new global::GameFlowNamespaceDefiner());
            }
        }
    }
}
namespace nornerio.integrated_client.design.game
{
    public static class game_flow_expr_0
    {
        public static void eval()
        {
            // setMeta replaces the var's metadata with :declared true and a :file entry. No root
            // is bound, so the var stays unbound until a later bindRoot.
            global::clojure.lang.RT.var("nornerio.integrated-client.design.game.game-flow", "game-flow-control").setMeta((global::clojure.lang.IPersistentMap)global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern(null, "declared"), global::Magic.Constants.True, global::clojure.lang.Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_flow.clj"));
        }
    }
}
namespace nornerio.integrated_client.design.game
{
    public static class game_flow_expr_1
    {
        public static void eval()
        {
            // The same declaration for game-flow-content, the var that GameFlowControl's static
            // constructor looks up by name.
            global::clojure.lang.RT.var("nornerio.integrated-client.design.game.game-flow", "game-flow-content").setMeta((global::clojure.lang.IPersistentMap)global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern(null, "declared"), global::Magic.Constants.True, global::clojure.lang.Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_flow.clj"));
        }
    }
}
namespace nornerio.integrated_client.design.game
{
    public static class game_flow_expr_2
    {
        public static void eval()
        {
            // The same declaration for sync-game-full.
            global::clojure.lang.RT.var("nornerio.integrated-client.design.game.game-flow", "sync-game-full").setMeta((global::clojure.lang.IPersistentMap)global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern(null, "declared"), global::Magic.Constants.True, global::clojure.lang.Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_flow.clj"));
        }
    }
}

/// <summary>
/// A two-argument handler for game-updated events. It turns the event into a map, reads :game-id
/// from it, and calls game-flow-control with (ctx, game-id, event).
/// </summary>
public class GameUpdatedHandler : global::clojure.lang.AFunction
{
    internal static global::clojure.lang.Keyword GameIdKey;
    /// <summary>
    /// This field holds the var itself, not its value, so each call sees whatever the var holds at
    /// that moment.
    /// </summary>
    internal static global::clojure.lang.Var GameFlowControlVar;
    internal static global::clojure.lang.Var SeqVar;
    internal static global::clojure.lang.Var SeqQueryVar;
    static GameUpdatedHandler()
    {
        GameIdKey = global::clojure.lang.Keyword.intern(null, "game-id");
        GameFlowControlVar = global::clojure.lang.RT.var("nornerio.integrated-client.design.game.game-flow", "game-flow-control");
        SeqVar = global::clojure.lang.RT.var("clojure.core", "seq");
        SeqQueryVar = global::clojure.lang.RT.var("clojure.core", "seq?");
    }

    public GameUpdatedHandler()
    {
    }

    public override object invoke(object ctx, object eventArg)
    {
        object map0 = eventArg;
        // Mirrors map destructuring. A seq argument, such as a keyword-argument list, becomes a
        // hash map; any other value, including nil or an existing map, is used as it is. For
        // example, the seq (:game-id 7 :x 1) becomes {:game-id 7, :x 1}.
        object isSeq = ((global::clojure.lang.IFn)SeqQueryVar.getRawRoot()).invoke(map0);
        // The test follows Clojure truthiness. A bool is used directly, and any other object
        // counts as true unless it is null.
        object map1 = (isSeq is bool ? ((bool)isSeq) : isSeq != null) ? global::clojure.lang.PersistentHashMap.create((global::clojure.lang.ISeq)((global::clojure.lang.IFn)SeqVar.getRawRoot()).invoke((global::clojure.lang.ISeq)map0)) : map0;
        object @event = map1;
        // RT.get returns nil when the key is absent or the map is nil, so game-flow-control can
        // receive a nil game id.
        object gameId = global::clojure.lang.RT.get(map1, GameIdKey);
        // deref, unlike getRawRoot, honours a thread-local binding of game-flow-control. The event
        // passed on is the converted map, not the raw argument.
        return ((global::clojure.lang.IFn)GameFlowControlVar.deref()).invoke(ctx, gameId, @event);
    }

    public override bool HasArity(int n)
    {
        // Exactly two arguments are accepted.
        if (n != 2) return false;
        return true;
    }
}

namespace nornerio.integrated_client.design.game
{
    public static class game_flow_expr_3
    {
        public static void eval()
        {
            // RT.var interns on-game-updated in the game-flow namespace if it is not there yet.
            global::clojure.lang.Var i0 = global::clojure.lang.RT.var("nornerio.integrated-client.design.game.game-flow", "on-game-updated");
            // The root is bound before the metadata is set. A root value is visible to every
            // thread that has no binding of its own.
            i0.bindRoot(new global::GameUpdatedHandler());
            // setMeta replaces all metadata. The arglists record [ctx {:keys [game-id] :as
            // event}], the shape GameUpdatedHandler unpacks by hand, together with the doc string
            // and source position data.
            i0.setMeta((global::clojure.lang.IPersistentMap)global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern(null, "arglists"), global::clojure.lang.PersistentList.create((global::System.Collections.IList)new object[]{global::clojure.lang.RT.vector(global::clojure.lang.Symbol.intern(null, "ctx"), global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern(null, "keys"), global::clojure.lang.RT.vector(global::clojure.lang.Symbol.intern(null, "game-id")), global::clojure.lang.Keyword.intern(null, "as"), global::clojure.lang.Symbol.intern(null, "event")))}), global::clojure.lang.Keyword.intern(null, "doc"), "通用地处理game-updated事件。\n  注意：异步事件机制下，数据层的更新会更即时，更超前于事件。\n    这意味着，在同时发生多个数据更新时，比如同时收到多条sse消息，在响应首个game-updated事件时，数据已经是完整更新后的状态了。\n    这将导致存在三种时序，存在细微的不同：\n      A-B。A更新db -> A的updated事件(有A数据) --> B更新db -> B的updated事件(有AB数据)\n      AB。 A更新db -> B更新db -> A的updated事件(有AB数据) -> B的updated事件(有AB数据)\n      B-A。B更新db -> B的updated事件(有B数据) --> A更新db -> A的updated事件(有AB数据)", global::clojure.lang.Keyword.intern(null, "source-span"), global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern(null, "start-line"), 22, global::clojure.lang.Keyword.intern(null, "start-column"), 2, global::clojure.lang.Keyword.intern(null, "end-line"), 31, global::clojure.lang.Keyword.intern(null, "end-column"), 41), global::clojure.lang.Keyword.intern(null, "column"), 2, global::clojure.lang.Keyword.intern(null, "line"), 22, global::clojure.lang.Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_flow.clj"));
        }
    }
}

/// <summary>
/// A two-argument handler that chooses between flow control and a data sync. It takes the game id
/// from the context, preferring :design/real-time-game-id and falling back to :design/in-game-id.
/// With an id, it calls game-flow-control as (ctx, id, event); with none, it returns a data-sync
/// request map naming :op-id/in-games.
/// </summary>
public class CheckGameIdHandler : global::clojure.lang.AFunction
{
    internal static global::clojure.lang.Keyword DesignRealTimeGameIdKey;
    internal static global::clojure.lang.Keyword OpInGamesKey;
    internal static global::clojure.lang.Keyword DataSyncKey;
    internal static global::clojure.lang.Keyword OpIdLookupKey;
    internal static global::clojure.lang.Keyword InGameIdKey;
    internal static global::clojure.lang.Var GameFlowControlVar;
    internal static global::clojure.lang.Var SeqVar;
    internal static global::clojure.lang.Var SeqQueryVar;
    static CheckGameIdHandler()
    {
        // Both id keys are qualified with design. In the returned request map, :data-sync and
        // :op-id are unqualified, while the value :op-id/in-games is qualified.
        DesignRealTimeGameIdKey = global::clojure.lang.Keyword.intern("design", "real-time-game-id");
        OpInGamesKey = global::clojure.lang.Keyword.intern("op-id", "in-games");
        DataSyncKey = global::clojure.lang.Keyword.intern(null, "data-sync");
        OpIdLookupKey = global::clojure.lang.Keyword.intern(null, "op-id");
        InGameIdKey = global::clojure.lang.Keyword.intern("design", "in-game-id");
        GameFlowControlVar = global::clojure.lang.RT.var("nornerio.integrated-client.design.game.game-flow", "game-flow-control");
        SeqVar = global::clojure.lang.RT.var("clojure.core", "seq");
        SeqQueryVar = global::clojure.lang.RT.var("clojure.core", "seq?");
    }

    public CheckGameIdHandler()
    {
    }

    public override object invoke(object ctxArg, object @event)
    {
        object map0 = ctxArg;
        object isSeq = ((global::clojure.lang.IFn)SeqQueryVar.getRawRoot()).invoke(map0);
        // The same seq-to-map conversion as in GameUpdatedHandler, applied to the context instead
        // of the event.
        object map1 = (isSeq is bool ? ((bool)isSeq) : isSeq != null) ? global::clojure.lang.PersistentHashMap.create((global::clojure.lang.ISeq)((global::clojure.lang.IFn)SeqVar.getRawRoot()).invoke((global::clojure.lang.ISeq)map0)) : map0;
        object ctx = map1;
        object id0 = global::clojure.lang.RT.get(map1, DesignRealTimeGameIdKey);
        object inGameId = global::clojure.lang.RT.get(map1, InGameIdKey);
        // The fallback follows truthiness, so a nil or false real-time id yields the in-game id.
        // For example, {:design/real-time-game-id nil, :design/in-game-id 42} gives 42, and
        // {:design/real-time-game-id 9, :design/in-game-id 42} gives 9.
        object id1 = (id0 is bool ? ((bool)id0) : id0 != null) ? id0 : inGameId;
        // When both ids are nil or false, game-flow-control is not called, and the result is
        // {:data-sync [{:op-id :op-id/in-games}]}. Otherwise the converted ctx, the chosen id and
        // the untouched event are passed on.
        return !(id1 is bool ? ((bool)id1) : id1 != null) ? (global::clojure.lang.IPersistentMap)global::clojure.lang.RT.mapUniqueKeys(DataSyncKey, global::clojure.lang.RT.vector(global::clojure.lang.RT.mapUniqueKeys(OpIdLookupKey, OpInGamesKey))) : ((global::clojure.lang.IFn)GameFlowControlVar.deref()).invoke(ctx, id1, @event);
    }

    public override bool HasArity(int n)
    {
        // Exactly two arguments are accepted.
        if (n != 2) return false;
        return true;
    }
}

namespace nornerio.integrated_client.design.game
{
    public static class game_flow_expr_4
    {
        public static void eval()
        {
            global::clojure.lang.Var i1 = global::clojure.lang.RT.var("nornerio.integrated-client.design.game.game-flow", "on-check-game-id");
            // The root binding replaces any earlier root of on-check-game-id for every thread
            // without its own binding.
            i1.bindRoot(new global::CheckGameIdHandler());
            // setMeta replaces all metadata. The arglists record [{:design/keys [real-time-game-id
            // in-game-id] :as ctx} event], matching the two lookups in CheckGameIdHandler,
            // together with the doc string and source position data.
            i1.setMeta((global::clojure.lang.IPersistentMap)global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern(null, "arglists"), global::clojure.lang.PersistentList.create((global::System.Collections.IList)new object[]{global::clojure.lang.RT.vector(global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern("design", "keys"), global::clojure.lang.RT.vector(global::clojure.lang.Symbol.intern(null, "real-time-game-id"), global::clojure.lang.Symbol.intern(null, "in-game-id")), global::clojure.lang.Keyword.intern(null, "as"), global::clojure.lang.Symbol.intern(null, "ctx")), global::clojure.lang.Symbol.intern(null, "event"))}), global::clojure.lang.Keyword.intern(null, "doc"), "检查game-id，若处于游戏中，则进行标准流程控制，否则同步一次游戏状态（确认一下游戏状态，避免sse失效）。", global::clojure.lang.Keyword.intern(null, "source-span"), global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern(null, "start-line"), 33, global::clojure.lang.Keyword.intern(null, "start-column"), 2, global::clojure.lang.Keyword.intern(null, "end-line"), 38, global::clojure.lang.Keyword.intern(null, "end-column"), 46), global::clojure.lang.Keyword.intern(null, "column"), 2, global::clojure.lang.Keyword.intern(null, "line"), 33, global::clojure.lang.Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_flow.clj"));
        }
    }
}

public partial class GameFlowControl : global::clojure.lang.AFunction
{
    /// <summary>
    /// The keyword fields are set once by the static constructor. Keyword.intern returns one shared
    /// instance per namespace and name, so each field is the same object as any keyword literal
    /// with that spelling.
    /// </summary>
    internal static global::clojure.lang.Keyword GameIdKey;
    internal static global::clojure.lang.Keyword HyperlinkTypeKey;
    internal static global::clojure.lang.Keyword GameJoinedButNoStartKey;
    internal static global::clojure.lang.Keyword RealTimeGameIdKey;
    internal static global::clojure.lang.Keyword EventIdKey;
    internal static global::clojure.lang.Keyword ReadyKey;
    internal static global::clojure.lang.Keyword InvalidReadyKey;
    internal static global::clojure.lang.Keyword SseOpenKey;
    internal static global::clojure.lang.Keyword GameStartedKey;
    internal static global::clojure.lang.Keyword OpReadyKey;
    internal static global::clojure.lang.Keyword ElseKey;
    internal static global::clojure.lang.Keyword GameMoneyChangeKey;
    internal static global::clojure.lang.Keyword InGamesKey;
    internal static global::clojure.lang.Keyword NewGamesKey;
    internal static global::clojure.lang.Keyword EventsKey;
    internal static global::clojure.lang.Keyword GameExpiredKey;
    internal static global::clojure.lang.Keyword ServerNameKey;
    internal static global::clojure.lang.Keyword MoveKey;
    internal static global::clojure.lang.Keyword PosKey;
    internal static global::clojure.lang.Keyword StateKey;
    internal static global::clojure.lang.Keyword UpdateTypeKey;
    internal static global::clojure.lang.Keyword OpKey;
    internal static global::clojure.lang.Keyword ServerUrlKey;
    internal static global::clojure.lang.Keyword FromGameFlowKey;
    internal static global::clojure.lang.Keyword HyperlinkEventsKey;
    internal static global::clojure.lang.Keyword GameStartInfoKey;
    internal static global::clojure.lang.Keyword DissolvedKey;
    internal static global::clojure.lang.Keyword SyncingGameSnKey;
    internal static global::clojure.lang.Keyword ShowedGameKey;
    internal static global::clojure.lang.Keyword GameMoneyChangesKey;
    internal static global::clojure.lang.Keyword GameByIdKey;
    internal static global::clojure.lang.Keyword GameTypeKey;
    internal static global::clojure.lang.Keyword GameTypeTagKey;
    internal static global::clojure.lang.Keyword ViewIndexKey;
    internal static global::clojure.lang.Keyword ReasonKey;
    internal static global::clojure.lang.Keyword CheckGameIdKey;
    internal static global::clojure.lang.Keyword NewGameStateKey;
    internal static global::clojure.lang.Keyword DbAssocKey;
    internal static global::clojure.lang.Keyword QueueSuccKey;
    internal static global::clojure.lang.Keyword CountdownKey;
    internal static global::clojure.lang.Keyword FieldNameKey;
    internal static global::clojure.lang.Keyword HyperlinkTextKey;
    internal static global::clojure.lang.Keyword InvalidGameOpsKey;
    internal static global::clojure.lang.Keyword GameLatestKey;
    internal static global::clojure.lang.Keyword DataSyncKeyword;
    internal static global::clojure.lang.Keyword GameJoinedAndSceneReadyKey;
    internal static global::clojure.lang.Keyword GameOperationKey;
    internal static global::clojure.lang.Keyword SseCloseKey;
    internal static global::clojure.lang.Keyword GameUpdatedEventKey;
    internal static global::clojure.lang.Keyword ManagedKey;
    internal static global::clojure.lang.Keyword HyperlinkKey;
    internal static global::clojure.lang.Keyword SnKey;
    internal static global::clojure.lang.Keyword GameReadyKey;
    internal static global::clojure.lang.Keyword NewGameDataKey;
    internal static global::clojure.lang.Keyword ShowingGameUserPosKey;
    internal static global::clojure.lang.Keyword GameNotExistKey;
    internal static global::clojure.lang.Keyword DbTxKey;
    internal static global::clojure.lang.Keyword FieldIdKey;
    internal static global::clojure.lang.Keyword OnMatchKey;
    internal static global::clojure.lang.Keyword GameStartKey;
    internal static global::clojure.lang.Keyword InvalidGameLatestKey;
    internal static global::clojure.lang.Keyword GameFieldMapKey;
    internal static global::clojure.lang.Keyword InvalidQueueKey;
    internal static global::clojure.lang.Keyword HyperlinkGameKey;
    internal static global::clojure.lang.Keyword HyperlinkTextValueKey;
    internal static global::clojure.lang.Keyword OpIdKey;
    internal static global::clojure.lang.Keyword NewGameSceneReadyKey;
    internal static global::clojure.lang.Keyword MessageKey;
    internal static global::clojure.lang.Keyword ReadyQueryKey;
    internal static global::clojure.lang.Keyword RealTimeGameIdNsKey;
    internal static global::clojure.lang.Keyword NewGameQueryKey;
    internal static global::clojure.lang.Keyword GameNoStartKey;
    internal static global::clojure.lang.Keyword OnStartKey;
    internal static global::clojure.lang.Var GameFlowContentVar;
    internal static global::clojure.lang.Var ContainsVar;
    internal static global::clojure.lang.Var NotVar;
    internal static global::clojure.lang.Var AssocVar;
    internal static global::clojure.lang.Var SeqVar;
    internal static global::clojure.lang.Var EqualsVar;
    internal static global::clojure.lang.Var SeqQueryVar;
    internal static global::clojure.lang.Var NotEqualsVar;
    /// <summary>
    /// Runs once, before first use of the class. It interns every keyword and resolves every var
    /// the class refers to.
    /// </summary>
    static GameFlowControl()
    {
        // Keyword.intern(null, name) gives the unqualified form, so :game-id here is a different
        // key from any qualified game-id.
        GameIdKey = global::clojure.lang.Keyword.intern(null, "game-id");
        HyperlinkTypeKey = global::clojure.lang.Keyword.intern("hyperlink", "type");
        // The game-flow keys interned in this constructor match event names listed in the
        // namespace doc: game-joined-but-no-start, game-expired, game-joined-and-scene-ready,
        // game-ready, new-game-state and new-game-data.
        GameJoinedButNoStartKey = global::clojure.lang.Keyword.intern("game-flow", "game-joined-but-no-start");
        RealTimeGameIdKey = global::clojure.lang.Keyword.intern("design", "real-time-game-id");
        EventIdKey = global::clojure.lang.Keyword.intern(null, "event-id");
        ReadyKey = global::clojure.lang.Keyword.intern(null, "ready");
        InvalidReadyKey = global::clojure.lang.Keyword.intern(null, "invalid-ready");
        SseOpenKey = global::clojure.lang.Keyword.intern(null, "sse-open");
        GameStartedKey = global::clojure.lang.Keyword.intern(null, "game-started?");
        OpReadyKey = global::clojure.lang.Keyword.intern("op-id", "ready");
        ElseKey = global::clojure.lang.Keyword.intern(null, "else");
        GameMoneyChangeKey = global::clojure.lang.Keyword.intern(null, "game-money-change");
        InGamesKey = global::clojure.lang.Keyword.intern("op-id", "in-games");
        NewGamesKey = global::clojure.lang.Keyword.intern("design", "new-games");
        EventsKey = global::clojure.lang.Keyword.intern(null, "events");
        GameExpiredKey = global::clojure.lang.Keyword.intern("game-flow", "game-expired");
        ServerNameKey = global::clojure.lang.Keyword.intern("server", "name");
        MoveKey = global::clojure.lang.Keyword.intern(null, "move");
        PosKey = global::clojure.lang.Keyword.intern(null, "pos");
        StateKey = global::clojure.lang.Keyword.intern(null, "state");
        UpdateTypeKey = global::clojure.lang.Keyword.intern(null, "update-type");
        OpKey = global::clojure.lang.Keyword.intern(null, "op");
        ServerUrlKey = global::clojure.lang.Keyword.intern(null, "server-url");
        FromGameFlowKey = global::clojure.lang.Keyword.intern(null, "from-game-flow");
        HyperlinkEventsKey = global::clojure.lang.Keyword.intern("hyperlink.type", "events");
        GameStartInfoKey = global::clojure.lang.Keyword.intern("card-game", "f-game-start-info");
        DissolvedKey = global::clojure.lang.Keyword.intern(null, "dissolved?");
        // This key and several others below (showed-game, check-game-id, real-time-game-id) are
        // qualified with the full game-flow namespace name, unlike the short design and op-id
        // prefixes. So ::real-time-game-id and :design/real-time-game-id are distinct keys.
        SyncingGameSnKey = global::clojure.lang.Keyword.intern("nornerio.integrated-client.design.game.game-flow", "syncing-game-sn");
        ShowedGameKey = global::clojure.lang.Keyword.intern("nornerio.integrated-client.design.game.game-flow", "showed-game");
        GameMoneyChangesKey = global::clojure.lang.Keyword.intern("op-id", "game-money-changes");
        GameByIdKey = global::clojure.lang.Keyword.intern("card-game", "f-game-by-id");
        GameTypeKey = global::clojure.lang.Keyword.intern(null, "game-type");
        GameTypeTagKey = global::clojure.lang.Keyword.intern("game", "type");
        ViewIndexKey = global::clojure.lang.Keyword.intern(null, "view-idx");
        ReasonKey = global::clojure.lang.Keyword.intern(null, "reason");
        CheckGameIdKey = global::clojure.lang.Keyword.intern("nornerio.integrated-client.design.game.game-flow", "check-game-id");
        NewGameStateKey = global::clojure.lang.Keyword.intern("game-flow", "new-game-state");
        DbAssocKey = global::clojure.lang.Keyword.intern("db", "assoc");
        QueueSuccKey = global::clojure.lang.Keyword.intern(null, "queue-succ");
        CountdownKey = global::clojure.lang.Keyword.intern(null, "countdown");
        FieldNameKey = global::clojure.lang.Keyword.intern("field", "name");
        HyperlinkTextKey = global::clojure.lang.Keyword.intern("hyperlink.type", "text");
        InvalidGameOpsKey = global::clojure.lang.Keyword.intern(null, "invalid-game-ops");
        GameLatestKey = global::clojure.lang.Keyword.intern("op-id", "game-latest");
        DataSyncKeyword = global::clojure.lang.Keyword.intern(null, "data-sync");
        GameJoinedAndSceneReadyKey = global::clojure.lang.Keyword.intern("game-flow", "game-joined-and-scene-ready");
        GameOperationKey = global::clojure.lang.Keyword.intern(null, "game-operation");
        SseCloseKey = global::clojure.lang.Keyword.intern(null, "sse-close");
        GameUpdatedEventKey = global::clojure.lang.Keyword.intern("event-id", "game-updated");
        ManagedKey = global::clojure.lang.Keyword.intern(null, "managed");
        HyperlinkKey = global::clojure.lang.Keyword.intern(null, "hyperlink");
        SnKey = global::clojure.lang.Keyword.intern(null, "sn");
        GameReadyKey = global::clojure.lang.Keyword.intern("game-flow", "game-ready");
        NewGameDataKey = global::clojure.lang.Keyword.intern("game-flow", "new-game-data");
        ShowingGameUserPosKey = global::clojure.lang.Keyword.intern("design", "showing-game-user-pos");
        GameNotExistKey = global::clojure.lang.Keyword.intern(null, "game-not-exist");
        DbTxKey = global::clojure.lang.Keyword.intern(null, "db-tx");
        FieldIdKey = global::clojure.lang.Keyword.intern(null, "field-id");
        OnMatchKey = global::clojure.lang.Keyword.intern(null, "on-match");
        GameStartKey = global::clojure.lang.Keyword.intern(null, "game-start");
        InvalidGameLatestKey = global::clojure.lang.Keyword.intern(null, "invalid-game-latest");
        GameFieldMapKey = global::clojure.lang.Keyword.intern("design", "game-field-map");
        InvalidQueueKey = global::clojure.lang.Keyword.intern("invalid-op", "invalid-queue");
        HyperlinkGameKey = global::clojure.lang.Keyword.intern("hyperlink.type", "game");
        HyperlinkTextValueKey = global::clojure.lang.Keyword.intern("hyperlink", "text");
        OpIdKey = global::clojure.lang.Keyword.intern(null, "op-id");
        NewGameSceneReadyKey = global::clojure.lang.Keyword.intern("design", "new-game-scene-ready");
        MessageKey = global::clojure.lang.Keyword.intern(null, "message");
        ReadyQueryKey = global::clojure.lang.Keyword.intern(null, "ready?");
        RealTimeGameIdNsKey = global::clojure.lang.Keyword.intern("nornerio.integrated-client.design.game.game-flow", "real-time-game-id");
        NewGameQueryKey = global::clojure.lang.Keyword.intern(null, "new-game?");
        GameNoStartKey = global::clojure.lang.Keyword.intern(null, "game-no-start");
        OnStartKey = global::clojure.lang.Keyword.intern(null, "on-start");
        // Looks up by name the var declared in game_flow_expr_1. If this runs before that step,
        // RT.var interns the var, and the later setMeta acts on the same Var object.
        GameFlowContentVar = global::clojure.lang.RT.var("nornerio.integrated-client.design.game.game-flow", "game-flow-content");
        // These core functions are held as vars, so their current roots are read whenever they are
        // used.
        ContainsVar = global::clojure.lang.RT.var("clojure.core", "contains?");
        NotVar = global::clojure.lang.RT.var("clojure.core", "not");
        AssocVar = global::clojure.lang.RT.var("clojure.core", "assoc");
        SeqVar = global::clojure.lang.RT.var("clojure.core", "seq");
        EqualsVar = global::clojure.lang.RT.var("clojure.core", "=");
        SeqQueryVar = global::clojure.lang.RT.var("clojure.core", "seq?");
        NotEqualsVar = global::clojure.lang.RT.var("clojure.core", "not=");
    }

    /// <summary>
    /// The class has no instance state; every field is static.
    /// </summary>
    public GameFlowControl()
    {
    }

    /// <summary>
    /// Exactly three arguments are accepted, the (ctx, id, event) form both handlers use when they
    /// call game-flow-control.
    /// </summary>
    public override bool HasArity(int n)
    {
        if (n != 3) return false;
        return true;
    }
}
