/*
 * Two-argument test that compares the :id values of c and card with clojure =. When neither map
 * has :id, both lookups give nil and the test is true.
 */
using clojure.lang;
//design/game/card/card_logic.clj
public class CardIdEquals : clojure.lang.AFunction{
public override object invoke(object c, object card) {
{
return ((IFn)EqualsVar.getRawRoot()).invoke(((IFn)IdKeyword).invoke(card), ((IFn)IdKeyword).invoke(c));
}
}
public override bool HasArity(int __arity){
switch(__arity){
case 2:
return true;
default:
return false;
}
}
internal static clojure.lang.Keyword IdKeyword = Keyword.intern(null, "id");
internal static clojure.lang.Var EqualsVar = ((Var)(RT.var("clojure.core", "=")));
static CardIdEquals(){}

}
