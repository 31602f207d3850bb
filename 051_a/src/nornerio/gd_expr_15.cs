/*
 * Declares a load-time expression whose eval does nothing, so loading it binds no var.
 */
using clojure.lang;

namespace nornerio {
[global::Clojure.LoadAttribute(IsDir=true, Source=@"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd.cljc")]
public static class gd_expr_15 {
    public static void eval() {
    }

}

}
