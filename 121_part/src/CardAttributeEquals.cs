/*
 * Compares one key/value entry c with the card held in card. CardPairPredicate runs it over each
 * entry of a condition.
 */
using clojure.lang;
//design/game/card/card_logic.clj
public class CardAttributeEquals : clojure.lang.AFunction{
internal object card;
public override object invoke(object c) {
{
object key = ((IFn)NthVar.getRawRoot()).invoke(c, 0L, null);
object value = ((IFn)NthVar.getRawRoot()).invoke(c, 1L, null);
// A key missing from a map card looks up as nil, so an entry such as [:color nil] matches a card
// with no :color.
return ((IFn)EqualsVar.getRawRoot()).invoke(RT.get(card, key), value);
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
internal static clojure.lang.Var NthVar = ((Var)(RT.var("clojure.core", "nth")));
internal static clojure.lang.Var EqualsVar = ((Var)(RT.var("clojure.core", "=")));
static CardAttributeEquals(){}

}
