/*
 * Binds the var wrap-ignore-fail-reason-f to a new WrapIgnoreFailReasonMapFactory, with metadata
 * declaring the arguments [f ignored-reason-f]. It also defines SilentReadyFailPredicate, a
 * one-argument test over sync data that is truthy when the game has started or been dissolved.
 */
using System;
using clojure.lang;
using Magic;
using Clojure = clojure.lang;


namespace nornerio.integrated_client.design.game {
    public static class game_flow_expr_21 {

        public static void eval() {
            // The -f name keeps this var apart from wrap-ignore-fail-reason in game_flow_expr_20,
            // whose root is a different factory.
            Clojure.Var definition = Clojure.RT.var("nornerio.integrated-client.design.game.game-flow", "wrap-ignore-fail-reason-f");
            definition.bindRoot(new WrapIgnoreFailReasonMapFactory());
            definition.setMeta((Clojure.IPersistentMap)(Object)(Clojure.APersistentMap)Clojure.RT.mapUniqueKeys(new Object[]{Clojure.Keyword.intern((string)null, "arglists"), Clojure.PersistentList.create((System.Collections.IList)(Object)new Object[]{(Clojure.APersistentVector)Clojure.RT.vector(new Object[]{Clojure.Symbol.intern((string)null, "f"), Clojure.Symbol.intern((string)null, "ignored-reason-f")})}), Clojure.Keyword.intern((string)null, "source-span"), (Clojure.APersistentMap)Clojure.RT.mapUniqueKeys(new Object[]{Clojure.Keyword.intern((string)null, "start-line"), (Object)381, Clojure.Keyword.intern((string)null, "start-column"), (Object)2, Clojure.Keyword.intern((string)null, "end-line"), (Object)389, Clojure.Keyword.intern((string)null, "end-column"), (Object)23}), Clojure.Keyword.intern((string)null, "column"), (Object)2, Clojure.Keyword.intern((string)null, "line"), (Object)381, Clojure.Keyword.intern((string)null, "file"), "/Users/builder/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_flow.clj"}));
        }
    }
}

/// <summary>
/// Value bound to silent-ready-fail?. It fits as a handler predicate for wrap-ignore-fail-reason-f.
/// </summary>
public class SilentReadyFailPredicate : clojure.lang.AFunction {
    /// <summary>
    /// Unqualified keywords, so they match plain :game-started? and :dissolved? keys, not
    /// namespaced ones.
    /// </summary>
    internal static clojure.lang.Keyword GameStartedKey;
    internal static clojure.lang.Keyword DissolvedKey;

    internal static clojure.lang.Var SomeVar;

    static SilentReadyFailPredicate() {
        GameStartedKey = clojure.lang.Keyword.intern((string)null, "game-started?");
        DissolvedKey = clojure.lang.Keyword.intern((string)null, "dissolved?");
        SomeVar = clojure.lang.RT.@var("clojure.core", "some");
    }

    public SilentReadyFailPredicate() {}

    /// <summary>
    /// Returns the first truthy value of :game-started? or :dissolved? in syncData, or nil when
    /// both are falsy or missing. Keywords act as lookup functions here, so syncData should be a
    /// map or nil.
    /// </summary>
    public override Object invoke(Object syncData) {
        // some tries :game-started? first, then :dissolved?, and stops at the first truthy result:
        // {:game-started? false :dissolved? true} gives true, and {} gives nil.
        return ((IFn)(Object)SilentReadyFailPredicate.SomeVar.getRawRoot()).invoke(syncData, (Object)(Clojure.APersistentVector)Clojure.RT.vector(new Object[]{SilentReadyFailPredicate.GameStartedKey, SilentReadyFailPredicate.DissolvedKey}));
    }

    /// <summary>
    /// Arity 1 matches the single :sync-data argument the reason wrapper passes to its handlers.
    /// </summary>
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
