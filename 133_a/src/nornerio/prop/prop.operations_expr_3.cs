/*
 * Registers :seed/id with the keyword :nornerio.prop.operations/ok-str as both form and spec, so
 * it is checked by the spec of that name.
 */
using System;
using System.IO.Compression;
using System.Numerics;
using clojure.lang;
using Magic;

namespace nornerio.prop {
public static class operations_expr_3 {
    public static void eval() {
        ((IFn)(Object)RT.var("clojure.spec.alpha", "def-impl").getRawRoot()).invoke(Keyword.intern("seed", "id"), Keyword.intern("nornerio.prop.operations", "ok-str"), Keyword.intern("nornerio.prop.operations", "ok-str"));
    }
}

}
