/*
 * Reduce step that gives each condition one card of its own, the mirror of CardGroupReducer.
 * remain holds the cards still free, and f is called as f(cond, card). The first free card f
 * accepts is taken out and the others keep their order. When no card fits, reduced nil ends the
 * whole reduce.
 */
using clojure.lang;
//design/game/card/card_logic.clj
public class CardSplitReducer : clojure.lang.AFunction{
internal object source;

/// <summary>
/// Card test, called with the condition first and the card second.
/// </summary>
internal object f;
/// <summary>
/// Step of cards-match-conditions? over the conditions: drops from the remaining cards the first one
/// f accepts for cond.
/// </summary>
public override object invoke(object remain, object cond) {
// NegatedCondition is true while cond rejects a card, so the second part of the split starts at
// the first card it accepts.
object parts = ((IFn)SplitWithVar.getRawRoot()).invoke(new NegatedCondition() { evaluator = f, cond = cond }, remain);
object before = ((IFn)NthVar.getRawRoot()).invoke(parts, 0L, null);
object after = ((IFn)NthVar.getRawRoot()).invoke(parts, 1L, null);
// Nothing left that takes this one: the whole reduce gives nil.
if (((IFn)SeqVar.getRawRoot()).invoke(after) == null)
{return ((IFn)ReducedVar.getRawRoot()).invoke(null);
}
// Example: remain (k1 k2 k3), and cond is accepted only by k2 and k3. Then before is (k1), after
// is (k2 k3), and the step gives (k1 k3).
return ((IFn)ConcatVar.getRawRoot()).invoke(before, ((IFn)NextVar.getRawRoot()).invoke(after));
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
internal static clojure.lang.Var FirstVar = ((Var)(RT.var("clojure.core", "first")));
internal static clojure.lang.Var NextVar = ((Var)(RT.var("clojure.core", "next")));
internal static clojure.lang.Var SplitWithVar = ((Var)(RT.var("clojure.core", "split-with")));
internal static clojure.lang.Var NotVar = ((Var)(RT.var("clojure.core", "not")));
internal static clojure.lang.Var ConcatVar = ((Var)(RT.var("clojure.core", "concat")));
internal static clojure.lang.Var SeqVar = ((Var)(RT.var("clojure.core", "seq")));
internal static clojure.lang.Var ReducedVar = ((Var)(RT.var("clojure.core", "reduced")));
static CardSplitReducer(){}

}
