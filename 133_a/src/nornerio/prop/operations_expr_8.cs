namespace nornerio.prop
{
  public static class operations_expr_8
  {
      /// <summary>
      /// Registers the seed selector spec: a map of seed attribute to its conditions, as seed-pred reads it.
      /// </summary>
      public static void eval()
      {
          ((clojure.lang.IFn)clojure.lang.RT.var("clojure.spec.alpha", "def-impl").getRawRoot()).invoke(clojure.lang.Keyword.intern("seed", "selector"), clojure.lang.Symbol.intern("clojure.core", "map?"), clojure.lang.RT.var("clojure.core", "map?").getRawRoot());
      }
  }
}
