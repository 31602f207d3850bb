/*
 * Registers the match-tree? predicate in the nornerio.eqw.playing namespace. Its single eval step
 * interns the var, roots it to a MatchTreeFn instance and then attaches metadata. The metadata
 * gives an arglist, a doc string and the definition's source location, and does not change how the
 * function runs.
 */
using clojure.lang;

namespace nornerio.eqw
{
    /// <summary>
    /// Binds match-tree? in nornerio.eqw.playing and attaches its arglists, doc and source
    /// metadata.
    /// </summary>
    public static class playing_expr_35
    {
        public static void eval()
        {
            // The var has to be bound before callers such as follow-throw-not-priority? look it up
            // through getRawRoot at call time.
            var playing_var = RT.var("nornerio.eqw.playing", "match-tree?");
            // Any later deref of the var returns this MatchTreeFn instance, and running eval again
            // swaps in a fresh instance.
            playing_var.bindRoot(new MatchTreeFn());
            // Replaces the var's metadata with this map. The first argument is destructured for
            // :cards, :children and :possible, and the second is follower-cards. Per the doc,
            // every card in :cards must be in follower-cards, :possible cards are optional, and
            // one matching child is enough. The :line and :column entries repeat the span's start,
            // 462 and 2.
            playing_var.setMeta(RT.mapUniqueKeys(
                Keyword.intern(null, "arglists"),
                PersistentList.create(new object[]{
                    RT.vector(new object[]{
                        RT.mapUniqueKeys(
                            Keyword.intern(null, "keys"),
                            RT.vector(new object[]{
                                Symbol.intern(null, "cards"),
                                Symbol.intern(null, "children"),
                                Symbol.intern(null, "possible")
                            })
                        ),
                        Symbol.intern(null, "follower-cards")
                    })
                }),
                Keyword.intern(null, "doc"),
                "判断 `follower-cards` 是否满足跟牌树 `tree`，其中跟牌树中的不同字段具有不同含义\n   * `:cards` 是必须出的牌，要求必须是 follower-cards 的子集\n   * `:possible` 是可选的牌\n   * `:children` 是跟牌树中的子节点，任意一个满足即可",
                Keyword.intern(null, "source-span"),
                RT.mapUniqueKeys(
                    Keyword.intern(null, "start-line"),
                    462,
                    Keyword.intern(null, "start-column"),
                    2,
                    Keyword.intern(null, "end-line"),
                    480,
                    Keyword.intern(null, "end-column"),
                    20
                ),
                Keyword.intern(null, "column"),
                2,
                Keyword.intern(null, "line"),
                462,
                Keyword.intern(null, "file"),
                "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/playing.cljc"
            ));
        }
    }
}
