/// <summary>
/// A one-argument predicate that is true when KeyAccessor applied to a card equals ExpectedValue by
/// Clojure =. GroupRankAssigner uses it with :group-rank to collect the cards of one group.
/// </summary>
public class KeywordEqualsPredicate : global::clojure.lang.AFunction {
	internal static global::clojure.lang.Var EqualsVar;
	internal object ExpectedValue;
	internal global::clojure.lang.Keyword KeyAccessor;
	static KeywordEqualsPredicate() {
		EqualsVar = global::clojure.lang.RT.var("clojure.core", "=");
	}
	
	public KeywordEqualsPredicate() {
	}
	
	public override object invoke(object card) {
		return ((global::clojure.lang.IFn)EqualsVar.getRawRoot()).invoke(ExpectedValue, ((global::clojure.lang.IFn)KeyAccessor).invoke(card));
	}
	
	public override bool HasArity(int arity) {
		if (arity != 1) {
			return false;
		}
		
		return true;
	}
}
