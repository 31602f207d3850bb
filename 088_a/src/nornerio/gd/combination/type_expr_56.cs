/*
 * Binds the find-connects var to a new FindConnects and sets its metadata. The arglist is a hand
 * map destructured for universal and normal-without-king, followed by combi-type, connect-len and
 * each-point-cnt. The :doc says the function finds connected matches of a given length and width.
 * It also says every type except pass, three-with-two and the king bomb counts as connected, and
 * that runs never reach the kings.
 */
using clojure.lang;

namespace nornerio.gd.combination
{
    public static class type_expr_56
    {
        public static void eval()
        {
            var __var = RT.var("nornerio.gd.combination.type", "find-connects");
            // Callers reach FindConnects through this var, so a later rebinding of the root takes
            // effect on their next call.
            __var.bindRoot(new FindConnects());
            __var.setMeta(
                (IPersistentMap)RT.mapUniqueKeys(
                    Keyword.intern(null, "arglists"), PersistentList.create(new object[]
                    {
                        RT.vector(RT.mapUniqueKeys(Keyword.intern(null, "keys"),
                            RT.vector(Symbol.intern(null, "universal"),
                                Symbol.intern(null, "normal-without-king"))), Symbol.intern(null, "combi-type"),
            Symbol.intern(null, "connect-len"), Symbol.intern(null, "each-point-cnt"))
                    }), Keyword.intern(null, "doc"),
                    "查找指定长度、宽度的连接型匹配，除pass、三带二、天王炸之外的牌型都可以归于连接型牌型，连接不连到王",
                    Keyword.intern(null, "source-span"),
                    RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 590, Keyword.intern(null, "start-column"), 2,
                Keyword.intern(null, "end-line"), 600, Keyword.intern(null, "end-column"),
                        71),
                    Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 590, Keyword.intern(null, "file"),
                    "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/combination/type.cljc"));
        }
    }
}
