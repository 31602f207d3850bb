/*
 * Registers :target/user through the :user/name spec, so a target user conforms exactly as a user
 * name does.
 */
using System;
using System.IO.Compression;
using System.Numerics;
using clojure.lang;
using Magic;

namespace nornerio.prop {
public static class operations_expr_6 {
    public static void eval() {
        ((IFn)(Object)RT.var("clojure.spec.alpha", "def-impl").getRawRoot()).invoke(Keyword.intern("target", "user"), Keyword.intern("user", "name"), Keyword.intern("user", "name"));
    }
}

}
