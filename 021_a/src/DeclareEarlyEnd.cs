/*
 * Advance step registered under :declare-early-end. It ignores the move and returns the state with
 * :next-act set to :declare-result, :next-pos set to the state's :admin-pos value and :early-end?
 * set to true. A state given as a key/value seq is first turned into a hash map.
 */
using clojure.lang;
using Magic;

public class DeclareEarlyEnd : AFunction {
	internal static Keyword DeclareResultKey;

	internal static Keyword NextPosKey;

	internal static Keyword AdminPosKey;

	internal static Keyword EarlyEndKey;

	internal static Keyword NextActKey;

	internal static Var AssocVar;

	internal static Var SeqVar;

	internal static Var SeqPredVar;

	static DeclareEarlyEnd() {
		DeclareResultKey = Keyword.intern((string)null, (string)"declare-result");
		NextPosKey = Keyword.intern((string)null, (string)"next-pos");
		AdminPosKey = Keyword.intern((string)null, (string)"admin-pos");
		EarlyEndKey = Keyword.intern((string)null, (string)"early-end?");
		NextActKey = Keyword.intern((string)null, (string)"next-act");
		AssocVar = RT.var((string)"clojure.core", (string)"assoc");
		SeqVar = RT.var((string)"clojure.core", (string)"seq");
		SeqPredVar = RT.var((string)"clojure.core", (string)"seq?");
	}

	public override object invoke(object state, object _move) {
		object stateIsSeq = ((IFn)SeqPredVar.getRawRoot()).invoke(state);
		object stateMap = ((stateIsSeq is bool) ? ((bool)stateIsSeq) : (stateIsSeq != null)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((object)(ISeq)state)) : state;
		object admin = RT.get(stateMap, AdminPosKey);
		// assoc builds a new map and leaves the caller's state unchanged; a state without
		// :admin-pos gets nil in :next-pos.
		return ((IFn)AssocVar.getRawRoot()).invoke(stateMap, NextActKey, DeclareResultKey, NextPosKey, admin, EarlyEndKey, Magic.Constants.True);
	}

	public override bool HasArity(int n) {
		if (n != 2) {
			return false;
		}
		return true;
	}

	public DeclareEarlyEnd() {
	}
}
