/*
 * Overlap test bound to one tractor. It returns the cards that tractor shares with the argument as
 * a seq, or nil when they are disjoint, so not-any? treats any shared card as a match.
 */
using clojure.lang;
using Magic;

public class TractorIntersection : AFunction, Function<ISeq, object>
{
  internal static Var IntersectionVar;
  internal static Var SeqVar;
  internal object tractor;
  
  static TractorIntersection() {
    IntersectionVar = RT.var("clojure.set", "intersection");
    SeqVar = RT.var("clojure.core", "seq");
  }
  
  public ISeq invokeTyped(object c){
    return ((ISeq)(((IFn)SeqVar.getRawRoot()).invoke(((IFn)IntersectionVar.getRawRoot()).invoke(tractor, c))));
  }

  public override object invoke(object c){
    return invokeTyped(c);
  }

  public override bool HasArity(int arity) {
    return arity == 1;
  }
}
