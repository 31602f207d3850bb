/*
 * Registers :user/name with :nornerio.prop.operations/ok-str as both form and spec, which defines
 * it through that other spec.
 */
using System;
using System.IO.Compression;
using System.Numerics;
using clojure.lang;
using Magic;

namespace nornerio.prop {
public static class operations_expr_5 {
    public static void eval() {
        ((IFn)(Object)RT.var("clojure.spec.alpha", "def-impl").getRawRoot()).invoke(Keyword.intern("user", "name"), Keyword.intern("nornerio.prop.operations", "ok-str"), Keyword.intern("nornerio.prop.operations", "ok-str"));
    }
}

}
