using System;
using clojure.lang;
/// <summary>
/// Accepts exactly two arguments and reads the next-act key from state.
/// </summary>
public class NextActFilterFn : AFunction {
  public override bool HasArity(int n) {
    if (n != 2) {
      return false;
    }
    return true;
  }
	internal static Keyword NextActKeyword;
	static NextActFilterFn() {
		NextActKeyword = Keyword.intern((String)null, "next-act");
	}
  public NextActFilterFn() {}
  /// <summary>
  /// The pending inline act as the one move, nil when none is pending.
  /// </summary>
  public override Object invoke(Object state, Object pos) {
    Object nextAct = ((IFn)((Object)NextActKeyword)).invoke(state);
    return (nextAct is bool ? (bool)nextAct : nextAct != null) ? RT.vector(RT.mapUniqueKeys(Keyword.intern(null, "act"), nextAct)) : null;
  }
}
