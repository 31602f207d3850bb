/// <summary>
/// Positional MetaGame factory that calls the constructor directly with sub_game, properties and
/// history. invokeTyped returns the MetaGame typed, and invoke returns it as an object. Only arity
/// 3 is accepted.
/// </summary>
public class PositionalMetaGameFactory : clojure.lang.AFunction, Magic.Function<norsavel.meta_game.core.MetaGame, object, object, object>
{
public norsavel.meta_game.core.MetaGame
invokeTyped(object sub_game, object properties, object history)
{
return new norsavel.meta_game.core.MetaGame(sub_game, properties, history);
}
public override object
invoke(object sub_game, object properties, object history)
{
return invokeTyped(sub_game, properties, history);
}
public override bool
HasArity(int arity)
{
if(arity != 3)
return false;
return true;
}
}
