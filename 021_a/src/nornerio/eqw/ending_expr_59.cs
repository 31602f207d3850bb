/*
 * Defines the dispatch function of the ending-possible-moves multimethod, which selects a method
 * by the state's :next-act value and ignores the position. eval creates the multimethod when the
 * var does not already hold one. Because creation is guarded, running eval again keeps an existing
 * MultiFn along with every method already added to it, and only the doc metadata is reset. The
 * registrations in ending_expr_60 through _70 cast this var's root to MultiFn, so this eval must
 * run before them.
 */
using clojure.lang;

using xP = Magic.Constants;

public class NextActDispatch : AFunction
{
    #region Keyword/Symbol/Var declarations
 internal static Keyword NextActKey;

        #endregion

    #region Constructors

    static NextActDispatch()
    {
        NextActKey = RT.keyword(null, "next-act");
    }

    public NextActDispatch()
    {
    }

    #endregion

    public override object invoke(object state, object _pos)
    {
        // Invoking a keyword looks that key up, so a state without :next-act dispatches on nil.
        return NextActKey.invoke(state);
    }

    public override bool HasArity(int n)
    {
        switch (n)
        {
            case 2:
                return true;
        }

        return false;
    }
}

namespace nornerio.eqw
{
    public static class ending_expr_59
    {
        public static void eval()
        {
            IPersistentMap docMeta = (IPersistentMap)(APersistentMap)RT.mapUniqueKeys(
                                                   Keyword.intern(null, "doc"),  "按 :next-act 分发的 :end 阶段行内 possible-moves 实现",
                                                   Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/ending.cljc");

            var f = RT.var("nornerio.eqw.ending", "ending-possible-moves");
            f.setMeta(docMeta);

            if (!(f.hasRoot() && f.deref() is MultiFn))
            {
                var multi = RT.var("nornerio.eqw.ending", "ending-possible-moves");
                IPersistentMap dispatchMeta = (IPersistentMap)(APersistentMap)RT.mapUniqueKeys(
                                                   Keyword.intern(null, "line"),        1043,
                                                   Keyword.intern(null, "column"),      4,
                                                   Keyword.intern(null, "source-span"), (APersistentMap)RT.mapUniqueKeys(
                                                                     Keyword.intern(null, "start-line"),   1043,
                                                                     Keyword.intern(null, "start-column"), 4,
                                                                     Keyword.intern(null, "end-line"),     1043,
                                                                     Keyword.intern(null, "end-column"),   38));
                // Dispatch values that have no method of their own fall back to :default, and isa?
                // checks use the global hierarchy.
                multi.bindRoot(new MultiFn("ending-possible-moves",
                                           (IFn)((IObj)new NextActDispatch()).withMeta(dispatchMeta),
                                           Keyword.intern(null, "default"),
                                           (IRef)RT.var("clojure.core", "global-hierarchy")));
                // The same docMeta map is applied before the guard and here, so the var ends up
                // with doc and file keys whichever path runs.
                multi.setMeta(docMeta);
            }
        }
    }
}
