/*
 * Installs an AreaWithRootFunction instance as the area-with-root var and attaches metadata whose
 * arglists describe how it is called.
 */
using clojure.lang;

namespace nornerio.integrated_client.design.game.card.card_area
{
    public static class layout_expr_29
    {
        /// <summary>
        /// 将 area-with-root 函数绑定到对应的 Var 并设置其元数据。
        /// </summary>
        public static void Evaluate()
        {
            var singleArgVar = RT.@var("nornerio.integrated-client.design.game.card.card-area.layout", "area-with-root");

            // One instance is shared by all callers and holds no per-call state. It reads
            // game-type->area-root and default-area-root only when invoked, so those vars must be
            // bound before the first call, not before this line.
            singleArgVar.bindRoot(new AreaWithRootFunction());

            // The arglists mirror the three-argument invoke: two ignored positional arguments,
            // shown as _, then a map destructured for area-id, seat and game-type and named
            // card-area.
            IPersistentMap sharedMeta = RT.mapUniqueKeys(
                Keyword.intern(null, "arglists"),
                PersistentList.create(new object[] {
                    RT.vector(
                        Symbol.intern(null, "_"),
                        Symbol.intern(null, "_"),
                        RT.mapUniqueKeys(
                            Keyword.intern(null, "keys"),
                            RT.vector(
                                Symbol.intern(null, "area-id"),
                                Symbol.intern(null, "seat"),
                                Symbol.intern(null, "game-type")
                            ),
                            Keyword.intern(null, "as"),
                            Symbol.intern(null, "card-area")
                        )
                    )
                }),
                Keyword.intern(null, "source-span"),
                RT.mapUniqueKeys(
                    Keyword.intern(null, "start-line"), 353,
                    Keyword.intern(null, "start-column"), 2,
                    Keyword.intern(null, "end-line"), 360,
                    Keyword.intern(null, "end-column"), 35
                ),
                Keyword.intern(null, "column"), 2,
                Keyword.intern(null, "line"), 353,
                Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/card_area/layout.clj"
            );

            // Set after bindRoot, and also carries the source position.
            singleArgVar.setMeta(sharedMeta);
        }
    }
}
