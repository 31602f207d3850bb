/*
 * Binds a NextPlayActs instance as the root of nornerio.gd/next-play-acts and sets its metadata.
 * The same Var is the one that the other act-computing classes read through getRawRoot.
 */
using clojure.lang;

namespace nornerio
{
    public static class gd_expr_71
    {
        public static void eval()
        {
            Var _var = RT.var("nornerio.gd", "next-play-acts");
            // Until this bindRoot runs, next-play-acts has no usable root, so the classes that
            // call it at call time depend on this eval having been run first.
            _var.bindRoot(new NextPlayActs());
            // The :private flag only limits symbol resolution from Clojure code, and the RT.var
            // lookups used elsewhere still reach the Var; the arglist names the four positional
            // parameters in the order invoke takes them.
            _var.setMeta(RT.mapUniqueKeys(new object[]
            {
                Keyword.intern(null, "private"), Magic.Constants.True, Keyword.intern(null, "arglists"),
                PersistentList.create((System.Collections.IList) (new object[]
                {
                    RT.vector(new object[]
                    {
                        Symbol.intern(null, "rules"), Symbol.intern(null, "players"), Symbol.intern(null, "on-turn"),
                        Symbol.intern(null, "pos")
                    })
                })), Keyword.intern(null, "doc"),
                "下一步要:play的acts,提取的公共函数\n  特别的，其中可能需要接风出牌，此时下一步动作是声明接风",
                Keyword.intern(null, "source-span"), RT.mapUniqueKeys(new object[]
                {
                    Keyword.intern(null, "start-line"), 896, Keyword.intern(null, "start-column"), 2,
                    Keyword.intern(null, "end-line"), 905, Keyword.intern(null, "end-column"), 55
                }), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 896, Keyword.intern(null, "file"),
                "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd.cljc"
            }));
        }
    }
}
