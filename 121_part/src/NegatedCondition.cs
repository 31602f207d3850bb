/*
 * Holds a condition and an evaluator and gives a one-argument test over cards. The test is true
 * when evaluator(cond, card) is false or nil. CardSplitReducer uses it with split-with.
 */
using System;
using clojure.lang;
//design/game/card/card_logic.clj
public class NegatedCondition : clojure.lang.AFunction, Magic.Function<Boolean, object>{
internal object evaluator;
internal object cond;
public override object invoke(object card) {
    return invokeTyped(card) ? Magic.Constants.True : Magic.Constants.False;
}
public bool invokeTyped(object card){
{
object result = ((IFn)evaluator).invoke(cond, card);
// Negating here makes split-with stop at the first card the condition accepts.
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
static NegatedCondition(){}

}
