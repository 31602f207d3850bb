/// <summary>
/// Implements meta-game. It forwards its three arguments to whatever function the -&gt;MetaGame var
/// holds at call time, so rebinding that var changes the result. Only arity 3 is accepted.
/// </summary>
public class MetaGameConstructorCaller : clojure.lang.AFunction
{
internal static clojure.lang.Var metaGameCtorVar;
static MetaGameConstructorCaller()
{
metaGameCtorVar = clojure.lang.RT.var("norsavel.meta-game.core", "->MetaGame");
}
public override object
invoke(object sub_game, object properties, object history)
{
return ((clojure.lang.IFn)metaGameCtorVar.getRawRoot()).invoke(sub_game, properties, history);
}
public override bool
HasArity(int arity)
{
if(arity != 3)
return false;
return true;
}
}
