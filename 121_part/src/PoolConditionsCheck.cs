using clojure.lang;
//design/game/card/card_logic.clj
public class PoolConditionsCheck : clojure.lang.AFunction{


/// <summary>
/// Reports only arity two as supported, taking a move and the cards to check against its card
/// conditions.
/// </summary>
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
