/*
 * Reports whether a deal exists and no act is pending. The result is true only when :bottom-cards
 * is truthy and :next-act is nil or false, so an empty bottom-card set still counts as dealt.
 */
using System;
using clojure.lang;
public class IsTurnOverFn : AFunction, Magic.Function<bool,Object> {
  public override bool HasArity(int n) {
    if (n != 1) {
      return false;
    }
    return true;
  }
	internal static Keyword BottomCardsKeyword;
	internal static Keyword NextActKeyword;
	internal static Var NotVar;
	static IsTurnOverFn() {
		BottomCardsKeyword = Keyword.intern((String)null, "bottom-cards");
		NextActKeyword = Keyword.intern((String)null, "next-act");
		NotVar = RT.var("clojure.core", "not");
	}
  public IsTurnOverFn() {}
  public bool invokeTyped(Object state) {
    bool hasBottomCards = RT.booleanCast(((IFn)((Object)BottomCardsKeyword)).invoke(state));
    bool result;
    // Without bottom cards the answer is false at once, and :next-act is never read.
    if (!hasBottomCards) {
      result = hasBottomCards;
    } else {
      Object nextAct = ((IFn)((Object)NextActKeyword)).invoke(state);
      result = !(nextAct is bool ? (bool)nextAct : nextAct != null);
    }
    return result;
  }
  public override Object invoke(Object state) {
    // Clojure callers get the boxed Boolean constants, while typed callers can use invokeTyped
    // directly.
    return invokeTyped(state) ? (Object)Magic.Constants.True : (Object)Magic.Constants.False;
  }
}
