using System;
using clojure.lang;
//design/game/card/card_logic.clj
public partial class MovePoolConditions : clojure.lang.AFunction, Magic.Function<Boolean, object, object>{
/// <summary>
/// Boxes the result of checking the move's pool conditions against the given cards into the shared
/// boolean constants.
/// </summary>
public override object invoke(object move, object cards) {
    return invokeTyped(move, cards) ? Magic.Constants.True : Magic.Constants.False;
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
/// Unlike the full-match check, this uses cards-submatch-conditions?, which accepts the cards
/// meeting only part of the move's conditions.
/// </summary>
internal static clojure.lang.Var MoveCardConditionsVar = ((Var)(RT.var("nornerio.integrated-client.design.game.card.card-logic", "move-card-conditions")));
internal static clojure.lang.Var CardsSubmatchConditionsVar = ((Var)(RT.var("nornerio.integrated-client.design.game.card.card-logic", "cards-submatch-conditions?")));
internal static clojure.lang.Var EveryPredicateVar = ((Var)(RT.var("clojure.core", "every?")));
internal static clojure.lang.Var GetInVar = ((Var)(RT.var("clojure.core", "get-in")));
static MovePoolConditions(){}

}
