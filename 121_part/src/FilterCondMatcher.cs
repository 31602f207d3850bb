/*
 * Holds one card and tests a filter condition against it through card-match-filter-cond?, passing
 * the condition first. PoolMatchPredicate passes it to some over a move's filters.
 */
using clojure.lang;
//design/game/card/card_logic.clj
public class FilterCondMatcher : clojure.lang.AFunction{
internal object card;
public override object invoke(object cond) {
{
return ((IFn)(CardMatchFilterCondVar.getRawRoot())).invoke(cond,card);
}
}
public override bool HasArity(int __arity){
switch(__arity){
case 1:
return true;
default:
return false;
}
}
internal static clojure.lang.Var CardMatchFilterCondVar = ((Var)(RT.var("nornerio.integrated-client.design.game.card.card-logic", "card-match-filter-cond?")));
static FilterCondMatcher(){}

}
