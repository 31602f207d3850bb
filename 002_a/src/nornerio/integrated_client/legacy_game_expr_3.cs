/*
 * Binds the root of card-index->PokerCard to a new CardIndexConverter, then gives the var its
 * metadata. Both steps act on the same interned var, so calling eval again swaps in a fresh
 * converter and resets the metadata; code that reads the var's root afterwards gets the new
 * instance, while anything that captured the old one keeps it.
 */
using Magic;
using clojure.lang;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;



// Non User Code

namespace nornerio.integrated_client {
    // integrated_client_legacy_game_expr_3
    public static class legacy_game_expr_3 {
        // eval
        public static void eval() {
            // card-index->PokerCard
            var v = clojure.lang.RT.var("nornerio.integrated-client.legacy-game", "card-index->PokerCard");
            v.bindRoot(
              new CardIndexConverter()
            );
            // The :arglists entry holds one vector, [card-index], so the var is described as
            // taking a single argument; the doc string is kept as written.
            v.setMeta(clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create((IList) new object[] {clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "card-index"))}), clojure.lang.Keyword.intern(null, "doc"), "牌索引转换，保持原解析逻辑", clojure.lang.Keyword.intern(null, "source-span"), clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null, "start-line"), 40, clojure.lang.Keyword.intern(null, "start-column"), 2, clojure.lang.Keyword.intern(null, "end-line"), 50, clojure.lang.Keyword.intern(null, "end-column"), 40), clojure.lang.Keyword.intern(null, "column"), 2, clojure.lang.Keyword.intern(null, "line"), 40, clojure.lang.Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/legacy_game.clj"));
        }
    }
}
