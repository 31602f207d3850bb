/*
 * Looks up its argument in LookupKey and returns the found value converted to a set.
 */
using System;
using clojure.lang;
public class SetOfLookupFn : AFunction {
	internal static Var SetVar;
  public override bool HasArity(int n) {
    if (n != 1) {
      return false;
    }
    return true;
  }
  public SetOfLookupFn() {}
	/// <summary>
	/// This must be set before the first invoke; a missing entry yields nil, and set turns nil into
	/// an empty set.
	/// </summary>
	internal Object LookupKey;
  public override Object invoke(Object item) {
    return ((IFn)SetVar.getRawRoot()).invoke(RT.get(LookupKey, item));
  }
	static SetOfLookupFn() {
		SetVar = RT.var("clojure.core", "set");
	}
}
