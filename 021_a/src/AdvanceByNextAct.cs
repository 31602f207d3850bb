/*
 * Dispatch function for the ending-advance multimethod: it takes a state and a move, ignores the
 * move, and returns the state's :next-act value.
 */
using clojure.lang;
using Magic;

public class AdvanceByNextAct : AFunction {
	internal static Keyword NextActKey;

	static AdvanceByNextAct() {
		NextActKey = Keyword.intern((string)null, (string)"next-act");
	}

	public override object invoke(object state, object _move) {
		return NextActKey.invoke(state);
	}

	public override bool HasArity(int n) {
		if (n != 2) {
			return false;
		}
		return true;
	}

	public AdvanceByNextAct() {
	}
}
