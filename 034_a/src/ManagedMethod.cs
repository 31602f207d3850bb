/*
 * Applies update-managed to the game with the delta, then also passes the result through
 * reset-offline-timeout with the same delta when the delta's :managed? value is false or missing.
 * The flag is read from a map built from the delta when it is a seq, but both core functions
 * receive the original delta.
 */
using clojure.lang;
using Var = clojure.lang.Var;
using Namespace = clojure.lang.Namespace;
using Magic;

public class ManagedMethod : AFunction
{
    internal static readonly Keyword ManagedKey = Keyword.intern(null, "managed?");
    internal static readonly Var NotVar = RT.var("clojure.core", "not");
    internal static readonly Var SeqVar = RT.var("clojure.core", "seq");
    internal static readonly Var IsSeqVar = RT.var("clojure.core", "seq?");
    internal static readonly Var ResetOfflineTimeoutVar = RT.var("nornerio.card-game.core", "reset-offline-timeout");
    internal static readonly Var UpdateManagedVar = RT.var("nornerio.card-game.core", "update-managed");

    public override bool HasArity(int arity) => arity == 3;
    public override object invoke(object game, object _type, object delta)
    {
        object m = RT.booleanCast(((IFn)IsSeqVar.getRawRoot()).invoke(delta)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(delta)) : delta;
        object managed_QMARK_ = RT.get(m, ManagedKey);
        object g = ((IFn)UpdateManagedVar.getRawRoot()).invoke(game, delta);
        if (!RT.booleanCast(managed_QMARK_)) return ((IFn)ResetOfflineTimeoutVar.getRawRoot()).invoke(g, delta);
        return g;
    }
}
