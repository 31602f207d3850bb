/*
 * Loads the Clojure namespace nornerio.integrated-client.design on the CLR and defines two of its
 * functions. Initialize runs the namespace setup first: it switches to the namespace, refers
 * clojure.core, requires nornerio.loop-frame and the design namespaces, and records the namespace
 * in *loaded-libs* inside an STM transaction. It then evaluates three numbered design expressions
 * in a fixed order. UiNodeMapper takes one argument and DynamicUiSubscriber takes none, and both
 * hand their call to invokeTyped. Each class resolves its keywords and vars once, in a static
 * constructor, and keeps them in static fields.
 */
using System;
using clojure.lang;

public static class ClojureBootstrap
{
    public static void Initialize()
    {
        // This runs before the numbered design expressions, so the namespace switch and the
        // requires happen before any of them is evaluated.
        global::nornerio.integrated_client_expr_21.Evaluate();
        global::nornerio.integrated_client.design_expr_18.eval();
        global::nornerio.integrated_client.design_expr_19.eval();
        global::nornerio.integrated_client.design_expr_20.eval();
    }
}
public class RequireCoreLibs : AFunction
{
    /// <summary>
    /// The vars are resolved once, but invoke reads each root when it is called, so a root that
    /// changes later is still picked up.
    /// </summary>
    internal static Var ReferVar;
    internal static Var RequireVar;

    static RequireCoreLibs()
    {
        ReferVar = RT.var("clojure.core", "refer");
        RequireVar = RT.var("clojure.core", "require");
    }

    public RequireCoreLibs()
        : base()
    {
    }

    /// <summary>
    /// The ns form's requires: clojure.core referred, nornerio.loop-frame as lf, and every design
    /// namespace whose system map system-maps gathers.
    /// </summary>
    public override object invoke()
    {
        // The empty frame is paired with the pop in finally, which keeps this thread's binding
        // stack balanced even if a require throws partway through the list.
        Var.pushThreadBindings(PersistentArrayMap.EMPTY);
        try
        {
            ((IFn)ReferVar.getRawRoot()).invoke(Symbol.intern(null, "clojure.core"));
            // applyTo spreads the sequence as separate arguments to require. The vector loads
            // nornerio.loop-frame under the alias lf, and each bare symbol loads that namespace
            // with no alias.
            return ((IFn)RequireVar.getRawRoot()).applyTo(RT.seq(new object[] {
                RT.vector(Symbol.intern(null, "nornerio.loop-frame"), Keyword.intern(null, "as"), Symbol.intern(null, "lf")),
                Symbol.intern(null, "nornerio.integrated-client.design.sync-context"),
                Symbol.intern(null, "nornerio.integrated-client.design.game-protocol"),
                Symbol.intern(null, "nornerio.integrated-client.design.game-context"),
                Symbol.intern(null, "nornerio.integrated-client.design.sync-basic-data-after-auth"),
                Symbol.intern(null, "nornerio.integrated-client.design.sync-event-after-auth"),
                Symbol.intern(null, "nornerio.integrated-client.design.field-queue"),
                Symbol.intern(null, "nornerio.integrated-client.design.game.sync-after-login"),
                Symbol.intern(null, "nornerio.integrated-client.design.game.sync-after-queue"),
                Symbol.intern(null, "nornerio.integrated-client.design.game.sync-backup-after-queue"),
                Symbol.intern(null, "nornerio.integrated-client.design.game.queue-length"),
                Symbol.intern(null, "nornerio.integrated-client.design.game.game-flow"),
                Symbol.intern(null, "nornerio.integrated-client.design.game.game-perform"),
                Symbol.intern(null, "nornerio.integrated-client.design.game.game-show"),
                Symbol.intern(null, "nornerio.integrated-client.design.game.game-audio"),
                Symbol.intern(null, "nornerio.integrated-client.design.game.game-replay"),
                Symbol.intern(null, "nornerio.integrated-client.design.game.card"),
                Symbol.intern(null, "nornerio.integrated-client.design.game.card-interaction"),
                Symbol.intern(null, "nornerio.integrated-client.design.game.card.pre-out") }));
        }
        finally
        {
            Var.popThreadBindings();
        }
    }

    /// <summary>
    /// Only a zero-argument call is accepted, which matches the single invoke override.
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
public class RegisterLoadedLib : AFunction
{
    internal static Var DerefVar;
    /// <summary>
    /// commute only works inside a running transaction, so RegisterLoadedLib is meant to be called
    /// through LockingTransaction.runInTransaction and not directly.
    /// </summary>
    internal static Var CommuteVar;
    internal static Var ConjVar;

