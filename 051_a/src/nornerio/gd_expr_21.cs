/*
 * Binds the var nornerio.gd/exchange-second-flop-card to a new SecondFlopSwapper instance and sets
 * the var's metadata. That metadata holds the arglist [player-cards inti-flop-cards], a doc string
 * and source position data. setup calls this var only when the level is decided by flop cards,
 * looking it up at call time, so this binding has to exist before such a setup call.
 */
using Magic;
using clojure.lang;

namespace nornerio
{
    public static class gd_expr_21
    {
        #region Constants

        #endregion

        public static void eval()
        {
            var ns = RT.var("nornerio.gd", "exchange-second-flop-card");
            ns.bindRoot(new SecondFlopSwapper());
            ns.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "player-cards"), Symbol.intern(null, "inti-flop-cards")) }), Keyword.intern(null, "doc"), "翻出来的第二张明牌，如果不在庄家或庄家搭档手里，则翻出第二张明牌的座位把这张牌和庄家搭档手里的最后一张牌互换\n  取搭档位置最后一张牌去换，目的是对做牌支持影响最小\n  返回换牌后的 player-cards ，是各用户手牌map,k是座位号，v是牌列表", Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 342, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 362, Keyword.intern(null, "end-column"), 28), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 342, Keyword.intern(null, "file"), @"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd.cljc"));
        }
    }
}
