/*
 * Reduce step over cards. From the moves still in remain, it drops each move m for which
 * card-valid-for-move? c m is truthy, and stops the reduce once no move is left.
 */
using clojure.lang;
//design/game/card/card_logic.clj
public class RemainingMovesFilter : clojure.lang.AFunction{
public override object invoke(object remain, object c) {
{
object fs = ((IFn)RemoveVar.getRawRoot()).invoke(((IFn)PartialVar.getRawRoot()).invoke(CardValidForMoveVar.getRawRoot(), c), remain);
// reduced stops the reduce with the empty seq as its result. Example: remain (m1 m2), and c is
// valid for m1 only, so (m2) carries on to the next card.
return ((IFn)SeqVar.getRawRoot()).invoke(fs) != null ? fs : ((IFn)ReducedVar.getRawRoot()).invoke(fs);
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
internal static clojure.lang.Var CardValidForMoveVar = ((Var)(RT.var("nornerio.integrated-client.design.game.card.card-logic", "card-valid-for-move?")));
internal static clojure.lang.Var PartialVar = ((Var)(RT.var("clojure.core", "partial")));
internal static clojure.lang.Var RemoveVar = ((Var)(RT.var("clojure.core", "remove")));
internal static clojure.lang.Var SeqVar = ((Var)(RT.var("clojure.core", "seq")));
internal static clojure.lang.Var ReducedVar = ((Var)(RT.var("clojure.core", "reduced")));
static RemainingMovesFilter(){}

}
