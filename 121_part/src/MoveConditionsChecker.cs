/*
 * Checks that a list of cards fits a list of conditions one to one. A reduce over the conditions,
 * stepped by CardSplitReducer, starts from all the cards and takes out one accepted card per
 * condition. The cards fit when the reduce neither stops early nor leaves a card over.
 */
using System;
using clojure.lang;
//design/game/card/card_logic.clj
public partial class MoveConditionsChecker : clojure.lang.AFunction, Magic.Function<Boolean, object, object, object>{
public override object invoke(object cards, object conds, object c) {
    return invokeTyped(cards, conds, c) ? Magic.Constants.True : Magic.Constants.False;
}
/// <summary>
/// cards-match-conditions?: each condition takes one card of its own (the first left that f accepts)
/// and no card is left over.
/// </summary>
public bool invokeTyped(object cards, object conds, object c){
// c is the card test f(cond, card). Each condition takes the first free card it accepts, without
// backtracking.
object remain = ((IFn)ReduceVar.getRawRoot()).invoke(new CardSplitReducer() { f = c }, cards, conds);
// Null means some condition found no card, and a non-empty rest means extra cards. Example: cards
// (k1 k2), d1 accepts k2, d2 accepts k1; the reduce goes (k1 k2) to (k1) to (), so the result is
// true. A nil cards with no conditions gives null and so false.
return remain != null && ((IFn)SeqVar.getRawRoot()).invoke(remain) == null;
}
public override bool HasArity(int __arity){
switch(__arity){
case 3:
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
internal static clojure.lang.Var NthVar = ((Var)(RT.var("clojure.core", "nth")));
internal static clojure.lang.Var FirstVar = ((Var)(RT.var("clojure.core", "first")));
internal static clojure.lang.Var NextVar = ((Var)(RT.var("clojure.core", "next")));
internal static clojure.lang.Var SplitWithVar = ((Var)(RT.var("clojure.core", "split-with")));
internal static clojure.lang.Var NotVar = ((Var)(RT.var("clojure.core", "not")));
internal static clojure.lang.Var ReduceVar = ((Var)(RT.var("clojure.core", "reduce")));
internal static clojure.lang.Var ConcatVar = ((Var)(RT.var("clojure.core", "concat")));
internal static clojure.lang.Var SeqVar = ((Var)(RT.var("clojure.core", "seq")));
internal static clojure.lang.Var ReducedVar = ((Var)(RT.var("clojure.core", "reduced")));
static MoveConditionsChecker(){}

}
