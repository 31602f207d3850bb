/*
 * Defines nornerio.eqw/end-phase? as a multimethod keyed on the :phase value of its single state
 * argument, with :default as the fallback; the :end method is added in another step.
 */
using clojure.lang;

namespace nornerio
{
    public static class eqw_expr_11
    {
        static public void eval()
        {
            IPersistentMap meta = RT.mapUniqueKeys(Keyword.intern(null, "doc"), "判断当前 `state` 是否已经结束.", Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw.cljc");
            Var multi = RT.var("nornerio.eqw", "end-phase?");
            multi.setMeta(meta);
            // Re-running leaves an existing MultiFn and its methods in place; only the metadata is
            // refreshed.
            if (!(multi.hasRoot() && multi.deref() is MultiFn))
            {
                multi = RT.var("nornerio.eqw", "end-phase?");
                multi.bindRoot(new MultiFn("end-phase?", Keyword.intern(null, "phase"), Keyword.intern(null, "default"), RT.var("clojure.core", "global-hierarchy")));
                multi.setMeta(meta);
            }
        }
    }
}
