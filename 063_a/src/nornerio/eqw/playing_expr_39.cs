/*
 * Registers init-phase in the nornerio.eqw.playing namespace. Its eval step roots the var to an
 * InitPhaseFn instance and replaces its metadata with an arglist, a doc string listing the phase's
 * input fields, and the definition's source location. None of the metadata affects how the
 * function runs.
 */
using clojure.lang;

namespace nornerio.eqw
{
    /// <summary>
    /// Binds init-phase together with its documented input fields.
    /// </summary>
    public static class playing_expr_39
    {
        /// <summary>
        /// No parameters and no return value. RT.var creates the var in the namespace if it does
        /// not exist yet, so this step can run first.
        /// </summary>
        public static void eval()
        {
            // Public entry point of the phase. The doc notes that the last three fields listed
            // must come from outside the engine.
            var playing_var = RT.var("nornerio.eqw.playing", "init-phase");
            // Later derefs of the var return this InitPhaseFn instance, and a second eval swaps in
            // a new one.
            playing_var.bindRoot(new InitPhaseFn());
            // The arglist destructures only :boss and :raise-config and binds the whole map as m.
            // The doc lists eight fields: player count, a vector of hand sets, boss position, next
            // position (defaulting to the boss), main suit (nil meaning no main suit),
            // constant-main order, non-main order and play validators.
            playing_var.setMeta(RT.mapUniqueKeys(
                Keyword.intern(null, "arglists"),
                PersistentList.create(new object[]{
                    RT.vector(new object[]{
                        RT.mapUniqueKeys(
                            Keyword.intern(null, "keys"),
                            RT.vector(new object[]{
                                Symbol.intern(null, "boss"),
                                Symbol.intern(null, "raise-config")
                            }),
                            Keyword.intern(null, "as"),
                            Symbol.intern(null, "m")
                        )
                    })
                }),
                Keyword.intern(null, "doc"),
                "初始化阶段状态.\n   本阶段需要传入的字段为:\n   - `:players-num` 玩家数量\n   - `:player-cards` 玩家手牌集合的 vector\n   - `:boss` 庄家位置\n   - `:next-pos` 下一个行动的位置，默认为庄家位置\n   - `:main-suit` 主花色，为 nil 表示无主\n   - `:constant-main-order` 常主牌顺序\n   - `:non-main-order` 非主牌顺序\n   - `:play-validators` 出牌的有效性检查函数\n   其中, 后 3 个必须由外部输入, 不会由前面的阶段生成.",
                Keyword.intern(null, "source-span"),
                RT.mapUniqueKeys(
                    Keyword.intern(null, "start-line"),
                    579,
                    Keyword.intern(null, "start-column"),
                    2,
                    Keyword.intern(null, "end-line"),
                    594,
                    Keyword.intern(null, "end-column"),
                    41
                ),
                Keyword.intern(null, "column"),
                2,
                Keyword.intern(null, "line"),
                579,
                Keyword.intern(null, "file"),
                "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/playing.cljc"
            ));
        }
    }
}
