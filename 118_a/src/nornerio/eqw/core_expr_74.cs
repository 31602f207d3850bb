/*
 * Declares an eval hook whose empty body has no effect when called.
 */
using clojure.lang;
using Magic;

namespace nornerio.eqw
{
  public static class core_expr_74 {

    public static void eval() {
    }
  }
}
