/*
 * Reducer step that appends a tractor to the accumulated collection only when it shares no card
 * with any tractor already kept; each overlap test is a TractorIntersection bound to the incoming
 * tractor.
 */
using clojure.lang;
using Magic;

public class AddNonOverlappingTractor : AFunction
{
  internal static Var IntersectionVar;
  internal static Var NotAnyVar;
  internal static Var SeqVar;
  internal static Var ConjVar;
  
  static AddNonOverlappingTractor() {
    IntersectionVar = RT.var("clojure.set", "intersection");
    NotAnyVar = RT.var("clojure.core", "not-any?");
    SeqVar = RT.var("clojure.core", "seq");
    ConjVar = RT.var("clojure.core", "conj");
  }
  
  public override object invoke(object acc, object tractor){
    var not_any = (IFn)NotAnyVar.getRawRoot();
    var overlaps = new TractorIntersection() { tractor = tractor };
    // A non-empty intersection with any kept tractor makes not-any? false, so acc is returned
    // unchanged and the tractor is dropped.
    var no_overlap = not_any.invoke(overlaps, acc);
    return RT.booleanCast(no_overlap) ? ((IFn)ConjVar.getRawRoot()).invoke(acc, tractor) : acc;
  }

  public override bool HasArity(int arity) {
    return arity == 2;
  }
}
