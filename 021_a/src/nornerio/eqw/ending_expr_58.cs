/*
 * Binds the var nornerio.eqw.ending/advance to a two-argument function that forwards to the
 * ending-advance multimethod, and gives the var arglists, doc string and source-position metadata.
 * The forwarding function dereferences ending-advance on every call, so advance sees methods added
 * later or a rebinding.
 */
using clojure.lang;

using xP = Magic.Constants;

public class EndingAdvance : AFunction
{
    #region Keyword/Symbol/Var declarations
 internal static Var EndingAdvanceVar;

        #endregion

    #region Constructors

    static EndingAdvance()
    {
        EndingAdvanceVar = RT.var("nornerio.eqw.ending", "ending-advance");
    }

    public EndingAdvance()
    {
    }

    #endregion

    public override object invoke(object state, object move)
    {
        // getRawRoot reads the var's root each time instead of keeping the function captured at
        // load.
        return ((IFn)EndingAdvanceVar.getRawRoot()).invoke(state, move);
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
    public static class ending_expr_58
    {
        public static void eval()
        {
            var f = RT.var("nornerio.eqw.ending", "advance");
            // bindRoot replaces any earlier root, so running eval again installs a fresh
            // forwarding instance.
            f.bindRoot(new EndingAdvance());
            // setMeta replaces the var's whole metadata map, so any earlier metadata on advance is
            // dropped. The doc string says the function advances the :end phase by delegating to
            // ending-advance.
            f.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(
                                                   Keyword.intern(null, "arglists"),    PersistentList.create(new object[]{(APersistentVector)RT.vector(new object[]{Symbol.intern(null, "state"),
                                        Symbol.intern(null, "move")})}),
                                                   Keyword.intern(null, "doc"),         "推进 :end 阶段，委托给 ending-advance",
                                                   Keyword.intern(null, "source-span"), (APersistentMap)RT.mapUniqueKeys(
                                                                     Keyword.intern(null, "start-line"),   1036,
                                                                     Keyword.intern(null, "start-column"), 2,
                                                                     Keyword.intern(null, "end-line"),     1039,
                                                                     Keyword.intern(null, "end-column"),   31),
                                                   Keyword.intern(null, "column"),      2,
                                                   Keyword.intern(null, "line"),        1036,
                                                   Keyword.intern(null, "file"),        "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/ending.cljc"));
        }
    }
}
