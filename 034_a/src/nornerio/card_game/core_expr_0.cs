/*
 * Declares update-game in nornerio.card-game.core as a multimethod. It first sets the doc metadata
 * on the var. Only when the var is unbound or holds something other than a MultiFn does it bind a
 * fresh MultiFn that dispatches through UpdateTypeSelector, and then it sets the doc again. The
 * doc says the function returns new game data, nil for an unknown type or no change, and an empty
 * map to clear the data.
 */
using clojure.lang;

namespace nornerio.card_game {
    public static class core_expr_0 {
        public static void eval() {
            Var f = RT.var("nornerio.card-game.core", "update-game");
            f.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "doc"), "接收旧对局数据、更新类型和更新数据，返回新对局数据。\n  当更新类型未识别，或判断为不需要更新时，返回 `nil`。\n  NOTE 当需要更新对局数据时，一定返回非 `nil`。如果一定要清空对局数据，返回空 map。", Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/card-game-master/src/nornerio/card_game/core.clj"}));
            Var m = f;
            bool hasRoot = m.hasRoot();
            Var update_game;
            // Keeping an existing MultiFn preserves methods already added to it, such as those
            // registered by core_expr_17 to core_expr_25.
            if (!(hasRoot ? ((IDeref)m).deref() is MultiFn : hasRoot)) {
                update_game = RT.var("nornerio.card-game.core", "update-game");
                // :default is the fallback dispatch value, and global-hierarchy backs isa-based
                // matching of dispatch values.
                update_game.bindRoot((object)new MultiFn("update-game", (IFn)((IObj)(IObj)new UpdateTypeSelector()).withMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "line"), 7, Keyword.intern(null, "column"), 4, Keyword.intern(null, "source-span"), (APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "start-line"), 7, Keyword.intern(null, "start-column"), 4, Keyword.intern(null, "end-line"), 7, Keyword.intern(null, "end-column"), 32})})), Keyword.intern(null, "default"), (IRef)RT.var("clojure.core", "global-hierarchy")));
                update_game.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "doc"), "接收旧对局数据、更新类型和更新数据，返回新对局数据。\n  当更新类型未识别，或判断为不需要更新时，返回 `nil`。\n  NOTE 当需要更新对局数据时，一定返回非 `nil`。如果一定要清空对局数据，返回空 map。", Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/card-game-master/src/nornerio/card_game/core.clj"}));
            }
            else {
                update_game = null;
            }
        }
    }
}
