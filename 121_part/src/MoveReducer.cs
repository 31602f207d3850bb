using clojure.lang;
//design/game/card/card_logic.clj
public class MoveReducer : clojure.lang.AFunction{


/// <summary>
/// Two-argument reducer step; it uses remove and reduced to narrow the remaining moves per card and
/// end early once none are left.
/// </summary>
/// <summary>
/// invalid-cards-for-moves: the cards no move can take.
/// </summary>
public override object invoke(object moves, object cards) {
return ((IFn)ReduceVar.getRawRoot()).invoke(new RemainingMovesFilter(), cards, moves);
}
public override bool HasArity(int __arity){
switch(__arity){
case 2:
return true;
default:
return false;
}
}
internal static clojure.lang.Keyword StartLineKeyword = Keyword.intern(null, "start-line");
internal static clojure.lang.Keyword SourceSpanKeyword = Keyword.intern(null, "source-span");
internal static clojure.lang.Keyword EndColumnKeyword = Keyword.intern(null, "end-column");
internal static clojure.lang.Keyword ColumnKeyword = Keyword.intern(null, "column");
internal static clojure.lang.Keyword LineKeyword = Keyword.intern(null, "line");
internal static clojure.lang.Keyword EndLineKeyword = Keyword.intern(null, "end-line");
internal static clojure.lang.Keyword StartColumnKeyword = Keyword.intern(null, "start-column");
/// <summary>
/// card-valid-for-move? is resolved by var at call time, so redefining it changes this behaviour
/// without rebuilding.
/// </summary>
internal static clojure.lang.Var CardValidForMoveVar = ((Var)(RT.var("nornerio.integrated-client.design.game.card.card-logic", "card-valid-for-move?")));
internal static clojure.lang.Var ReduceVar = ((Var)(RT.var("clojure.core", "reduce")));
internal static clojure.lang.Var PartialVar = ((Var)(RT.var("clojure.core", "partial")));
internal static clojure.lang.Var RemoveVar = ((Var)(RT.var("clojure.core", "remove")));
internal static clojure.lang.Var SeqVar = ((Var)(RT.var("clojure.core", "seq")));
internal static clojure.lang.Var ReducedVar = ((Var)(RT.var("clojure.core", "reduced")));
static MoveReducer(){}

}
