/*
 * Validates a move only while the state has a pending :next-act, passing state and move to
 * nornerio.eqw.core/admin-validate-move; otherwise it returns nil.
 */
using System;
using clojure.lang;
public class AdminMoveValidatorFn : AFunction {
  public override bool HasArity(int n) {
    if (n != 2) {
      return false;
    }
    return true;
  }
	internal static Keyword NextActKeyword;
	internal static Var AdminValidateMoveVar;
	static AdminMoveValidatorFn() {
		NextActKeyword = Keyword.intern((String)null, "next-act");
		AdminValidateMoveVar = RT.var("nornerio.eqw.core", "admin-validate-move");
	}
  public AdminMoveValidatorFn() {}
  public override Object invoke(Object state, Object move) {
    Object nextAct = ((IFn)((Object)NextActKeyword)).invoke(state);
    // A :next-act of nil or false counts as none; the var root is read on every call, so a
    // redefinition applies at once.
    return (nextAct is bool ? (bool)nextAct : nextAct != null) ? ((IFn)AdminValidateMoveVar.getRawRoot()).invoke(state, move) : null;
  }
}
