/*
 * Creates the legacy-view namespace and runs its setup before the multimethod steps. Initialize
 * switches into the namespace with a docstring attached and resets the namespace metadata to that
 * docstring. It then runs the ns body, which refers clojure.core and requires the hyperlink
 * namespace as link, and records the namespace in *loaded-libs* inside a transaction. After that,
 * the numbered legacy-view steps run in ascending order.
 */
using System;
using clojure.lang;

/// <summary>
/// Runs every top-level form of the two namespaces in source order. The namespace must exist and
/// nornerio.hyperlink must be required before any multimethod is built or extended, and each
/// defmulti step must run before the addMethod steps that cast its root to MultiFn.
/// </summary>
public static class ClientInitializer
{
    public static void Initialize()
    {
        nornerio.integrated_client.design.field_queue_expr_0.Register();
        nornerio.integrated_client.legacy_view_expr_0.Register();
        nornerio.integrated_client.legacy_view_expr_1.Register();
        nornerio.integrated_client.legacy_view_expr_2.Register();
        nornerio.integrated_client.legacy_view_expr_3.Register();
        nornerio.integrated_client.legacy_view_expr_4.Register();
        nornerio.integrated_client.legacy_view_expr_5.Register();
        nornerio.integrated_client.legacy_view_expr_6.Register();
        nornerio.integrated_client.legacy_view_expr_7.Register();
        nornerio.integrated_client.legacy_view_expr_8.Register();
        nornerio.integrated_client.legacy_view_expr_9.eval();
        nornerio.integrated_client.legacy_view_expr_10.eval();
    }
}

/// <summary>
/// Body of the namespace's ns form: refers clojure.core and requires nornerio.hyperlink under the
/// alias link. Takes no arguments, so HasArity accepts only 0.
/// </summary>
public class LinkNamespaceLoader : AFunction
{
    internal static Var ReferVar;
    internal static Var RequireVar;

    static LinkNamespaceLoader()
    {
        ReferVar = RT.var("clojure.core","refer");
        RequireVar = RT.var("clojure.core","require");
    }
        
    public LinkNamespaceLoader()
    {
    }
    
    public override Object invoke() {
        // Opens an empty thread binding frame around refer and require; the finally block pops it,
        // so the frame is removed even when require throws.
        Var.pushThreadBindings(PersistentArrayMap.EMPTY);
        try
        {
            ((IFn)(ReferVar.getRawRoot())).invoke(Symbol.intern(null, "clojure.core"));
            // The vector is the same as the ns clause [nornerio.hyperlink :as link], so later code
            // can resolve open-hyperlink from that namespace; require's result becomes this
            // function's result.
            return ((IFn)(RequireVar.getRawRoot())).invoke((APersistentVector)RT.vector(Symbol.intern(null, "nornerio.hyperlink"), Keyword.intern(null, "as"), Symbol.intern(null, "link")));
        }
        finally
        {
            Var.popThreadBindings();
        }
    }

    public override bool HasArity(int arity)
    {
        return arity == 0;
    }
}

/// <summary>
/// Adds the legacy-view namespace symbol, with the same docstring metadata, to the *loaded-libs*
/// ref using commute and conj, so later require calls treat the namespace as loaded. commute only
/// works inside a running transaction, which is why the caller wraps this in runInTransaction.
/// </summary>
public class LoadedLibsRegistration : AFunction
{
    internal static Var CommuteVar;
    internal static Var ConjVar;
    internal static Var DerefVar;

    static LoadedLibsRegistration()
    {
        CommuteVar = RT.var("clojure.core","commute");
        ConjVar = RT.var("clojure.core","conj");
        DerefVar = RT.var("clojure.core","deref");
    }
        
    public LoadedLibsRegistration()
    {
    }
    
    public override Object invoke() {
        
        // deref of the *loaded-libs* var yields the ref itself, not its set; conj onto the set
        // leaves it unchanged if the symbol is already there.
        return ((IFn)(CommuteVar.getRawRoot())).invoke(((IFn)(DerefVar.getRawRoot())).invoke(RT.var("clojure.core","*loaded-libs*")), ConjVar.getRawRoot(), (Symbol)((IObj)(Symbol.intern(null, "nornerio.integrated-client.legacy-view"))).withMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "doc"), "历史预设视图。\n  bridge-view针对具体视图提供特定的桥接能力，有特定的数据约定，使用起来比较便捷。\n  legacy-view利用通用UI和反射实现通用的桥接能力，但使用起来比较繁琐。")));
    }

    public override bool HasArity(int arity)
    {
        return arity == 0;
    }
}

namespace nornerio
{
    namespace integrated_client
    {
        namespace design
        {
            /// <summary>
            /// Does the ns form's setup for the legacy-view namespace; Register must run before any
            /// other step that touches that namespace.
            /// </summary>
            public static class field_queue_expr_0 
            {
                private static IPersistentMap NamespaceMeta()
                {
                    return (IPersistentMap)(APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "doc"), "历史预设视图。\n  bridge-view针对具体视图提供特定的桥接能力，有特定的数据约定，使用起来比较便捷。\n  legacy-view利用通用UI和反射实现通用的桥接能力，但使用起来比较繁琐。");
                }

                private static Symbol NamespaceSymbol()
                {
                    // Builds a new symbol with the docstring metadata on each call; symbols
                    // compare by namespace and name only, so every copy used in Register finds the
                    // same namespace.
                    return (Symbol)((IObj)(Symbol.intern(null, "nornerio.integrated-client.legacy-view"))).withMeta(NamespaceMeta());
                }

                public static void Register()
                {
                    ((IFn)(RT.var("clojure.core","in-ns").getRawRoot())).invoke(NamespaceSymbol());
                    
                    ((AReference)Namespace.find(NamespaceSymbol())).resetMeta(NamespaceMeta());
                    
                    ((IFn)new LinkNamespaceLoader()).invoke();
                    // Only clojure.core itself is kept out of *loaded-libs*; the legacy-view
                    // symbol never equals it, so the registration always runs.
                    if(!NamespaceSymbol().Equals(Symbol.intern(null, "clojure.core")))
                    {
                        LockingTransaction.runInTransaction(new LoadedLibsRegistration());
                    }
                }
            }
        }
    }
}
