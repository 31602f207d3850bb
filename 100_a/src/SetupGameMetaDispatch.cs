/// <summary>
/// setup-game method for the :meta dispatch value. Options are normalized the same way as in the
/// default method, with a seq becoming a hash map. The :sub-properties entry is passed back through
/// setup-game to build the inner game. -&gt;MetaGame then wraps that inner game, with the whole
/// options map as properties and nil history, so a fresh meta game starts without history.
/// </summary>
public class SetupGameMetaDispatch : clojure.lang.AFunction
{
internal static clojure.lang.Keyword subPropertiesKey;
internal static clojure.lang.Var setupGameVar;
internal static clojure.lang.Var metaGameCtorVar;
internal static clojure.lang.Var seqVar;
internal static clojure.lang.Var seqPredicateVar;
static SetupGameMetaDispatch()
{
subPropertiesKey = clojure.lang.Keyword.intern(null, "sub-properties");
setupGameVar = clojure.lang.RT.var("norsavel.game-protocols.game", "setup-game");
metaGameCtorVar = clojure.lang.RT.var("norsavel.meta-game.core", "->MetaGame");
seqVar = clojure.lang.RT.var("clojure.core", "seq");
seqPredicateVar = clojure.lang.RT.var("clojure.core", "seq?");
}
public override object
invoke(object properties)
{
object isSeq = ((clojure.lang.IFn)seqPredicateVar.getRawRoot()).invoke(properties);
object options = (isSeq is bool ? (bool)isSeq : isSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)seqVar.getRawRoot()).invoke(properties)) : properties;
object sub_properties = clojure.lang.RT.get(options, subPropertiesKey);
object sub_game = ((clojure.lang.IFn)setupGameVar.getRawRoot()).invoke(sub_properties);
return ((clojure.lang.IFn)metaGameCtorVar.getRawRoot()).invoke(sub_game, options, null);
}
public override bool
HasArity(int arity)
{
if(arity != 1)
return false;
return true;
}
}
