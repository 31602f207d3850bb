/*
 * Sets up the server-event namespace the way an ns form would. It switches to the namespace, sets
 * its :doc metadata, refers clojure.core, requires clojure.edn as edn, and then records the
 * namespace in *loaded-libs*. Loading clojure.edn here gives the read-string var used by
 * ReceiveDirectEvent its root.
 */
using System;
using clojure.lang;

namespace nornerio
{
    public static class integrated_client_expr_29
    {
        public static void eval()
        {
            // in-ns creates the namespace when it is absent and makes it current, so the
            // Namespace.find call that follows finds it.
            RT.var("clojure.core", "in-ns").invoke(Symbol.intern(null, "nornerio.data-sync.sync-source.server-event"));
            ((AReference)Namespace.find(Symbol.intern(null, "nornerio.data-sync.sync-source.server-event"))).resetMeta(RT.mapUniqueKeys(Keyword.intern(null, "doc"), "直送事件数据处理。来源可能是sse或websocket，部分逻辑（如数据同步）还在c域处理，Clojure域部分桥接。"));
            new LoadNamespaces().invoke();
            if (!Symbol.intern(null, "nornerio.data-sync.sync-source.server-event").Equals(Symbol.intern(null, "clojure.core")))
            {
                // commute may only run inside a transaction, hence runInTransaction. Adding the
                // symbol to *loaded-libs* lets later require calls skip reloading this namespace.
                LockingTransaction.runInTransaction(new MarkLibLoaded());
            }
        }
    }
}

public class LoadNamespaces : AFunction {
    internal static Var ReferVar = RT.var("clojure.core", "refer");
    internal static Var RequireVar = RT.var("clojure.core", "require");
    public LoadNamespaces() {
    }
    public override Object invoke() {
        // The finally block pops this empty frame, which keeps the thread bindings balanced even
        // when refer or require throws.
        Var.pushThreadBindings(PersistentArrayMap.EMPTY);
        try {
            ((IFn)ReferVar.getRawRoot()).invoke(Symbol.intern(null, "clojure.core"));
            return ((IFn)RequireVar.getRawRoot()).invoke(RT.vector(Symbol.intern(null, "clojure.edn"), Keyword.intern(null, "as"), Symbol.intern(null, "edn")));
        } finally {
            Var.popThreadBindings();
        }
    }
    public override bool HasArity(int arity) {
        if (arity != 0)
            return false;
        else {
            return true;
        }
    }
}

public class MarkLibLoaded : AFunction {
    internal static Var DerefVar = RT.var("clojure.core", "deref");
    internal static Var CommuteVar = RT.var("clojure.core", "commute");
    internal static Var ConjVar = RT.var("clojure.core", "conj");
    public MarkLibLoaded() {
    }
    public override Object invoke() {
        return ((IFn)CommuteVar.getRawRoot()).invoke(((IFn)DerefVar.getRawRoot()).invoke(RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), Symbol.intern(null, "nornerio.data-sync.sync-source.server-event").withMeta(RT.mapUniqueKeys(Keyword.intern(null, "doc"), "直送事件数据处理。来源可能是sse或websocket，部分逻辑（如数据同步）还在c域处理，Clojure域部分桥接。")));
    }
    public override bool HasArity(int arity) {
        if (arity != 0)
            return false;
        else {
            return true;
        }
    }
}
