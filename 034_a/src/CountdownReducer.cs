/*
 * Reduction step run once per entry of an acts collection, where each entry is a pair of a
 * position and its actions. When the position isn't 100 and its actions contain :play, the game
 * goes to update-timeout with the stored delta marked at that position with timeout? false.
 * Otherwise the game comes back unchanged, and a missing pair element reads as nil.
 */
using clojure.lang;
using Var = clojure.lang.Var;
using Namespace = clojure.lang.Namespace;
using Magic;

public class CountdownReducer : AFunction
{
    internal static readonly Keyword TimeoutKey = Keyword.intern(null, "timeout?");
    internal static readonly Keyword PosKey = Keyword.intern(null, "pos");
    internal static readonly Keyword PlayKey = Keyword.intern(null, "play");
    internal static readonly Var NthVar = RT.var("clojure.core", "nth");
    internal static readonly Var UpdateTimeoutVar = RT.var("nornerio.card-game.core", "update-timeout");
    internal static readonly Var SetVar = RT.var("clojure.core", "set");
    internal static readonly Var ContainsVar = RT.var("clojure.core", "contains?");
    internal static readonly Var AssocVar = RT.var("clojure.core", "assoc");
    internal static readonly Var NotEqualsVar = RT.var("clojure.core", "not=");

    /// <summary>
    /// Must be set before the reducer runs; it is the base map that gets :pos and :timeout? added
    /// for each matching entry.
    /// </summary>
    internal object delta;

    public override bool HasArity(int arity) => arity == 2;
    public override object invoke(object game, object entry)
    {
        object pos = ((IFn)NthVar.getRawRoot()).invoke(entry, 0L, null);
        object acts = ((IFn)NthVar.getRawRoot()).invoke(entry, 1L, null);
        object g = game;
        bool counting = RT.booleanCast(((IFn)NotEqualsVar.getRawRoot()).invoke(pos, 100L));
        object canPlay = counting ? ((IFn)ContainsVar.getRawRoot()).invoke(((IFn)SetVar.getRawRoot()).invoke(acts), PlayKey) : (object)Constants.False;
        return RT.booleanCast(canPlay) ? ((IFn)UpdateTimeoutVar.getRawRoot()).invoke(g, ((IFn)AssocVar.getRawRoot()).invoke(delta, PosKey, pos, TimeoutKey, (object)Constants.False)) : g;
    }
}
