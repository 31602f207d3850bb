/*
 * Registers camp-positions in nornerio.eqw.core by binding a new CampPositions instance as the
 * var's root and then setting its metadata. The metadata marks the var :private, gives one arity
 * of boss, players-num and camp, and carries a doc string plus source-span for tooling.
 */
using clojure.lang;

namespace nornerio.eqw {
    public static class core_expr_126 {
        public static void eval() {
            // RT.var interns the var if it does not exist yet, so this works even when nothing
            // else has named it.
            Var c10 = RT.var("nornerio.eqw.core", "camp-positions");
            // The binding comes before setMeta, so the function can be called before the metadata
            // is set.
            c10.bindRoot((object) new CampPositions());
            (c10).setMeta((IPersistentMap) (APersistentMap) RT.mapUniqueKeys((object) Keyword.intern((string) null, "private"), (object) true, (object) Keyword.intern((string) null, "arglists"), (object) PersistentList.create(new object[] {
                (APersistentVector) RT.vector(new object[] {
                    (object) Symbol.intern((string) null, "boss"),
                    (object) Symbol.intern((string) null, "players-num"),
                    (object) Symbol.intern((string) null, "camp")
                })
            }), (object) Keyword.intern((string) null, "doc"), (object) "返回指定阵营的玩家 pos 列表。camp 取 :boss 或 :challenger。", (object) Keyword.intern((string) null, "source-span"), (object) (APersistentMap) RT.mapUniqueKeys((object) Keyword.intern((string) null, "start-line"), (object) 1995, (object) Keyword.intern((string) null, "start-column"), (object) 2, (object) Keyword.intern((string) null, "end-line"), (object) 2000, (object) Keyword.intern((string) null, "end-column"), (object) 49), (object) Keyword.intern((string) null, "column"), (object) 2, (object) Keyword.intern((string) null, "line"), (object) 1995, (object) Keyword.intern((string) null, "file"), (object) "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc"));
        }
    }
}
