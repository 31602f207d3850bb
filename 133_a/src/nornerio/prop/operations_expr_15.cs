namespace nornerio.prop
{
  public static class operations_expr_15
  {
      /// <summary>
      /// Binds apply-f, used wherever a response may be one item or several.
      /// </summary>
      public static void eval()
      {
          clojure.lang.Var v = clojure.lang.RT.var("nornerio.prop.operations", "apply-f");
          v.bindRoot(new SequentialMapper());
          v.setMeta(clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create(new object[]{clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "f"), clojure.lang.Symbol.intern(null, "x"))}), clojure.lang.Keyword.intern(null, "doc"), "Applies f to x, or to each element when x is sequential"}));
      }
  }
}
