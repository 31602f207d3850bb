/// <summary>
/// Filter predicate that returns sub-map? of Pattern and the card unchanged, without coercing it to
/// a bool, so callers rely on its truthiness; Pattern must be set first.
/// </summary>
public class SubMapMatcher : clojure.lang.AFunction {
  internal static clojure.lang.Var SubMapVar;
  internal object Pattern;

  static SubMapMatcher() {
    SubMapVar = clojure.lang.RT.@var("nornerio.gd.combination", "sub-map?");
  }

  public SubMapMatcher() {}

  public override object invoke(object card) {
    return ( (clojure.lang.IFn) (object) SubMapVar .getRawRoot()) .invoke(Pattern, card);
  }

  public override bool HasArity(int arity) {
    if (arity != 1) {
      return false;
    }
    return true;
  }
}
