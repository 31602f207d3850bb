/*
 * Installs the public functions of the nornerio.eqw namespace. Each non-empty eval interns a var,
 * binds its root to a new instance of one function class, and replaces the var's metadata with its
 * argument list, doc string and source position. The function classes read these vars again with
 * getRawRoot on every call: cards reaches hand-of and bottom-cards-for-view, and score-ready?
 * reaches game-over?. So what matters is that every eval has run before the first call, not the
 * order among them. Evals with empty bodies change nothing.
 */
using clojure.lang;
using Runtime = clojure.lang.RT;
namespace nornerio
{
    public static class eqw_expr_99
    {
        public static void eval()
        {
var onTable = Runtime.@var("nornerio.eqw","on-table");
// RT.var returns the same interned var that other code finds by this namespace and name, so
// binding its root here is what those callers see. The bound object is a LeaderCards instance.
onTable.bindRoot(new LeaderCards());
// setMeta replaces the whole metadata map. The arglists entry only documents a destructured {:keys
// [current-round]} argument; it does not change how the bound function is called.
onTable.setMeta((APersistentMap)Runtime.mapUniqueKeys(new object[]{Keyword.intern(null,"arglists"),PersistentList.create(new object[]{Runtime.vector(new object[]{Runtime.mapUniqueKeys(new object[]{Keyword.intern(null,"keys"),Runtime.vector(new object[]{Symbol.intern(null,"current-round")})})})}),Keyword.intern(null,"doc"),"获取桌面上当前轮首家出的牌和过牌的次数，在 eqw 系列游戏中过牌次数总是 0",Keyword.intern(null,"source-span"),Runtime.mapUniqueKeys(new object[]{Keyword.intern(null,"start-line"),1308,Keyword.intern(null,"start-column"),2,Keyword.intern(null,"end-line"),1312,Keyword.intern(null,"end-column"),16}),Keyword.intern(null,"column"),2,Keyword.intern(null,"line"),1308,Keyword.intern(null,"file"),"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw.cljc"}));
        }
    }
    public static class eqw_expr_100
    {
        /// <summary>
        /// Empty body: calling it binds nothing and changes no metadata.
        /// </summary>
        public static void eval()
        {
        }
    }
    public static class eqw_expr_101
    {
        public static void eval()
        {
var onTurnMoves = Runtime.@var("nornerio.eqw","on-turn-moves");
// Each run builds a fresh TurnMovesBuilder, which keeps only static fields, so replacing the root
// loses no data.
onTurnMoves.bindRoot(new TurnMovesBuilder());
// The arglists record a map argument destructured for :current-round and :players-num and kept
// whole as state, matching the keys TurnMovesBuilder reads.
onTurnMoves.setMeta((APersistentMap)Runtime.mapUniqueKeys(new object[]{Keyword.intern(null,"arglists"),PersistentList.create(new object[]{Runtime.vector(new object[]{Runtime.mapUniqueKeys(new object[]{Keyword.intern(null,"keys"),Runtime.vector(new object[]{Symbol.intern(null,"current-round"),Symbol.intern(null,"players-num")}),Keyword.intern(null,"as"),Symbol.intern(null,"state")})})}),Keyword.intern(null,"doc"),"获取当前轮信息，包括\n   * moves，本轮每个位置的 move 列表，其中 :cards 按显示顺序排序为 vector\n   * win-pos，当前最大的位置\n   * turn-finish?，当前轮是否结束",Keyword.intern(null,"source-span"),Runtime.mapUniqueKeys(new object[]{Keyword.intern(null,"start-line"),1321,Keyword.intern(null,"start-column"),2,Keyword.intern(null,"end-line"),1333,Keyword.intern(null,"end-column"),78}),Keyword.intern(null,"column"),2,Keyword.intern(null,"line"),1321,Keyword.intern(null,"file"),"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw.cljc"}));
        }
    }
    public static class eqw_expr_102
    {
        public static void eval()
        {
        }
    }
    public static class eqw_expr_103
    {
        public static void eval()
        {
var handOf = Runtime.@var("nornerio.eqw","hand-of");
// hand-of must be bound before cards is asked for :hand, because CardsByTypeFn calls this var's
// root at that point.
handOf.bindRoot(new HandOfPositionFn());
handOf.setMeta((APersistentMap)Runtime.mapUniqueKeys(new object[]{Keyword.intern(null,"arglists"),PersistentList.create(new object[]{Runtime.vector(new object[]{Symbol.intern(null,"state"),Symbol.intern(null,"pos")})}),Keyword.intern(null,"doc"),"获取某个位置的手牌",Keyword.intern(null,"source-span"),Runtime.mapUniqueKeys(new object[]{Keyword.intern(null,"start-line"),1342,Keyword.intern(null,"start-column"),2,Keyword.intern(null,"end-line"),1345,Keyword.intern(null,"end-column"),38}),Keyword.intern(null,"column"),2,Keyword.intern(null,"line"),1342,Keyword.intern(null,"file"),"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw.cljc"}));
        }
    }
    public static class eqw_expr_104
    {
        public static void eval()
        {
// The shared BottomCardsForViewFn keeps no per-call data in fields; each call reads only the state
// passed to it.
var bottomCardsForView = Runtime.@var("nornerio.eqw","bottom-cards-for-view");
bottomCardsForView.bindRoot(new BottomCardsForViewFn());
// The :private flag hides the var from symbol resolution in other namespaces, but lookup through
// the var object still works, which is how CardsByTypeFn reaches it for :bottom.
bottomCardsForView.setMeta((APersistentMap)Runtime.mapUniqueKeys(new object[]{Keyword.intern(null,"private"),Magic.Constants.True,Keyword.intern(null,"arglists"),PersistentList.create(new object[]{Runtime.vector(new object[]{Symbol.intern(null,"state")})}),Keyword.intern(null,"doc"),"EQW/PRISAVIO declare-dealer 前（:boss 未定），接口层对查看者隐藏底牌为未知牌；\n   其它情况直接返回 state 中的 :bottom-cards（非庄家场景已由 `hide-bottom-cards` 在\n   hide-should-not-know 时 mask 过）。\n   隐藏放在接口层而非 state 层是因为：客户端收到的 state 一经隐藏就永久是未知牌，\n   本地 advance 到 declare-dealer 之后也无法复原；把规则挪到接口层，state 里始终\n   保留真实底牌，`cards :bottom` 按当前阶段决定可见性，庄家确定后自然可见。",Keyword.intern(null,"source-span"),Runtime.mapUniqueKeys(new object[]{Keyword.intern(null,"start-line"),1347,Keyword.intern(null,"start-column"),2,Keyword.intern(null,"end-line"),1360,Keyword.intern(null,"end-column"),28}),Keyword.intern(null,"column"),2,Keyword.intern(null,"line"),1347,Keyword.intern(null,"file"),"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw.cljc"}));
        }
    }
    public static class eqw_expr_105
    {
        public static void eval()
        {
        }
    }
    public static class eqw_expr_106
    {
        public static void eval()
        {
var cards = Runtime.@var("nornerio.eqw","cards");
// One CardsByTypeFn serves every card type. Its arglists describe a state plus a map with :type
// and :pos, the same keys it reads.
cards.bindRoot(new CardsByTypeFn());
cards.setMeta((APersistentMap)Runtime.mapUniqueKeys(new object[]{Keyword.intern(null,"arglists"),PersistentList.create(new object[]{Runtime.vector(new object[]{Symbol.intern(null,"state"),Runtime.mapUniqueKeys(new object[]{Keyword.intern(null,"keys"),Runtime.vector(new object[]{Symbol.intern(null,"type"),Symbol.intern(null,"pos")})})})}),Keyword.intern(null,"doc"),"返回游戏中指定类型的牌。\n   :hand — 指定位置的手牌（定主后按显示顺序排序为 vector）\n   :bottom — 底牌（接口层按阶段过滤：EQW/PRISAVIO declare-dealer 前返回未知牌，\n             其它情况返回 state 中的 :bottom-cards；详见 `bottom-cards-for-view`）\n   :score-cards — 闲家累计分牌（局内赢得的分牌 + 挖底得到的底分牌）",Keyword.intern(null,"source-span"),Runtime.mapUniqueKeys(new object[]{Keyword.intern(null,"start-line"),1388,Keyword.intern(null,"start-column"),2,Keyword.intern(null,"end-line"),1400,Keyword.intern(null,"end-column"),10}),Keyword.intern(null,"column"),2,Keyword.intern(null,"line"),1388,Keyword.intern(null,"file"),"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw.cljc"}));
        }
    }
    public static class eqw_expr_107
    {
        public static void eval()
        {
        }
    }
    public static class eqw_expr_108
    {
        public static void eval()
        {
var gameOver = Runtime.@var("nornerio.eqw","game-over?");
// ScoreReadyFn reads this var's root on every call, so rebinding game-over? here also changes the
// result of score-ready?.
gameOver.bindRoot(new GameOverPredicate());
gameOver.setMeta((APersistentMap)Runtime.mapUniqueKeys(new object[]{Keyword.intern(null,"arglists"),PersistentList.create(new object[]{Runtime.vector(new object[]{Runtime.mapUniqueKeys(new object[]{Keyword.intern(null,"keys"),Runtime.vector(new object[]{Symbol.intern(null,"phase")})})})}),Keyword.intern(null,"doc"),"游戏是否结束",Keyword.intern(null,"source-span"),Runtime.mapUniqueKeys(new object[]{Keyword.intern(null,"start-line"),1414,Keyword.intern(null,"start-column"),2,Keyword.intern(null,"end-line"),1417,Keyword.intern(null,"end-column"),16}),Keyword.intern(null,"column"),2,Keyword.intern(null,"line"),1414,Keyword.intern(null,"file"),"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw.cljc"}));
        }
    }
    public static class eqw_expr_109
    {
        public static void eval()
        {
var summary = Runtime.@var("nornerio.eqw","summary");
summary.bindRoot(new SummaryFn());
// The arglists name one state argument, matching SummaryFn's single accepted arity.
summary.setMeta((APersistentMap)Runtime.mapUniqueKeys(new object[]{Keyword.intern(null,"arglists"),PersistentList.create(new object[]{Runtime.vector(new object[]{Symbol.intern(null,"state")})}),Keyword.intern(null,"doc"),"获取游戏简要结果",Keyword.intern(null,"source-span"),Runtime.mapUniqueKeys(new object[]{Keyword.intern(null,"start-line"),1419,Keyword.intern(null,"start-column"),2,Keyword.intern(null,"end-line"),1422,Keyword.intern(null,"end-column"),20}),Keyword.intern(null,"column"),2,Keyword.intern(null,"line"),1419,Keyword.intern(null,"file"),"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw.cljc"}));
        }
    }
    public static class eqw_expr_110
    {
        public static void eval()
        {
var scoreReady = Runtime.@var("nornerio.eqw","score-ready?");
scoreReady.bindRoot(new ScoreReadyFn());
// The arglists record {:keys [next-act] :as state}, the same :next-act key that ScoreReadyFn
// checks after game-over?.
scoreReady.setMeta((APersistentMap)Runtime.mapUniqueKeys(new object[]{Keyword.intern(null,"arglists"),PersistentList.create(new object[]{Runtime.vector(new object[]{Runtime.mapUniqueKeys(new object[]{Keyword.intern(null,"keys"),Runtime.vector(new object[]{Symbol.intern(null,"next-act")}),Keyword.intern(null,"as"),Symbol.intern(null,"state")})})}),Keyword.intern(null,"doc"),"积分是否可以计算：游戏已结束，或已进入结算通知阶段（declare-end 或 declare-chong-guan）",Keyword.intern(null,"source-span"),Runtime.mapUniqueKeys(new object[]{Keyword.intern(null,"start-line"),1424,Keyword.intern(null,"start-column"),2,Keyword.intern(null,"end-line"),1428,Keyword.intern(null,"end-column"),65}),Keyword.intern(null,"column"),2,Keyword.intern(null,"line"),1424,Keyword.intern(null,"file"),"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw.cljc"}));
        }
    }
    public static class eqw_expr_111
    {
        /// <summary>
        /// Empty body; the sequence ends without binding anything further.
        /// </summary>
        public static void eval()
        {
        }
    }
}
