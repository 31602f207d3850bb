/// <summary>
/// Turns one round's point into a map of :win-order and :round-role. roundOrder must be set
/// beforehand. win-order is whatever IndexOf on roundOrder returns for point, called through a
/// callsite that each thread creates on first use because the field is thread-static. A positive
/// point gives :winner, a negative one gives :loser, and anything else, such as 0, gives :tie. For
/// example, point -2 yields :loser paired with the position of -2 in roundOrder.
/// </summary>
public class RoundResultBuilder : clojure.lang.AFunction
{
internal static clojure.lang.Keyword tieKey;
internal static clojure.lang.Keyword elseKey;
internal static clojure.lang.Keyword winnerKey;
internal static clojure.lang.Keyword loserKey;
internal static clojure.lang.Keyword winOrderKey;
internal static clojure.lang.Keyword roundRoleKey;
internal static clojure.lang.Var negVar;
internal object roundOrder;
[System.ThreadStatic]
internal static Magic.CallsiteInstanceMethod01 indexOfCallsite;
static RoundResultBuilder()
{
tieKey = clojure.lang.Keyword.intern(null, "tie");
elseKey = clojure.lang.Keyword.intern(null, "else");
winnerKey = clojure.lang.Keyword.intern(null, "winner");
loserKey = clojure.lang.Keyword.intern(null, "loser");
winOrderKey = clojure.lang.Keyword.intern(null, "win-order");
roundRoleKey = clojure.lang.Keyword.intern(null, "round-role");
negVar = clojure.lang.RT.var("clojure.core", "neg?");
}
public clojure.lang.APersistentMap
invokeTyped(object point)
{
if (indexOfCallsite == null)
indexOfCallsite = new Magic.CallsiteInstanceMethod01("IndexOf");
object win_order = indexOfCallsite.Invoke(roundOrder, point);
clojure.lang.Keyword round_role;
if (clojure.lang.Numbers.isPos(point))
{
round_role = winnerKey;
}
else
{
object isNeg = ((clojure.lang.IFn)negVar.getRawRoot()).invoke(point);
round_role = (isNeg is bool ? (bool)isNeg : isNeg != null) ? loserKey : tieKey;
}
return (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object [] {winOrderKey, win_order, roundRoleKey, round_role});
}
public override object
invoke(object point)
{
return invokeTyped(point);
}
public override bool
HasArity(int arity)
{
if(arity != 1)
return false;
return true;
}
}
