/*
 * Runs first in CardGameInitializer, so the later steps act on a namespace that is current,
 * documented and registered as loaded. in-ns binds the current namespace, so the refer and require
 * done by FunMapLoader take effect in nornerio.card-game.
 */
namespace nornerio
{
    /// <summary>
    /// Declares the nornerio.card-game namespace, attaches its doc, loads fun-map and records the
    /// namespace as loaded.
    /// </summary>
    public static class integrated_client_expr_3
    {
        /// <summary>
        /// LoadedLibsRegistrar reuses this text as the :doc metadata of the symbol it adds to the
        /// loaded libs.
        /// </summary>
        internal const string NamespaceDoc = "前端牌局数据维护。\n  1. 核心职责：负责牌局各同步数据的事实性存储，同时输出相关的数据更新事件。\n    数据更新事件：\n    - :event-id为:event-id/game-updated\n    - :update-type代表数据更新类型\n      - SSE数据，与event/type为数据一致\n        :queue-succ\n        :game-start\n        :game-no-start\n        :game-operation\n        :game-money-change\n        :countdown\n        :managed\n        :ready\n      - http数据，与op-id一致\n        :op-id/in-games\n        :op-id/advance-game\n        :op-id/game-latest\n        :op-id/game-ops\n        :op-id/game-money-changes\n        （:op-id/ready 无新数据结构，数据更新合并到:ready中）\n      - http异常数据，与op-id相关且同名，但以invalid-op为命名空间\n        :invalid-op/ready 数据：reason(invalid-ready-op/game-not-exist) dissolved? game-started? game-end? sub-game-end?）\n        :invalid-op/game-ops 数据：reason(game-not-exist)\n        :invalid-op/game-latest 数据：reason(game-not-exist)\n        :invalid-op/invalid-queue 数据：reason(user-in-game-now) + in-game所有数据\n    - :delta :old :new 分别为增量数据、旧数据、新数据。\n  2. 不承担的职责：\n    - 不决定数据同步的发起策略，同步策略由业务层综合决定。\n    - 不定义当前游戏状态，由业务层决定当前（要显示）的游戏。\n    - 不计算game-operation的推进，由业务层根据显示策略自行推进。\n  3. 次要职责：在不破坏核心职责边界的前提下，提供对业务透明的辅助功能。\n    （比如预测出牌。但目前的状态性视图不支持高效地回退，暂不可用。此功能暂不支持。）\n    （比如记录玩家的请求，构成更完整的牌局记录。此功能暂不支持。）";

        public static void eval()
        {
            global::clojure.lang.IPersistentMap docMeta = (global::clojure.lang.IPersistentMap)global::clojure.lang.RT.mapUniqueKeys((global::clojure.lang.Keyword.intern((global::System.String)null,"doc")), NamespaceDoc);
            // The same doc map goes on the symbol given to in-ns and then, through resetMeta, on
            // the namespace object, replacing whatever metadata the namespace had.
            global::clojure.lang.Symbol namespaceName = (global::clojure.lang.Symbol)((global::clojure.lang.IObj)global::clojure.lang.Symbol.intern((global::System.String)null,"nornerio.card-game")).withMeta(docMeta);
            ((global::clojure.lang.IFn)global::clojure.lang.RT.var("clojure.core", "in-ns").getRawRoot()).invoke(namespaceName);
            ((global::clojure.lang.AReference)global::clojure.lang.Namespace.find(namespaceName)).resetMeta(docMeta);
            ((global::clojure.lang.IFn)new global::FunMapLoader()).invoke();
            // clojure.core is kept out of the loaded-libs registration, and any other namespace
            // name is recorded.
            if (!global::clojure.lang.Util.equals(namespaceName, global::clojure.lang.Symbol.intern((global::System.String)null,"clojure.core")))
            {
                // The registrar uses commute, which needs a running transaction, so it is invoked
                // through runInTransaction rather than directly.
                global::clojure.lang.LockingTransaction.runInTransaction((global::clojure.lang.IFn)new global::LoadedLibsRegistrar());
            }
        }
    }
}
