/*
 * Adds `SubmitHyperlinkFunction` to the `open-hyperlink` multimethod for dispatch value
 * `:hyperlink.type/submit`.
 */
namespace nornerio.dynamic_ui {
  public static class submit_opener_expr_0 {
    public static void Register() {
      ((clojure.lang.MultiFn)(object)clojure.lang.RT.var("nornerio.hyperlink", "open-hyperlink").getRawRoot()).addMethod((object)clojure.lang.Keyword.intern("hyperlink.type", "submit"), (clojure.lang.IFn)new SubmitHyperlinkFunction());
    }
  }
}
