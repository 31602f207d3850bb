namespace nornerio.prop
{
  public static class operations_expr_2
  {
      /// <summary>
      /// Registers the ok-str spec: a string that is not empty. The id, name and option specs alias it.
      /// </summary>
      public static void eval()
      {
          ((clojure.lang.IFn)clojure.lang.RT.var("clojure.spec.alpha", "def-impl").getRawRoot()).invoke(clojure.lang.Keyword.intern("nornerio.prop.operations", "ok-str"), clojure.lang.RT.list(clojure.lang.Symbol.intern("clojure.spec.alpha", "and"), clojure.lang.Symbol.intern("clojure.core", "string?"), clojure.lang.Symbol.intern("clojure.core", "not-empty")), ((clojure.lang.IFn)clojure.lang.RT.var("clojure.spec.alpha", "and-spec-impl").getRawRoot()).invoke(clojure.lang.RT.list(clojure.lang.Symbol.intern("clojure.core", "string?"), clojure.lang.Symbol.intern("clojure.core", "not-empty")), clojure.lang.RT.vector(clojure.lang.RT.var("clojure.core", "string?").getRawRoot(), clojure.lang.RT.var("clojure.core", "not-empty").getRawRoot()), null));
      }
  }
}
