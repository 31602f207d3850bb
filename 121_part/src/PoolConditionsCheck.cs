using clojure.lang;
//design/game/card/card_logic.clj
public class PoolConditionsCheck : clojure.lang.AFunction{


/// <summary>
/// Reports only arity two as supported, taking a move and the cards to check against its card
/// conditions.
/// </summary>
/// <summary>
/// move-content-match?: the cards lie in the move's pool and make up the move exactly.
/// </summary>
public override object invoke(object move, object cards) {
object conditions = ((IFn)MoveCardConditionsVar.getRawRoot()).invoke(move);
object f = ((IFn)NthVar.getRawRoot()).invoke(conditions, 0L, null);
object conds = ((IFn)NthVar.getRawRoot()).invoke(conditions, 1L, null);
object pool = ((IFn)GetInVar.getRawRoot()).invoke(move, RT.vector(CardsCondKeyword, PoolKeyword));
if (f == null)
{return Magic.Constants.False;
}
object r = pool == null ? (object)Magic.Constants.True : ((IFn)EveryPredicateVar.getRawRoot()).invoke(pool, cards);
if (!(r is bool ? (bool)r : r != null))
{return r;
}
return ((IFn)CardsMatchConditionsVar.getRawRoot()).invoke(cards, conds, f);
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
/// <summary>
/// Reads the move's card conditions and pool, then requires cards-match-conditions? to hold for
/// every one of them.
/// </summary>
internal static clojure.lang.Var MoveCardConditionsVar = ((Var)(RT.var("nornerio.integrated-client.design.game.card.card-logic", "move-card-conditions")));
internal static clojure.lang.Var CardsMatchConditionsVar = ((Var)(RT.var("nornerio.integrated-client.design.game.card.card-logic", "cards-match-conditions?")));
internal static clojure.lang.Var EveryPredicateVar = ((Var)(RT.var("clojure.core", "every?")));
internal static clojure.lang.Var GetInVar = ((Var)(RT.var("clojure.core", "get-in")));
static PoolConditionsCheck(){}

}
