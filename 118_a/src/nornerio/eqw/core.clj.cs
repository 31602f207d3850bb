/*
 * Creates or looks up the var camp-doomed? in nornerio.eqw.core, installs a CanRaisePredicate
 * instance as its root value, then attaches metadata, so callers who dereference the var
 * afterwards reach that function object.
 */
namespace nornerio.eqw
{
    /// <summary>
    /// Registers the var nornerio.eqw.core/camp-doomed? when this expression is evaluated. The var
    /// is marked private. Its arglists show a map destructured for can-raise? and raise-choices,
    /// plus a positions argument.
    /// </summary>
    public static class core_expr_127
    {
        /// <summary>
        /// Must run before anything calls camp-doomed? through its var, because callers that
        /// resolve it earlier do not see this instance.
        /// </summary>
        public static void eval()
        {
            {
                clojure.lang.Var fnVar = clojure.lang.RT.var("nornerio.eqw.core", "camp-doomed?");
                // The root is bound first and the metadata set second, and both replace what was
                // there before; the new metadata map is not merged with any earlier one.
                fnVar.bindRoot(new CanRaisePredicate());
                // The metadata holds the private flag, the arglists, a doc string written in
                // Chinese, and the source position of the definition.
                fnVar.setMeta((clojure.lang.IPersistentMap)(clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "private"), Magic.Constants.True, clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)new object[]{(clojure.lang.APersistentVector)clojure.lang.RT.vector(new object[]{(clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "keys"), (clojure.lang.APersistentVector)clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern(null, "can-raise?"), clojure.lang.Symbol.intern(null, "raise-choices")})}), clojure.lang.Symbol.intern(null, "positions")})}), clojure.lang.Keyword.intern(null, "doc"), "coop 下判断某阵营是否已注定失败：阵营内所有玩家都已关窗，且无人 acted（raise-choices 值 > 0）。", clojure.lang.Keyword.intern(null, "source-span"), (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "start-line"), 2002, clojure.lang.Keyword.intern(null, "start-column"), 2, clojure.lang.Keyword.intern(null, "end-line"), 2006, clojure.lang.Keyword.intern(null, "end-column"), 62}), clojure.lang.Keyword.intern(null, "column"), 2, clojure.lang.Keyword.intern(null, "line"), 2002, clojure.lang.Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc" }));
            }
        }
    }
}
