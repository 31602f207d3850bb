/*
 * Defines nornerio.eqw/next-act as a NextActFunction taking a state. ActValidation reads this
 * var's root on every call, so it must be bound before any act is validated.
 */
using clojure.lang;

namespace nornerio
{
    /// <summary>
    /// Binds next-act and records the argument list and doc for tooling.
    /// </summary>
    public static class eqw_expr_14
    {
        static public void eval()
        {
            Var nextAct = RT.var("nornerio.eqw", "next-act");
            // ActValidation uses getRawRoot, so this root value, and never a thread-local binding,
            // is the next-act it calls.
            nextAct.bindRoot(new NextActFunction());
            nextAct.setMeta(RT.mapUniqueKeys(
                Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "state")) }),
                Keyword.intern(null, "doc"), "获取下一个动作",
                Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 58, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 61, Keyword.intern(null, "end-column"), 41),
                Keyword.intern(null, "column"), 2,
                Keyword.intern(null, "line"), 58,
                Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw.cljc"));
        }
    }
}
