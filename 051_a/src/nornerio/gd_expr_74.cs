/*
 * Creates or looks up a var in the nornerio.gd namespace, sets its root to a new
 * NextActsAfterDeclareAddBaseScore object, then attaches metadata holding its argument list, doc
 * string and source position. Running eval more than once replaces both the root and the metadata.
 */
using clojure.lang;

namespace nornerio
{
    /// <summary>
    /// Holds no state of its own; eval is its only entry point.
    /// </summary>
    public static class gd_expr_74
    {
        /// <summary>
        /// Binds next-acts-after-declare-add-base-score; the doc reads "the next action after
        /// declaring an added base score".
        /// </summary>
        public static void eval()
        {
            // RT.var interns the var, so the namespace and name strings must match exactly what
            // other code resolves.
            Var _var = RT.var("nornerio.gd", "next-acts-after-declare-add-base-score");
            // Binding before setMeta means the var already holds the new callable even if building
            // the metadata fails.
            _var.bindRoot(new NextActsAfterDeclareAddBaseScore());
            // The move argument is named _move in the arglists because only the state is read.
            _var.setMeta(RT.mapUniqueKeys(new object[]
            {
                Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList) (new object[]
                {
                    RT.vector(new object[]
                    {
                        RT.mapUniqueKeys(new object[]
                        {
                            Keyword.intern(null, "keys"), RT.vector(new object[]
                            {
                                Symbol.intern(null, "rules"), Symbol.intern(null, "players"),
                                Symbol.intern(null, "on-turn")
                            }), Keyword.intern(null, "as"), Symbol.intern(null, "_state")
                        }), Symbol.intern(null, "_move")
                    })
                })), Keyword.intern(null, "doc"), "宣布加底分后的一步动作", Keyword.intern(null, "source-span"),
                RT.mapUniqueKeys(new object[]
                {
                    Keyword.intern(null, "start-line"), 936, Keyword.intern(null, "start-column"), 2,
                    Keyword.intern(null, "end-line"), 950, Keyword.intern(null, "end-column"), 52
                }), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 936, Keyword.intern(null, "file"),
                "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd.cljc"
            }));
        }
    }
}
