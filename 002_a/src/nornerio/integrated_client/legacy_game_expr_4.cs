/*
 * Sets the root of bool-str->bool to a BoolStrConverter and attaches metadata describing it. The
 * var is looked up by namespace and name, which interns it when absent, so eval works whether or
 * not the namespace has defined it yet; running eval again replaces both the converter and the
 * metadata.
 */
using Magic;
using clojure.lang;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;



// Non User Code

namespace nornerio.integrated_client {
    // integrated_client_legacy_game_expr_4
    public static class legacy_game_expr_4 {
        // eval
        public static void eval() {
            // bool-str->bool
            var v = clojure.lang.RT.var("nornerio.integrated-client.legacy-game", "bool-str->bool");
            v.bindRoot(
              new BoolStrConverter()
            );
            // The metadata names one parameter, bool-str, and records the doc string and where the
            // definition sits in its source.
            v.setMeta(clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create((IList) new object[] {clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "bool-str"))}), clojure.lang.Keyword.intern(null, "doc"), "bool字符串转换，保持原解析逻辑", clojure.lang.Keyword.intern(null, "source-span"), clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null, "start-line"), 52, clojure.lang.Keyword.intern(null, "start-column"), 2, clojure.lang.Keyword.intern(null, "end-line"), 56, clojure.lang.Keyword.intern(null, "end-column"), 28), clojure.lang.Keyword.intern(null, "column"), 2, clojure.lang.Keyword.intern(null, "line"), 52, clojure.lang.Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/legacy_game.clj"));
        }
    }
}
