/*
 * Passes the game and a copy of the delta with :offline? set to true to update-offline, ignoring
 * the middle dispatch type; assoc returns a new map, so the caller's delta is unchanged.
 */
using clojure.lang;
using Var = clojure.lang.Var;
using Namespace = clojure.lang.Namespace;
using Magic;

public class SseCloseMethod : AFunction
{
    internal static readonly Keyword OfflineKey = Keyword.intern(null, "offline?");
    internal static readonly Var UpdateOfflineVar = RT.var("nornerio.card-game.core", "update-offline");
    internal static readonly Var AssocVar = RT.var("clojure.core", "assoc");

    public override bool HasArity(int arity) => arity == 3;
    public override object invoke(object game, object _type, object delta) => ((IFn)UpdateOfflineVar.getRawRoot()).invoke(game, ((IFn)AssocVar.getRawRoot()).invoke(delta, OfflineKey, (object)Constants.True));
}
