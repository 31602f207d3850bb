/*
 * Returns the last entry under a history's :operations key, using the keyword as a lookup function
 * and passing the result to clojure.core/last.
 */
using Magic;

public class LastOperationGetter : clojure.lang.AFunction {
	internal static clojure.lang.Keyword OperationsKeyword;
	internal static clojure.lang.Var LastVar;

	static LastOperationGetter() {
		OperationsKeyword = clojure.lang.Keyword.intern(null, "operations");
		LastVar = clojure.lang.RT.var("clojure.core", "last");
	}

	public LastOperationGetter() {
	}

	/// <summary>
	/// A nil history, or one without :operations, gives nil, because the lookup returns nil and
	/// last of nil is nil. last walks the whole sequence, so the cost grows with its length.
	/// </summary>
	public override object invoke(object history) {
		return ((clojure.lang.IFn)LastVar.getRawRoot()).invoke(((clojure.lang.IFn)(object)OperationsKeyword).invoke(history));
	}

	public override bool HasArity(int x) {
		if (x != 1) {
			return false;
		}
		return true;
	}
}
