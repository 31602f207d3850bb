/*
 * A one-argument Clojure function that returns its argument unchanged.
 */
using System;
using clojure.lang;
public class IdentityFn : AFunction {
  public override bool HasArity(int n) {
    if (n != 1) {
      return false;
    }
    return true;
  }
  public IdentityFn() {}
  public override Object invoke(Object spec) {
    return spec;
  }
}
