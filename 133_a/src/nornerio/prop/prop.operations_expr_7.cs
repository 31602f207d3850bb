/*
 * Registers :option/name with the keyword :nornerio.prop.operations/ok-str as both form and spec,
 * so option names share that spec.
 */
using System;
using System.IO.Compression;
using System.Numerics;
using clojure.lang;
using Magic;

namespace nornerio.prop {
public static class operations_expr_7 {
    public static void eval() {
        ((IFn)(Object)RT.var("clojure.spec.alpha", "def-impl").getRawRoot()).invoke(Keyword.intern("option", "name"), Keyword.intern("nornerio.prop.operations", "ok-str"), Keyword.intern("nornerio.prop.operations", "ok-str"));
    }
}

}
