namespace nornerio.prop {
  /// <summary>
  /// The ns form of nornerio.prop.core: enters the namespace, loads nornerio.prop.utils and adds
  /// the namespace to *loaded-libs*.
  /// </summary>
  public static class operations_expr_0 {
    public static void eval() {
      ((clojure.lang.IFn)clojure.lang.RT.@var("clojure.core", "in-ns").getRawRoot()).invoke(clojure.lang.Symbol.intern((string)null, "nornerio.prop.core"));
      new UtilsNamespaceLoader().invoke();
      clojure.lang.LockingTransaction.runInTransaction(new RefFunctions());
      }
    }
  }
