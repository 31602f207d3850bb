/*
 * Tests an operation by calling Target on the operation's :sn; Target must be set before use.
 * OperationSetSorter sets it to a set, so set membership decides the result.
 */
using Magic;

public class SnSelector : clojure.lang.AFunction {
	internal static clojure.lang.Keyword SnKeyword;
	internal object Target;

	static SnSelector() {
		SnKeyword = clojure.lang.Keyword.intern(null, "sn");
	}

	public SnSelector() {
	}

	public override object invoke(object x) {
		return ((clojure.lang.IFn)(object)this.Target).invoke(((clojure.lang.IFn)(object)SnKeyword).invoke(x));
	}

	public override bool HasArity(int x) {
		if (x != 1) {
			return false;
		}
		return true;
	}
}
