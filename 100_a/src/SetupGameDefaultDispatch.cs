/// <summary>
/// Default setup-game method. A seq argument, such as keyword arguments, is turned into a hash map;
/// any other value is used as the options directly. It reads :game-ns, requires that namespace so
/// its code is loaded, then calls setup-game again with the same options. This lets the multimethod
/// dispatch anew after the load.
/// </summary>
public class SetupGameDefaultDispatch : clojure.lang.AFunction
{
internal static clojure.lang.Keyword gameNsKey;
internal static clojure.lang.Var setupGameVar;
internal static clojure.lang.Var seqVar;
internal static clojure.lang.Var requireVar;
internal static clojure.lang.Var seqPredicateVar;
static SetupGameDefaultDispatch()
{
gameNsKey = clojure.lang.Keyword.intern(null, "game-ns");
setupGameVar = clojure.lang.RT.var("norsavel.game-protocols.game", "setup-game");
seqVar = clojure.lang.RT.var("clojure.core", "seq");
requireVar = clojure.lang.RT.var("clojure.core", "require");
seqPredicateVar = clojure.lang.RT.var("clojure.core", "seq?");
}
public override object
invoke(object properties)
{
object isSeq = ((clojure.lang.IFn)seqPredicateVar.getRawRoot()).invoke(properties);
object options = (isSeq is bool ? (bool)isSeq : isSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)seqVar.getRawRoot()).invoke(properties)) : properties;
object game_ns = clojure.lang.RT.get(options, gameNsKey);
((clojure.lang.IFn)requireVar.getRawRoot()).invoke(clojure.lang.RT.vector(new object [] {game_ns}));
return ((clojure.lang.IFn)setupGameVar.getRawRoot()).invoke(options);
}
public override bool
HasArity(int arity)
{
if(arity != 1)
return false;
return true;
}
}
