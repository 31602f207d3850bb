/// <summary>
/// Builds the nornerio.hyperlink.events namespace at runtime and hooks it into the open-hyperlink
/// multimethod. Initialize first switches to that namespace, refers clojure.core, requires
/// nornerio.hyperlink as hl, and records the namespace in *loaded-libs* through a transaction. It
/// then adds OpenHyperlinkMethod under the dispatch value :hyperlink.type/events. The two Evaluate
/// calls must keep this order, because the second reads the open-hyperlink var that the require
/// loads.
/// </summary>
public static class EventsBootstrap
{
    public static void Initialize()
    {
        nornerio.integrated_client_expr_19.Evaluate();
        nornerio.hyperlink.events_expr_0.Evaluate();
    }
}
public class RequireLoader : clojure.lang.AFunction
{
    /// <summary>
    /// These are resolved once in the static constructor, and each invoke reads the current root
    /// values of refer and require.
    /// </summary>
    internal static clojure.lang.Var ReferVar;
    internal static clojure.lang.Var RequireVar;

    static RequireLoader()
    {
        RequireLoader.ReferVar = clojure.lang.RT.var("clojure.core", "refer");
        RequireLoader.RequireVar = clojure.lang.RT.var("clojure.core", "require");
    }
    
    /// <summary>
    /// Only a zero-argument call is supported, matching the single invoke override.
    /// </summary>
    public override bool HasArity(int m)
    {
        bool result;
        if (m != 0)
        {
            result = false;
        }
        else
        {
            result = true;
        }
        return result;
    }
    
    public RequireLoader()
    {
    }
    public override object invoke()
    {
        // The empty binding frame is popped in finally, so thread bindings are restored even when
        // refer or require throws.
        clojure.lang.Var.pushThreadBindings(clojure.lang.PersistentArrayMap.EMPTY);
        try
        {
            ((clojure.lang.IFn)RequireLoader.ReferVar.getRawRoot()).invoke(clojure.lang.Symbol.intern(null, "clojure.core"));
            // Loads nornerio.hyperlink under the alias hl, whose open-hyperlink gets the method.
            return ((clojure.lang.IFn)RequireLoader.RequireVar.getRawRoot()).invoke(clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "nornerio.hyperlink"), clojure.lang.Keyword.intern(null, "as"), clojure.lang.Symbol.intern(null, "hl")));
        }
        finally
        {
            clojure.lang.Var.popThreadBindings();
        }
    }
}
public class LoadedLibsRegistrar : clojure.lang.AFunction
{
    internal static clojure.lang.Var CommuteVar;
    internal static clojure.lang.Var ConjVar;
    internal static clojure.lang.Var DerefVar;

    static LoadedLibsRegistrar()
    {
        LoadedLibsRegistrar.CommuteVar = clojure.lang.RT.var("clojure.core", "commute");
        LoadedLibsRegistrar.ConjVar = clojure.lang.RT.var("clojure.core", "conj");
        LoadedLibsRegistrar.DerefVar = clojure.lang.RT.var("clojure.core", "deref");
    }
    
    public override object invoke()
    {
        // Dereferencing the *loaded-libs* var yields the ref that holds the set of loaded
        // namespace symbols, and commute applies conj to that ref. Clojure allows commute only
        // inside a transaction, which is why the caller uses runInTransaction.
        return ((clojure.lang.IFn)LoadedLibsRegistrar.CommuteVar.getRawRoot()).invoke(((clojure.lang.IFn)LoadedLibsRegistrar.DerefVar.getRawRoot()).invoke(clojure.lang.RT.var("clojure.core", "*loaded-libs*")), LoadedLibsRegistrar.ConjVar.getRawRoot(), clojure.lang.Symbol.intern(null, "nornerio.hyperlink.events"));
    }
    
    public override bool HasArity(int m)
    {
        bool result;
        if (m != 0)
        {
            result = false;
        }
        else
        {
            result = true;
        }
        return result;
    }
    
    public LoadedLibsRegistrar()
    {
    }
}
namespace nornerio
{
    public static class integrated_client_expr_19
    {
        public static void Evaluate()
        {
            ((clojure.lang.IFn)clojure.lang.RT.var("clojure.core", "in-ns").getRawRoot()).invoke(clojure.lang.Symbol.intern(null, "nornerio.hyperlink.events"));
            ((clojure.lang.IFn)new RequireLoader()).invoke();
            object result;
            // The namespace is registered unless it is clojure.core itself. Here
            // nornerio.hyperlink.events and clojure.core differ, so the registration branch runs.
            if (!clojure.lang.Symbol.intern(null, "nornerio.hyperlink.events").Equals(clojure.lang.Symbol.intern(null, "clojure.core")))
            {
                clojure.lang.LockingTransaction.runInTransaction((clojure.lang.IFn)new LoadedLibsRegistrar());
                result = null;
            }
            else
            {
                result = null;
            }
        }
    }
}

public class OpenHyperlinkMethod : clojure.lang.AFunction
{
    /// <summary>
    /// Both keywords are interned once and reused on every call.
    /// </summary>
    internal static clojure.lang.Keyword EventsKeyword;
    internal static clojure.lang.Keyword HyperlinkKeyword;

    static OpenHyperlinkMethod()
    {
        OpenHyperlinkMethod.EventsKeyword = clojure.lang.Keyword.intern(null, "events");
        OpenHyperlinkMethod.HyperlinkKeyword = clojure.lang.Keyword.intern(null, "hyperlink");
    }
    
    public override bool HasArity(int m)
    {
        bool result;
        // Exactly two arguments are accepted: the context and the event.
        if (m != 2)
        {
            result = false;
        }
        else
        {
            result = true;
        }
        return result;
    }
    
    public OpenHyperlinkMethod()
    {
    }
    /// <summary>
    /// The hyperlink's :events become the :events effect, which dispatches each of them.
    /// </summary>
    public override object invoke(object context, object @event)
    {
        // For an event {:hyperlink {:events [a b]}}, the result is {:events [a b]}. If :hyperlink
        // or its :events is absent, the keyword lookup yields nil and the result is {:events nil}.
        return clojure.lang.RT.mapUniqueKeys(OpenHyperlinkMethod.EventsKeyword, OpenHyperlinkMethod.EventsKeyword.invoke(OpenHyperlinkMethod.HyperlinkKeyword.invoke(@event)));
    }
}
namespace nornerio.hyperlink
{
    public static class events_expr_0
    {
        /// <summary>
        /// addMethod keys the method by the namespaced keyword :hyperlink.type/events, and a later
        /// addMethod with the same keyword replaces it. The cast fails if open-hyperlink does not
        /// hold a multimethod, for example when nornerio.hyperlink has not been loaded yet.
        /// </summary>
        public static void Evaluate()
        {
            ((clojure.lang.MultiFn)clojure.lang.RT.var("nornerio.hyperlink", "open-hyperlink").getRawRoot()).addMethod(clojure.lang.Keyword.intern("hyperlink.type", "events"), (clojure.lang.IFn)new OpenHyperlinkMethod());
        }
    }
}
