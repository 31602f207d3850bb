/*
 * A startup load step whose eval is empty and has no effect.
 */
using clojure.lang;
namespace nornerio.eqw { public static class starting_expr_4 {
  public static void eval() {
  }
}}
