/*
 * Registers VersionRangeSatisfies as the :version-range method of the cond-satisfy? multimethod.
 */
namespace nornerio.prop
{
  public static class operations_expr_31
  {
      public static void eval()
      {
          ((clojure.lang.MultiFn)clojure.lang.RT.var("nornerio.prop.operations", "cond-satisfy?").getRawRoot()).addMethod(clojure.lang.Keyword.intern(null, "version-range"), (clojure.lang.IFn)new VersionRangeSatisfies());
      }
  }
}
