/*
 * Defines tractor-level, the number of pairs in a tractor, computed as (/ (count tractor) 2). It
 * binds that function as the root of the private var nornerio.eqw.core/tractor-level, together
 * with its arglist and source metadata. The closures elsewhere read this var's root on every call,
 * so the binding must happen before they run.
 */
using clojure.lang;

public class TractorLevelFn : AFunction
{
    static TractorLevelFn()
    {
        DivideVar = RT.var("clojure.core", "/");
        CountVar = RT.var("clojure.core", "count");
    }

    internal static Var DivideVar;
    internal static Var CountVar;

    public TractorLevelFn()
    {
    }

    public override object invoke(object tractor)
    {
        // Clojure division keeps exact results: 6 cards give 3 and 0 cards give 0, while an odd
        // count such as 5 gives the ratio 5/2 rather than a truncated 2.
        return ((IFn)DivideVar.getRawRoot()).invoke(RT.count(tractor), 2L);
    }

    public override bool HasArity(int n)
    {
        if (n != 1)
            return false;
        return true;
    }
}
namespace nornerio.eqw
{
    public static class core_expr_78
    {
        public static void DeclareTractorLevelMeta()
        {
            clojure.lang.Var tractorLevelVar = clojure.lang.RT.var("nornerio.eqw.core", "tractor-level");
            // bindRoot replaces any previous root, so running this again installs a fresh function
            // instance.
            tractorLevelVar.bindRoot((object)new TractorLevelFn());
            tractorLevelVar.setMeta(((clojure.lang.IPersistentMap)(global::clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern((string)null, "private"), Magic.Constants.True, global::clojure.lang.Keyword.intern((string)null, "arglists"), global::clojure.lang.PersistentList.create((System.Collections.IList)new object[] {(global::clojure.lang.APersistentVector)clojure.lang.RT.vector(new object[] {clojure.lang.Symbol.intern((string)null, "tractor")})}), global::clojure.lang.Keyword.intern((string)null, "doc"), "返回拖拉机的等级，也取对子数量", global::clojure.lang.Keyword.intern((string)null, "source-span"), ((global::clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern((string)null, "start-line"), (object)1058, global::clojure.lang.Keyword.intern((string)null, "start-column"), (object)2, global::clojure.lang.Keyword.intern((string)null, "end-line"), (object)1061, global::clojure.lang.Keyword.intern((string)null, "end-column"), (object)25)), global::clojure.lang.Keyword.intern((string)null, "column"), (object)2, global::clojure.lang.Keyword.intern((string)null, "line"), (object)1058, global::clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc")));
        }
    }
}
