/// <summary>
/// A zero-argument function that event_expr_2 runs in a transaction. Dereferencing the
/// *loaded-libs* var yields its ref, and commute then applies conj with the namespace symbol.
/// Because *loaded-libs* holds a set, running it again leaves the contents unchanged. The function
/// returns the set's new in-transaction value.
/// </summary>
public class RefOperations: clojure.lang.AFunction {
  internal static clojure.lang.Var DerefVar;
  internal static clojure.lang.Var CommuteVar;
  internal static clojure.lang.Var ConjVar;
  
  static RefOperations() {
    DerefVar = clojure.lang.RT.var("clojure.core", "deref");
    CommuteVar = clojure.lang.RT.var("clojure.core", "commute");
    ConjVar = clojure.lang.RT.var("clojure.core", "conj");
  }
  
  /// <summary>
  /// Adds nornerio.event.processor to *loaded-libs*; commute needs the transaction the caller runs it in.
  /// </summary>
  public override object invoke() {
    return ((clojure.lang.IFn)(CommuteVar.getRawRoot())).invoke(((clojure.lang.IFn)(DerefVar.getRawRoot())).invoke(clojure.lang.RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), clojure.lang.Symbol.intern(null, "nornerio.event.processor"));
  }
  
  public override bool HasArity(int arity)
  {
    if ((arity != 0)) return false;
    return true;
  }
}
