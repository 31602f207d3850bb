/*
 * Its eval method is empty, so loading it binds no var and changes no state.
 */
using clojure.lang;

namespace nornerio {
[global::Clojure.LoadAttribute(IsDir=true, Source=@"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd.cljc")]
public static class gd_expr_11 {
    public static void eval() {
    }

}

}