    static RegisterLoadedLib()
    {
        DerefVar = RT.var("clojure.core", "deref");
        CommuteVar = RT.var("clojure.core", "commute");
        ConjVar = RT.var("clojure.core", "conj");
    }

    public RegisterLoadedLib()
        : base()
    {
    }

    public override object invoke()
    {
        // Conj adds the namespace symbol to the set held in *loaded-libs*, so a later require of
        // nornerio.integrated-client.design finds it already loaded.
        return ((IFn)CommuteVar.getRawRoot()).invoke(((IFn)DerefVar.getRawRoot()).invoke(RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), Symbol.intern(null, "nornerio.integrated-client.design"));
    }

    /// <summary>
    /// Zero arguments only: runInTransaction calls the function with no arguments.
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
    public static class integrated_client_expr_21
    {
        public static void Evaluate()
        {
            ((IFn)RT.var("clojure.core", "in-ns").getRawRoot()).invoke(Symbol.intern(null, "nornerio.integrated-client.design"));
            ((IFn)new RequireCoreLibs()).invoke();
            // The two constant symbols are different, so this test is always true and the
            // registration always runs.
            if (!Symbol.intern(null, "nornerio.integrated-client.design").Equals((Symbol.intern(null, "clojure.core"))))
            {
                // runInTransaction calls RegisterLoadedLib.invoke inside a transaction, so the
                // commute on *loaded-libs* has the transaction it requires.
                LockingTransaction.runInTransaction((IFn)new RegisterLoadedLib());
            }
        }
    }
}
public partial class UiNodeMapper : AFunction
{
    internal static Keyword ChildrenKey;
    internal static Keyword EntityTypeKey;
    /// <summary>
    /// UiNodeKey is the namespaced keyword :ui/node, which is a different key from the plain :ui
    /// held in UiKey.
    /// </summary>
    internal static Keyword UiNodeKey;
    internal static Keyword UiKey;
    internal static Keyword AnchorKey;
    internal static Var MapVar;

    static UiNodeMapper()
    {
        ChildrenKey = Keyword.intern(null, "children");
        EntityTypeKey = Keyword.intern(null, "entity-type");
        UiNodeKey = Keyword.intern("ui", "node");
        UiKey = Keyword.intern(null, "ui");
        AnchorKey = Keyword.intern(null, "anchor");
        // map is read through its var, so the current root of clojure.core/map is used each time.
        MapVar = RT.var("clojure.core", "map");
    }

    public UiNodeMapper()
        : base()
    {
    }

    public override object invoke(object node)
    {
        // The untyped entry point passes the single node straight through, and invokeTyped
        // computes the result.
        return this.invokeTyped(node);
    }

    /// <summary>
    /// Only the one-argument form is supported.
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

public partial class DynamicUiSubscriber : AFunction
{
    internal static Keyword ChildrenKey;
    internal static Keyword DynamicUiListKey;
    internal static Keyword EntityTypeKey;
    internal static Keyword UiNodeKey;
    internal static Keyword AnchorKey;
    internal static Var DynamicUiRootVar;
    internal static Var DerefVar;
    internal static Var SubscribeVar;


    static DynamicUiSubscriber()
    {
        ChildrenKey = Keyword.intern(null, "children");
        DynamicUiListKey = Keyword.intern(null, "dynamic-ui-list");
        EntityTypeKey = Keyword.intern(null, "entity-type");
        UiNodeKey = Keyword.intern("ui", "node");
        AnchorKey = Keyword.intern(null, "anchor");
        // The root state is looked up by its fully qualified name, so it must be defined in
        // nornerio.integrated-client.design before this function is invoked.
        DynamicUiRootVar = RT.var("nornerio.integrated-client.design", "dynamic-ui-root");
        DerefVar = RT.var("clojure.core", "deref");
        // RT.var interns the var even if nornerio.loop-frame is not loaded yet, so this
        // constructor can succeed early. The var only has a callable root once that namespace has
        // been required.
        SubscribeVar = RT.var("nornerio.loop-frame", "subscribe!");
    }

    public DynamicUiSubscriber()
        : base()
    {
    }

    public override object invoke()
    {
        // The zero-argument entry point does no work itself and returns whatever invokeTyped
        // produces.
        return this.invokeTyped();
    }

    public override bool HasArity(int arity)
    {
        if (arity != 0)
        {
            return false;
        }
        return true;
    }

}
