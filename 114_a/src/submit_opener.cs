/*
 * Two zero-argument functions carry out namespace setup for `nornerio.dynamic-ui.submit-opener`.
 * `ReferRequireLoader` refers `clojure.core` into the current namespace and requires
 * `nornerio.hyperlink`. `LoadedLibsRegistrar` adds the namespace symbol to `*loaded-libs*` and
 * must run inside a transaction. `integrated_client_expr_18` calls the loader after `in-ns`, and
 * then the registrar through `runInTransaction`.
 */
using System;

public class ReferRequireLoader : clojure.lang.AFunction {
  internal static clojure.lang.Var ReferVar;
  internal static clojure.lang.Var RequireVar;
  static ReferRequireLoader() {
    ReferVar = clojure.lang.RT.var("clojure.core", "refer");
    RequireVar = clojure.lang.RT.var("clojure.core", "require");
  }
  public ReferRequireLoader() {
  }
  public override Object invoke() {
    // An empty binding frame brackets refer and require. The `finally` pops it even when either
    // throws, keeping the thread's binding stack balanced.
    clojure.lang.Var.pushThreadBindings(clojure.lang.PersistentArrayMap.EMPTY);
    try {
      ((clojure.lang.IFn)ReferVar.getRawRoot()).invoke((object)clojure.lang.Symbol.intern((String) null, "clojure.core"));
      // Loads nornerio.hyperlink under the alias hl, whose open-hyperlink gets the submit method.
      return ((clojure.lang.IFn)RequireVar.getRawRoot()).invoke((object)clojure.lang.RT.vector(clojure.lang.Symbol.intern((String) null, "nornerio.hyperlink"), clojure.lang.Keyword.intern((String) null, "as"), clojure.lang.Symbol.intern((String) null, "hl")));
    }
    finally {
      clojure.lang.Var.popThreadBindings();
    }
  }
  /// <summary>
  /// Callable only with no arguments.
  /// </summary>
  public override bool HasArity(int arity) {
    if(!(arity == 0)) 
    {
      return false;
    }
    return true;
  }
}
public class LoadedLibsRegistrar : clojure.lang.AFunction {
  internal static clojure.lang.Var CommuteVar;
  internal static clojure.lang.Var ConjVar;
  internal static clojure.lang.Var DerefVar;
  static LoadedLibsRegistrar() {
    CommuteVar = clojure.lang.RT.var("clojure.core", "commute");
    ConjVar = clojure.lang.RT.var("clojure.core", "conj");
    DerefVar = clojure.lang.RT.var("clojure.core", "deref");
  }
  public LoadedLibsRegistrar() {
  }
  public override Object invoke() {
    {
      // Dereferencing the var yields the ref held by `*loaded-libs*`. `commute` with `conj` then
      // adds the symbol, which needs the surrounding transaction. Adding a symbol already in the
      // set leaves it unchanged.
      return ((clojure.lang.IFn)CommuteVar.getRawRoot()).invoke((object)((clojure.lang.IFn)DerefVar.getRawRoot()).invoke((object)clojure.lang.RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), (object)clojure.lang.Symbol.intern((String) null, "nornerio.dynamic-ui.submit-opener"));
    }
  }
  /// <summary>
  /// Callable only with no arguments, as `runInTransaction` invokes it.
  /// </summary>
  public override bool HasArity(int arity) {
    if(!(arity == 0)) 
    {
      return false;
    }
    return true;
  }
}
