/*
 * Registers follow-throw-not-priority?, a private predicate in the nornerio.eqw.playing namespace,
 * by rooting its var to a FollowThrowNotPriorityFn and attaching metadata. The arglist describes
 * two map arguments. The first is a game state read for :current-round, :player-cards and
 * :players-num and bound whole as state, and the second carries :pos and :cards. Per the doc, it
 * asks whether a follower, when the leading player throws a combination, failed to play the card
 * patterns in that throw first. The metadata is descriptive only.
 */
using clojure.lang;
using Magic;

namespace nornerio.eqw
{
    /// <summary>
    /// Binds the private predicate follow-throw-not-priority? and its metadata.
    /// </summary>
    public static class playing_expr_37
    {
        /// <summary>
        /// Takes no arguments and returns nothing. Its only effect is on the shared var, so it can
        /// run more than once, and each run rebinds the root and resets the metadata.
        /// </summary>
        public static void eval()
        {
            // Bound after match-tree?. The function resolves it lazily anyway, so this order is
            // only needed before the first call.
            var playing_var = RT.var("nornerio.eqw.playing", "follow-throw-not-priority?");
            // Later derefs of the var see this FollowThrowNotPriorityFn instance, and each eval
            // installs a new one in place of the previous root.
            playing_var.bindRoot(new FollowThrowNotPriorityFn());
            // Marked private, so only code in the playing namespace is meant to call it.
            playing_var.setMeta(RT.mapUniqueKeys(
                Keyword.intern(null, "private"),
                Constants.True,
                Keyword.intern(null, "arglists"),
                PersistentList.create(new object[]{
                    RT.vector(new object[]{
                        RT.mapUniqueKeys(
                            Keyword.intern(null, "keys"),
                            RT.vector(new object[]{
                                Symbol.intern(null, "current-round"),
                                Symbol.intern(null, "player-cards"),
                                Symbol.intern(null, "players-num")
                            }),
                            Keyword.intern(null, "as"),
                            Symbol.intern(null, "state")
                        ),
                        RT.mapUniqueKeys(
                            Keyword.intern(null, "keys"),
                            RT.vector(new object[]{
                                Symbol.intern(null, "pos"),
                                Symbol.intern(null, "cards")
                            })
                        )
                    })
                }),
                Keyword.intern(null, "doc"),
                "首家甩牌时，跟牌者是否没有优先出甩牌中包含的牌型",
                Keyword.intern(null, "source-span"),
                RT.mapUniqueKeys(
                    Keyword.intern(null, "start-line"),
                    506,
                    Keyword.intern(null, "start-column"),
                    2,
                    Keyword.intern(null, "end-line"),
                    525,
                    Keyword.intern(null, "end-column"),
                    44
                ),
                Keyword.intern(null, "column"),
                2,
                Keyword.intern(null, "line"),
                506,
                Keyword.intern(null, "file"),
                "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/playing.cljc"
            ));
        }
    }
}
