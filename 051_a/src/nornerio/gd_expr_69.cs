/*
 * Installs OnTableCombi as the root of the nornerio.gd/on-table-combi Var and attaches its
 * metadata. That metadata is an arglist with destructured keys, a doc string and source location
 * details.
 */
using clojure.lang;

namespace nornerio
{
    public static class gd_expr_69
    {
        public static void eval()
        {
            // RT.var creates the Var when it is missing, so eval does not depend on the Var being
            // declared earlier.
            Var _var = RT.var("nornerio.gd", "on-table-combi");
            // Callers that read the root with getRawRoot at call time pick up this instance as
            // soon as it is bound.
            _var.bindRoot(new OnTableCombi());
            // setMeta replaces any earlier metadata on the Var; the arglist records a single map
            // argument destructured with :keys for rules and on-turn, matching the one-argument
            // invoke.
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
                                Symbol.intern(null, "rules"), Symbol.intern(null, "on-turn")
                            })
                        })
                    })
                })), Keyword.intern(null, "doc"), "牌桌上最近一次打出的牌型", Keyword.intern(null, "source-span"),
                RT.mapUniqueKeys(new object[]
                {
                    Keyword.intern(null, "start-line"), 879, Keyword.intern(null, "start-column"), 2,
                    Keyword.intern(null, "end-line"), 885, Keyword.intern(null, "end-column"), 74
                }), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 879, Keyword.intern(null, "file"),
                "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd.cljc"
            }));
        }
    }
}
