/*
 * Sets the current namespace to nornerio.data-sync.effect.protocol, refers clojure.core into it
 * and records that namespace in *loaded-libs* inside a transaction. Initialize runs this setup
 * before its two other steps. NetworkKeyExtractor reads the :network value from either a map or a
 * keyword-argument seq.
 */
using System;
using System.Runtime.CompilerServices;
using clojure.lang;

public static class EffectInitializer
{
    public static void Initialize()
    {
        nornerio.data_sync.effect_expr_0.eval();
        nornerio.data_sync.effect.protocol_expr_0.eval();
        nornerio.data_sync.effect.protocol_expr_1.eval();
    }
}

public class CoreReferFunction : AFunction
{
    internal static Var ReferVar = RT.var("clojure.core", "refer");

    public override object invoke()
    {
        // An empty binding frame wraps the refer call, and the finally block pops it even if refer
        // throws.
        Var.pushThreadBindings(PersistentArrayMap.EMPTY);
        try
        {
            ((IFn)ReferVar.getRawRoot()).invoke(Symbol.intern(null, "clojure.core"));
            return null;
        }
        finally
        {
            Var.popThreadBindings();
        }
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

public class LoadedLibsRegistrar : AFunction
{
    internal static Var CommuteVar = RT.var("clojure.core", "commute");
    internal static Var ConjVar = RT.var("clojure.core", "conj");
    internal static Var DerefVar = RT.var("clojure.core", "deref");

    public override object invoke()
    {
        // Deref of the *loaded-libs* var yields its ref. commute conjs the namespace symbol onto
        // the ref's value, and it only works in a transaction, hence runInTransaction in
        // effect_expr_0.
        return ((IFn)CommuteVar.getRawRoot()).invoke(((IFn)DerefVar.getRawRoot()).invoke(RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), Symbol.intern(null, "nornerio.data-sync.effect.protocol"));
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

namespace nornerio.data_sync
{
    public static class effect_expr_0
    {
        public static void eval()
        {
            ((IFn)RT.var("clojure.core", "in-ns").getRawRoot()).invoke(Symbol.intern(null, "nornerio.data-sync.effect.protocol"));
            ((new CoreReferFunction()) as IFn).invoke();
            // These two literal symbols differ, so the registration branch is always taken.
            if (!Symbol.intern(null, "nornerio.data-sync.effect.protocol").Equals(Symbol.intern(null, "clojure.core")))
            {
                LockingTransaction.runInTransaction(new LoadedLibsRegistrar() as IFn);
            }
        }
    }
}

public class NetworkKeyExtractor : RestFn
{
    internal static Keyword NetworkKeyword = Keyword.intern(null, "network");
    internal static Var SeqPredVar = RT.var("clojure.core", "seq?");
    internal static Var SeqVar = RT.var("clojure.core", "seq");

    public object invokeTyped(object options, ISeq rest)
    {
        object args = options;
        object isSeq = ((IFn)SeqPredVar.getRawRoot()).invoke(args);
        // A bool is tested by its value and anything else by non-null. For example, the seq
        // (:network n) becomes {:network n}, while a map passed directly is used as is.
        object map = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)args)) : args;
        return RT.get(map, NetworkKeyword);
    }
    public override object doInvoke(object options, object rest)
    {
        return invokeTyped(options, (ISeq)rest);
    }
    public override bool HasArity(int arity)
    {
        // Needs at least the options argument. Any extra arguments go into rest, which invokeTyped
        // ignores.
        if (arity < 1)
        {
            return false;
        }
        return true;
    }
    public override int getRequiredArity()
    {
        return 1;
    }
}
