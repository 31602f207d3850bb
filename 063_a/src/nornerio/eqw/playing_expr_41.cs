/*
 * Registers lose-too-many-score?, a private predicate in the nornerio.eqw.playing namespace, by
 * rooting its var to a LoseTooManyScoreFn and attaching metadata. The metadata describes a single
 * map argument, records a destructuring default, explains the check and gives the definition's
 * source location. None of it changes how the function behaves.
 */
using clojure.lang;
using Magic;

namespace nornerio.eqw
{
    /// <summary>
    /// Binds the private predicate lose-too-many-score?, with 200 as the documented default limit.
    /// </summary>
    public static class playing_expr_41
    {
        /// <summary>
        /// Has no parameters or return value. All of its work goes into the shared var, so
        /// repeating it rebinds the root and resets the metadata.
        /// </summary>
        public static void eval()
        {
            // boss-give-up? resolves this var when it is called, so the binding must exist before
            // that function is first used.
            var playing_var = RT.var("nornerio.eqw.playing", "lose-too-many-score?");
            // The root becomes this LoseTooManyScoreFn instance, replacing whatever value was
            // bound before.
            playing_var.bindRoot(new LoseTooManyScoreFn());
            // Marks the var private with Constants.True and documents one map argument read for
            // :end-by-lose-score, :cards-score, :challenger-scorecards and :boss-bid. The :or
            // entry records the default as 200L, a long. It only describes the destructuring and
            // applies nothing by itself. The doc asks whether the boss let too many points
            // through.
            playing_var.setMeta(RT.mapUniqueKeys(
                Keyword.intern(null, "private"),
                Constants.True,
                Keyword.intern(null, "arglists"),
                PersistentList.create(new object[]
                {
                    RT.vector(new object[]
                    {
                        RT.mapUniqueKeys(
                            Keyword.intern(null, "keys"),
                            RT.vector(new object[]
                            {
                                Symbol.intern(null, "end-by-lose-score"),
                                Symbol.intern(null, "cards-score"),
                                Symbol.intern(null, "challenger-scorecards"),
                                Symbol.intern(null, "boss-bid")
                            }),
                            Keyword.intern(null, "or"),
                            RT.mapUniqueKeys(
                                Symbol.intern(null, "end-by-lose-score"),
                                200L
                            )
                        )
                    })
                }),
                Keyword.intern(null, "doc"),
                "判断是否庄家放走的分过多",
                Keyword.intern(null, "source-span"),
                RT.mapUniqueKeys(
                    Keyword.intern(null, "start-line"),
                    614,
                    Keyword.intern(null, "start-column"),
                    2,
                    Keyword.intern(null, "end-line"),
                    619,
                    Keyword.intern(null, "end-column"),
                    53
                ),
                Keyword.intern(null, "column"),
                2,
                Keyword.intern(null, "line"),
                614,
                Keyword.intern(null, "file"),
                "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/playing.cljc"
            ));
        }
    }
}
