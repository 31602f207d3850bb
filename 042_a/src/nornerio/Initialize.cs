/*
 * Sets up the game-record namespace in a fixed order. It first makes that namespace current with
 * in-ns. It then refers clojure.core and requires the event namespace as e and fnk from
 * zalnotia.fun-map, inside a fresh thread-binding frame. Finally it adds the namespace symbol to
 * *loaded-libs* inside a transaction.
 */
using System;
using clojure.lang;

namespace nornerio
{
    public static class integrated_client_expr_15
    {
        /// <summary>
        /// Bootstrap calls this before the addMethod registrations, which cast the
        /// sync-resp-event-&gt;effects var's root to MultiFn and so need it already bound.
        /// </summary>
        public static void Apply()
        {
            /*
                (in-ns 'nornerio.data-sync.sync-source.game-record)
            */
            ((IFn)RT.var("clojure.core", "in-ns").getRawRoot()).invoke(Symbol.intern("nornerio.data-sync.sync-source.game-record"));
            /* (do (clojure.core/require '(nornerio.data-sync.event :as e) '(zalnotia.fun-map :refer [fnk])) */
            new EventNamespaceLoader().invoke();
            /*
            
            (if
        (clojure.core/not= 'nornerio.data-sync.sync-source.game-record 'clojure.core)
        (clojure.core/dosync (clojure.core/commute clojure.core/*loaded-libs* clojure.core/conj 'nornerio.data-sync.sync-source.game-record))
        nil
        ) */
            object loadedLibsResult = !Util.equals(Symbol.intern("nornerio.data-sync.sync-source.game-record"), Symbol.intern("clojure.core"))?LockingTransaction.runInTransaction(new GameRecordLibRegistration()):null;
            return;
        }
    }
}

/// <summary>
/// Refers clojure.core into the current namespace, then requires both libraries and returns
/// require's result.
/// </summary>
public class EventNamespaceLoader : AFunction
{
    static Var ReferVar;
    static Var RequireVar;
    static EventNamespaceLoader()
    {
        ReferVar = RT.var("clojure.core", "refer");
        RequireVar = RT.var("clojure.core", "require");
    }
    public override Object invoke()
    {
        // The empty frame is popped in the finally block even if require throws, so pushes and
        // pops stay balanced.
        Var.pushThreadBindings(PersistentArrayMap.EMPTY);
        /* (do (clojure.core/require '(nornerio.data-sync.event :as e) '(zalnotia.fun-map :refer [fnk])) */
        try {
        ((IFn)ReferVar.getRawRoot()).invoke(Symbol.intern("clojure.core"));
        /* (clojure.core/require '(nornerio.data-sync.event :as e) '(zalnotia.fun-map :refer [fnk])) */

        return ((IFn)RequireVar.getRawRoot()).invoke(RT.vector(Symbol.intern("nornerio.data-sync.event"), RT.keyword(null, "as"), Symbol.intern("e")), RT.vector(Symbol.intern("zalnotia.fun-map"), RT.keyword(null, "refer"), RT.vector(Symbol.intern("fnk"))));
        }
        finally
        {
            Var.popThreadBindings();
        }
    }
    public override bool HasArity(int arity){switch(arity){ case 0:{return true;}}return false;}
}

/// <summary>
/// Runs as the body of the transaction that Apply starts, because commute throws when called
/// outside a transaction.
/// </summary>
public class GameRecordLibRegistration : AFunction
{
    static Var CommuteVar;
    static Var ConjVar;
    static Var DerefVar;
    static GameRecordLibRegistration()
    {
        CommuteVar = RT.var("clojure.core", "commute");
        ConjVar = RT.var("clojure.core", "conj");
        DerefVar = RT.var("clojure.core", "deref");
    }
    /// <summary>
    /// Derefs the *loaded-libs* var to get its ref, then commutes conj of the namespace symbol onto
    /// the set held by that ref. conj on a set ignores a symbol that is already present.
    /// </summary>
    public override Object invoke()
    {
        /* (clojure.core/dosync (clojure.core/commute clojure.core/*loaded-libs* clojure.core/conj 'nornerio.data-sync.sync-source.game-record)) */
        return ((IFn)CommuteVar.getRawRoot()).invoke(((IFn)DerefVar.getRawRoot()).invoke(RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), Symbol.intern("nornerio.data-sync.sync-source.game-record"));
    }
    public override bool HasArity(int arity){switch(arity){ case 0:{return true;}}return false;}
}
