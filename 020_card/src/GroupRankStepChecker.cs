/// <summary>
/// A one-argument predicate on a pair [n card], using three preset fields. It is true when
/// GroupRankStep times n is negative, that is when the two have opposite signs, and the card's
/// group, read with GroupAccessor, differs from ExpectedGroup.
/// </summary>
public class GroupRankStepChecker : global::clojure.lang.AFunction {
	internal static global::clojure.lang.Var NthVar;
	internal static global::clojure.lang.Var NotEqualsVar;
	internal static global::clojure.lang.Var MultiplyVar;
	internal static global::clojure.lang.Var LessVar;
	internal long GroupRankStep;
	internal object ExpectedGroup;
	internal global::clojure.lang.Keyword GroupAccessor;
	static GroupRankStepChecker() {
		NthVar = global::clojure.lang.RT.var("clojure.core", "nth");
		NotEqualsVar = global::clojure.lang.RT.var("clojure.core", "not=");
		MultiplyVar = global::clojure.lang.RT.var("clojure.core", "*");
		LessVar = global::clojure.lang.RT.var("clojure.core", "<");
	}
	
	public GroupRankStepChecker() {
	}
	
	public override object invoke(object p__11686) {
		object pair = p__11686;
		object src_line = ((global::clojure.lang.IFn)NthVar.getRawRoot()).invoke(pair, 0L, null);
		object card = ((global::clojure.lang.IFn)NthVar.getRawRoot()).invoke(pair, 1L, null);
		// Example with step 1: n -2 gives -2 < 0, so the group is compared. n 3 or 0 gives false,
		// and the group is never read.
		object negative_product = ((global::clojure.lang.IFn)LessVar.getRawRoot()).invoke(((global::clojure.lang.IFn)MultiplyVar.getRawRoot()).invoke(GroupRankStep, src_line), 0L);
		object result;
		
		if (!(negative_product is bool ? (bool)negative_product : negative_product != null)) {
			// negative_product is false or nil here, and that falsy value is returned unchanged instead of
			// being converted to False.
			result = negative_product;
		}
		else {
			// A card without the accessor key has a nil group, which differs from any non-nil
			// ExpectedGroup.
			object group_differs = ((global::clojure.lang.IFn)NotEqualsVar.getRawRoot()).invoke(ExpectedGroup, ((global::clojure.lang.IFn)GroupAccessor).invoke(card));
			result = (group_differs is bool ? (bool)group_differs : group_differs != null) ? Magic.Constants.True : Magic.Constants.False;
		}
		return result;
	}
	
	public override bool HasArity(int arity) {
		if (arity != 1) {
			return false;
		}
		
		return true;
	}
}
