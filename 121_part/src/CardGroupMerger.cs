using clojure.lang;
//design/game/card/card_logic.clj
public class CardGroupMerger : clojure.lang.AFunction{


/// <summary>
/// Three-argument reducer that merges card groups; reduce with reduced ends early once a group is
/// exhausted.
/// </summary>
/// <summary>
/// cards-submatch-conditions?: each card takes a condition of its own; gives the conditions left
/// over (the part of the move still to pick), or nil when some card fits none.
/// </summary>
public override object invoke(object cards, object conds, object f) {
return ((IFn)ReduceVar.getRawRoot()).invoke(new CardGroupReducer() { f = f }, conds, cards);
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
/// <summary>
/// Nth and first/next destructure the accumulator pair, then split-with and concat rebuild the
/// remaining sequence.
/// </summary>
internal static clojure.lang.Var NthVar = ((Var)(RT.var("clojure.core", "nth")));
internal static clojure.lang.Var FirstVar = ((Var)(RT.var("clojure.core", "first")));
internal static clojure.lang.Var NextVar = ((Var)(RT.var("clojure.core", "next")));
internal static clojure.lang.Var SplitWithVar = ((Var)(RT.var("clojure.core", "split-with")));
internal static clojure.lang.Var NotVar = ((Var)(RT.var("clojure.core", "not")));
internal static clojure.lang.Var ReduceVar = ((Var)(RT.var("clojure.core", "reduce")));
internal static clojure.lang.Var ConcatVar = ((Var)(RT.var("clojure.core", "concat")));
internal static clojure.lang.Var SeqVar = ((Var)(RT.var("clojure.core", "seq")));
internal static clojure.lang.Var ReducedVar = ((Var)(RT.var("clojure.core", "reduced")));
static CardGroupMerger(){}

}
