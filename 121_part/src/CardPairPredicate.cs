/*
 * Decides whether a card meets a filter condition given as a map. invokeTyped does the work as a
 * bool, and invoke boxes it into Magic.Constants for callers through IFn.
 */
using System;
using clojure.lang;
//design/game/card/card_logic.clj
public partial class CardPairPredicate : clojure.lang.AFunction, Magic.Function<Boolean, object, object>{
public override object invoke(object c, object card) {
    return invokeTyped(c, card) ? Magic.Constants.True : Magic.Constants.False;
}
/// <summary>
/// card-match-filter-cond?: every key/value pair of the condition equals the card's value at that key.
/// </summary>
public bool invokeTyped(object c, object card){
// every? walks the condition's map entries, checking each with CardAttributeEquals. Keys the card
// has beyond the condition are ignored, and an empty condition matches any card.
object r = ((IFn)EveryPredicateVar.getRawRoot()).invoke(new CardAttributeEquals() { card = card }, c);
// Clojure truthiness: a bool stands for itself, and anything else is true when non-null.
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
internal static clojure.lang.Var NthVar = ((Var)(RT.var("clojure.core", "nth")));
internal static clojure.lang.Var EveryPredicateVar = ((Var)(RT.var("clojure.core", "every?")));
internal static clojure.lang.Var EqualsVar = ((Var)(RT.var("clojure.core", "=")));
static CardPairPredicate(){}

}
