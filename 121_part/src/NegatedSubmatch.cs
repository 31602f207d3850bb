/*
 * Holds a card and a predicate and gives a one-argument test over conditions. The test is true
 * when predicate(cond, card) is false or nil. CardGroupReducer uses it with split-with.
 */
using System;
using clojure.lang;
//design/game/card/card_logic.clj
public class NegatedSubmatch : clojure.lang.AFunction, Magic.Function<Boolean, object>{
internal object predicate;
internal object card;
public override object invoke(object cond) {
    return invokeTyped(cond) ? Magic.Constants.True : Magic.Constants.False;
}
public bool invokeTyped(object cond){
{
object result = ((IFn)predicate).invoke(cond, card);
// Negating here makes split-with stop at the first condition that accepts the card.
return !(result is bool ? (bool)result : result != null);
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
internal static clojure.lang.Var NotVar = ((Var)(RT.var("clojure.core", "not")));
static NegatedSubmatch(){}

}
