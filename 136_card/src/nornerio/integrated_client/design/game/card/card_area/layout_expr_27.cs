/*
 * Defines gd-area-root as default-area-root merged with overrides for the :card-area-type/out and
 * :card-area-type/pre-out keys, giving each out seat its own position and rotation.
 */
using clojure.lang;

namespace nornerio.integrated_client.design.game.card.card_area
{
    /// <summary>
    /// merge is shallow, so each of the two keys replaces the default's value wholesale instead of
    /// combining nested seat maps, and every other key of default-area-root is kept.
    /// default-area-root is read once, when Evaluate runs, so it must already be bound, and
    /// rebinding it later leaves gd-area-root unchanged.
    /// </summary>
    public static class layout_expr_27
    {
        /// <summary>
        /// Under out, bottom sits at z -0.18 with no rotation, top at z 0.47 turned 180 on the
        /// second axis, right at x 0.5 turned 270, and left at x -0.5 turned 90. pre-out is a
        /// one-element vector holding the same transform as out's bottom seat. The vectors mix long
        /// and double numbers, so readers must accept both. The metadata is attached after bindRoot
        /// and records the definition's source position.
        /// </summary>
        public static void Evaluate()
        {
            // 获取目标变量：nornerio.integrated-client.design.game.card.card-area.layout/gd-area-root
            var targetVar = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "gd-area-root");

            // (merge nornerio.integrated-client.design.game.card.card-area.layout/default-area-root {...})
            var mergedMap = ((IFn)RT.@var("clojure.core", "merge")
                              .getRawRoot())
                              .invoke(
                                  RT.@var("nornerio.integrated-client.design.game.card.card-area.layout", "default-area-root").getRawRoot(),
                                  RT.mapUniqueKeys(
                                      Keyword.intern("card-area-type", "out"), RT.mapUniqueKeys(
                                          Keyword.intern(null, "bottom"), RT.mapUniqueKeys(
                                              Keyword.intern(null, "position"), RT.vector(0L, 0L, -0.18),
                                              Keyword.intern(null, "rotation"), RT.vector(0L, 0L, 0L)),
                                          Keyword.intern(null, "right"), RT.mapUniqueKeys(
                                              Keyword.intern(null, "position"), RT.vector(0.5, 0L, 0L),
                                              Keyword.intern(null, "rotation"), RT.vector(0L, 270L, 0L)),
                                          Keyword.intern(null, "top"), RT.mapUniqueKeys(
                                              Keyword.intern(null, "position"), RT.vector(0L, 0L, 0.47),
                                              Keyword.intern(null, "rotation"), RT.vector(0L, 180L, 0L)),
                                          Keyword.intern(null, "left"), RT.mapUniqueKeys(
                                              Keyword.intern(null, "position"), RT.vector(-0.5, 0L, 0L),
                                              Keyword.intern(null, "rotation"), RT.vector(0L, 90L, 0L))),
                                        Keyword.intern("card-area-type", "pre-out"), RT.vector(
                                            RT.mapUniqueKeys(
                                                Keyword.intern(null, "position"), RT.vector(0L, 0L, -0.18),
                                                Keyword.intern(null, "rotation"), RT.vector(0L, 0L, 0L)))
                                  )
                              );

            // (def gd-area-root (merge ...))
            targetVar.bindRoot(mergedMap);

            // ^{...} 元数据
            targetVar.setMeta(RT.mapUniqueKeys(
                Keyword.intern(null, "source-span"), RT.mapUniqueKeys(
                    Keyword.intern(null, "start-line"), 338,
                    Keyword.intern(null, "start-column"), 2,
                    Keyword.intern(null, "end-line"), 348,
                    Keyword.intern(null, "end-column"), 75),
                Keyword.intern(null, "column"), 2,
                Keyword.intern(null, "line"), 338,
                Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/card_area/layout.clj"
            ));
        }
    }
}
