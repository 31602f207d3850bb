/*
 * Defines score-expanded-cfg as a fixed map of layout numbers and attaches source position
 * metadata.
 */
using clojure.lang;

namespace nornerio.integrated_client.design.game.card.card_area
{
    public static class layout_expr_31
    {
        /// <summary>
        /// unit-offset mixes a double with two longs, so code reading it must handle both numeric
        /// types. The map is persistent, so readers cannot change it in place, and only a new
        /// bindRoot replaces it. Nothing here reads another var, so this can run in any order
        /// relative to the other Evaluate methods.
        /// </summary>
        public static void Evaluate()
        {
            // 创建目标 Var 对象：nornerio.integrated-client.design.game.card.card-area.layout/score-expanded-cfg
            var targetVar = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "score-expanded-cfg");

            // 构建根绑定值：{:max-count-in-line 9 :unit-offset [0.4 1 0] :row-z-offset 0.4}
            var rootMap = RT.mapUniqueKeys(
                Keyword.intern(null, "max-count-in-line"), 9L,
                Keyword.intern(null, "unit-offset"), RT.vector(0.4, 1L, 0L),
                Keyword.intern(null, "row-z-offset"), 0.4
            );

            // 绑定根值
            targetVar.bindRoot(rootMap);

            // 构建元数据映射
            var metaMap = RT.mapUniqueKeys(
                Keyword.intern(null, "source-span"), RT.mapUniqueKeys(
                    Keyword.intern(null, "start-line"), 390,
                    Keyword.intern(null, "start-column"), 2,
                    Keyword.intern(null, "end-line"), 393,
                    Keyword.intern(null, "end-column"), 28
                ),
                Keyword.intern(null, "column"), 2,
                Keyword.intern(null, "line"), 390,
                Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/card_area/layout.clj"
            );

            // 绑定元数据
            targetVar.setMeta(metaMap);
        }
    }
}
