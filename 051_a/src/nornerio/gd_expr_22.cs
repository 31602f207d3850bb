/*
 * Binds nornerio.gd/setup to a new GameSetupFn, so calling setup with one custom-rules argument
 * builds the initial game state. It also attaches metadata: the single arglist [custom-rules], a
 * doc string listing optional rule fields such as start-pos and progress, and the source span.
 * Each eval rebinds the root, and callers that read the var at call time then get the new
 * function.
 */
using Magic;
using clojure.lang;

namespace nornerio
{
    public static class gd_expr_22
    {
        #region Constants

        #endregion

        public static void eval()
        {
            var ns = RT.var("nornerio.gd", "setup");
            ns.bindRoot(new GameSetupFn());
            ns.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "custom-rules")) }), Keyword.intern(null, "doc"), "创建牌局,自定义规则参数将与默认规则合并\n  需要翻牌定级牌的，定出级牌后的信息合入规则集rules\n  自定义规则每个字段都是可选的，包括：\n    start-pos         : 在没有进贡的时候，先出牌的座位，默认是0号位\n    progress          : 前一局传递过来的信息，支持多局的升级、进贡等特性，其结构为：\n       {:curr-camp         #{0 2}                 ; 这局轮到打哪个阵营的级牌\n        :camps-level       {#{0 2} :2             ; 各阵营的级牌 :num\n                            #{1 3} :5}\n        :pre-finish-orders [0 1 2 3]}             ; 前一局的游次，从左到右按座位从0到3排列，游次取值是0到3，比如头游为0、二游为1\n  还有其它传递给 `gen/gen-deck` 的选项\n  游戏状态由执行的move推进，每一个move操作都应是纯函数的，要在前端、后端执行结果都一致，不能带有随机性，\n  因此有随机性的发牌、翻牌要在创建游戏状态的setup步骤预先处理，后面相应的发牌、翻牌move都只简单走下流程", Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 364, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 399, Keyword.intern(null, "end-column"), 57), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 364, Keyword.intern(null, "file"), @"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd.cljc"));
        }
    }
}
