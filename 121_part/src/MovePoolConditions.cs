/*
 * Decides whether some cards could be part of a move, each of them still finding a condition.
 * invokeTyped reads the move's card test and conditions through move-card-conditions. It then
 * checks the pool and hands the rest to cards-submatch-conditions?.
 */
using System;
using clojure.lang;
//design/game/card/card_logic.clj
public partial class MovePoolConditions : clojure.lang.AFunction, Magic.Function<Boolean, object, object>{
public override object invoke(object move, object cards) {
    return invokeTyped(move, cards) ? Magic.Constants.True : Magic.Constants.False;
}
/// <summary>
/// move-content-submatch?: the cards all lie in the move's pool and each takes a condition of its own.
/// </summary>
public bool invokeTyped(object move, object cards){
object conditions = ((IFn)MoveCardConditionsVar.getRawRoot()).invoke(move);
// nth with a null default gives nil for both f and conds when move-card-conditions yields no pair.
object f = ((IFn)NthVar.getRawRoot()).invoke(conditions, 0L, null);
object conds = ((IFn)NthVar.getRawRoot()).invoke(conditions, 1L, null);
object pool = ((IFn)GetInVar.getRawRoot()).invoke(move, RT.vector(CardsCondKeyword, PoolKeyword));
// A move with no card test can't take these cards.
if (f == null)
{return false;
}
// With no pool every card passes. Otherwise the pool is called on each card, so a set works as a
// membership test.
object r = pool == null ? (object)true : ((IFn)EveryPredicateVar.getRawRoot()).invoke(pool, cards);
if (!(r is bool ? (bool)r : r != null))
{return false;
}
r = ((IFn)CardsSubmatchConditionsVar.getRawRoot()).invoke(cards, conds, f);
// Any returned sequence counts as true, even an empty one; only nil fails.
return (r is bool ? (bool)r : r != null);
}
public override bool HasArity(int __arity){
switch(__arity){
case 2:
return true;
default:
return false;
}
}
internal static clojure.lang.Keyword PoolKeyword = Keyword.intern(null, "pool");
internal static clojure.lang.Keyword CardsCondKeyword = Keyword.intern(null, "cards-cond");
internal static clojure.lang.Var NthVar = ((Var)(RT.var("clojure.core", "nth")));
internal static clojure.lang.Var MoveCardConditionsVar = ((Var)(RT.var("nornerio.integrated-client.design.game.card.card-logic", "move-card-conditions")));
internal static clojure.lang.Var CardsSubmatchConditionsVar = ((Var)(RT.var("nornerio.integrated-client.design.game.card.card-logic", "cards-submatch-conditions?")));
internal static clojure.lang.Var EveryPredicateVar = ((Var)(RT.var("clojure.core", "every?")));
internal static clojure.lang.Var GetInVar = ((Var)(RT.var("clojure.core", "get-in")));
static MovePoolConditions(){}

}
