/*
 * Tests one card c against the list held in ids. CardsMatchPredicate hands it to every? with ids
 * set to its second card list.
 */
using clojure.lang;
//design/game/card/card_logic.clj
public class AnyCardIdMatch : clojure.lang.AFunction{
internal object ids;
public override object invoke(object c) {
{
// Calls card-match-id? with c first and each element of ids second. It gives the first truthy
// result, or nil when none matches or ids is empty.
return ((IFn)SomeVar.getRawRoot()).invoke(((IFn)PartialVar.getRawRoot()).invoke(CardMatchIdVar.getRawRoot(), c), ids);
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
internal static clojure.lang.Var CardMatchIdVar = ((Var)(RT.var("nornerio.integrated-client.design.game.card.card-logic", "card-match-id?")));
internal static clojure.lang.Var PartialVar = ((Var)(RT.var("clojure.core", "partial")));
internal static clojure.lang.Var SomeVar = ((Var)(RT.var("clojure.core", "some")));
static AnyCardIdMatch(){}

}
