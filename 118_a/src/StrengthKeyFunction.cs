/*
 * One-argument key function that scores a card group with cards-strength-simple under the captured
 * state; the creator assigns state, and it is passed unchanged on each call.
 */
using clojure.lang;
using Magic;

public class StrengthKeyFunction : AFunction
{
  internal static Var StrengthVar;
  internal object state;
  
  static StrengthKeyFunction() {
    StrengthVar = RT.var("nornerio.eqw.core", "cards-strength-simple");
  }
  
  public override object invoke(object cards){
    return ((IFn)StrengthVar.getRawRoot()).invoke(state, cards);
  }

  public override bool HasArity(int arity) {
    return arity == 1;
  }
}
