namespace nornerio.prop
{
  public static class operations_expr_9
  {
      /// <summary>
      /// Registers the entity id spec: a lookup ref such as [:prop/id id], as resolve-resp reads it.
      /// </summary>
      public static void eval()
      {
          ((clojure.lang.IFn)clojure.lang.RT.var("clojure.spec.alpha", "def-impl").getRawRoot()).invoke(clojure.lang.Keyword.intern("entity", "id"), clojure.lang.Symbol.intern("clojure.core", "vector?"), clojure.lang.RT.var("clojure.core", "vector?").getRawRoot());
      }
  }
}
