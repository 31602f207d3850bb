/*
 * Registers the spec :prop/id with uuid?, so only UUID values conform, and nil or strings fail.
 */
using System;
using System.IO.Compression;
using System.Numerics;
using clojure.lang;
using Magic;

namespace nornerio.prop {
public static class operations_expr_4 {
    public static void eval() {
        ((IFn)(Object)RT.var("clojure.spec.alpha", "def-impl").getRawRoot()).invoke(Keyword.intern("prop", "id"), Symbol.intern("clojure.core", "uuid?"), RT.var("clojure.core", "uuid?").getRawRoot());
    }
}

}
