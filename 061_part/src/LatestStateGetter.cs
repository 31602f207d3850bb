/*
 * Returns the :latest-state value of a history by calling the keyword on it; a missing key or a
 * nil history gives nil.
 */
using Magic;

public class LatestStateGetter : clojure.lang.AFunction {
	internal static clojure.lang.Keyword LatestStateKeyword;

	static LatestStateGetter() {
		LatestStateKeyword = clojure.lang.Keyword.intern(null, "latest-state");
	}

	public LatestStateGetter() {
	}

	public override object invoke(object history) {
		return ((clojure.lang.IFn)(object)LatestStateKeyword).invoke(history);
	}

	public override bool HasArity(int x) {
		if (x != 1) {
			return false;
		}
		return true;
	}
}
