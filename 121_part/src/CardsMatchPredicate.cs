/*
 * Compares two card lists by size and by card-match-id?. invokeTyped does the work as a bool, and
 * invoke boxes the result for IFn callers.
 */
using System;
using clojure.lang;
//design/game/card/card_logic.clj
public partial class CardsMatchPredicate : clojure.lang.AFunction, Magic.Function<Boolean, object, object>{
public override object invoke(object c, object cards) {
    return invokeTyped(c, cards) ? Magic.Constants.True : Magic.Constants.False;
}
/// <summary>
/// cards-same?: both card lists hold the same number of cards and each card of c has its id in cards.
/// </summary>
public bool invokeTyped(object c, object cards){
// Counts are compared first, since the every? below only checks that each card of c finds a
// partner in cards. Lists of different length fail here.
object r = ((IFn)EqualsVar.getRawRoot()).invoke(((IFn)CountVar.getRawRoot()).invoke(c), ((IFn)CountVar.getRawRoot()).invoke(cards));
if (!(r is bool ? (bool)r : r != null))
{return false;
}
// Each card of c searches all of cards on its own, so repeats in c may all match the same card.
// Two empty lists give true: the counts are equal, and every? over nothing is true.
r = ((IFn)EveryPredicateVar.getRawRoot()).invoke(new AnyCardIdMatch() { ids = cards }, c);
return (r is bool ? (bool)r : r != null);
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
internal static clojure.lang.Var CardMatchIdVar = ((Var)(RT.var("nornerio.integrated-client.design.game.card.card-logic", "card-match-id?")));
internal static clojure.lang.Var PartialVar = ((Var)(RT.var("clojure.core", "partial")));
internal static clojure.lang.Var SomeVar = ((Var)(RT.var("clojure.core", "some")));
internal static clojure.lang.Var CountVar = ((Var)(RT.var("clojure.core", "count")));
internal static clojure.lang.Var EveryPredicateVar = ((Var)(RT.var("clojure.core", "every?")));
internal static clojure.lang.Var EqualsVar = ((Var)(RT.var("clojure.core", "=")));
static CardsMatchPredicate(){}

}
