/*
 * A filter predicate that is true when an operation's :sn is at least Threshold, compared with
 * Numbers.gte. invoke boxes invokeTyped's result into the shared True or False object.
 */
using Magic;

public class SnThresholdPredicate : clojure.lang.AFunction, Function<bool, object> {
	internal static clojure.lang.Keyword SnKeyword;
	/// <summary>
	/// This field must be set before the predicate is invoked; OperationSorter fills it with the
	/// lower bound.
	/// </summary>
	internal object Threshold;

	static SnThresholdPredicate() {
		SnKeyword = clojure.lang.Keyword.intern(null, "sn");
	}

	public SnThresholdPredicate() {
	}

	public bool invokeTyped(object x) {
		return clojure.lang.Numbers.gte(((clojure.lang.IFn)(object)SnKeyword).invoke(x), Threshold);
	}

	public override object invoke(object x) {
		return invokeTyped(x) ? (object)Constants.True : (object)Constants.False;
	}

	public override bool HasArity(int x) {
		if (x != 1) {
			return false;
		}
		return true;
	}
}
