/// <summary>
/// Filter predicate that is true for a card exactly when sub-map? of Target and the card is nil or
/// false; Target must be set before use.
/// </summary>
public class NotSubMatcher : clojure.lang.AFunction, Magic.Function<bool, object> {
  internal static clojure.lang.Var NotVar;
  internal static clojure.lang.Var SubMapVar;
  internal object Target;

  static NotSubMatcher() {
    NotVar = clojure.lang.RT.@var("clojure.core", "not");
    SubMapVar = clojure.lang.RT.@var("nornerio.gd.combination", "sub-map?");
  }

  public NotSubMatcher() {}

  public bool invokeTyped(object card) {
    object isSubMap = ( (clojure.lang.IFn) (object) SubMapVar .getRawRoot()) .invoke(Target, card);
    return !(isSubMap is bool ? (bool) isSubMap : isSubMap != null);
  }

  /// <summary>
  /// Boxes the negated result for callers of the untyped invoke, as filter is.
  /// </summary>
  public override object invoke(object card) {
    return invokeTyped(card) ? (object) Magic.Constants.True : (object) Magic.Constants.False;
  }

  public override bool HasArity(int arity) {
    if (arity != 1) {
      return false;
    }
    return true;
  }
}
