/*
 * Registers the spec :nornerio.prop.operations/tx-data in the clojure.spec registry with any?, so
 * every value conforms, nil included.
 */
using System;
using System.IO.Compression;
using System.Numerics;
using clojure.lang;
using Magic;

namespace nornerio.prop {
public static class operations_expr_11 {
    public static void eval() {
        ((IFn)(Object)RT.var("clojure.spec.alpha", "def-impl").getRawRoot()).invoke(Keyword.intern("nornerio.prop.operations", "tx-data"), Symbol.intern("clojure.core", "any?"), RT.var("clojure.core", "any?").getRawRoot());
    }
}

}
