/*
 * Tells whether one key has a non-nil value in the associative value held in `data`, as a
 * one-argument predicate. `SubmitHyperlinkFunction` sets `data` on a fresh instance and then
 * passes it to `every?`. `invoke` boxes the typed result into `Magic` true or false constants.
 */
using System;

public class KeyPresenceCheck : clojure.lang.AFunction, Magic.Function<bool, Object> {
  internal static clojure.lang.Var SomePredicateVar;
  internal Object data;
  static KeyPresenceCheck() {
    SomePredicateVar = clojure.lang.RT.var("clojure.core", "some?");
  }
  public KeyPresenceCheck() {
  }
  public bool invokeTyped(Object key) {
    Object s = ((clojure.lang.IFn)SomePredicateVar.getRawRoot()).invoke((object)clojure.lang.RT.get(data, key));
    // `some?` is true for any non-nil value, so a stored false still counts as present; only nil
    // or an absent key gives false.
    return s is bool ? (bool) s : s != null;
  }
  public override Object invoke(Object key) {
    return invokeTyped(key) ? (Object) Magic.Constants.True : (Object) Magic.Constants.False;
  }
  public override bool HasArity(int arity) {
    if(!(arity == 1)) 
    {
      return false;
    }
    return true;
  }
}
