/// <summary>
/// Builds a MetaGame from a map of field values through MetaGame.create. A value that already
/// implements MapEquivalence is passed through unchanged. Anything else, such as a vector of [key
/// value] pairs, is first poured into an empty array map with into. Only arity 1 is accepted.
/// </summary>
public class MapMetaGameFactory : clojure.lang.AFunction, Magic.Function<norsavel.meta_game.core.MetaGame, object>
{
internal static clojure.lang.Var intoVar;
internal static clojure.lang.Var instanceCheckVar;
static MapMetaGameFactory()
{
intoVar = clojure.lang.RT.var("clojure.core", "into");
instanceCheckVar = clojure.lang.RT.var("clojure.core", "instance?");
}
public norsavel.meta_game.core.MetaGame
invokeTyped(object fieldMap)
{
return norsavel.meta_game.core.MetaGame.create((clojure.lang.IPersistentMap)(fieldMap is clojure.lang.MapEquivalence ? fieldMap : ((clojure.lang.IFn)intoVar.getRawRoot()).invoke(clojure.lang.PersistentArrayMap.EMPTY, fieldMap)));
}
public override object
invoke(object fieldMap)
{
return invokeTyped(fieldMap);
}
public override bool
HasArity(int arity)
{
if(arity != 1)
return false;
return true;
}
}
