/*
 * Publishes assign-cards by binding its var to a new AssignCardsFn, with a six-parameter arglist,
 * a doc string and source location; unlike the step vars, it is not private. TryAssignCardsFn
 * looks this var up and applies it, so this eval must run before try-assign-cards is called. The
 * step vars bound by the other eval methods must also be bound before either is used.
 */
namespace norsavel.poker_utils
{
    using Magic;
    using System.Collections;
    using clojure.lang;
    
    public static class gen_expr_25
    {
        public static void eval()
        {
            Var fnVar = RT.var("norsavel.poker-utils.gen","assign-cards");
            fnVar.bindRoot(new AssignCardsFn());
            // The arglist lists deck, nb-players, nb-per-player-cards, start-pos, assign-str and
            // assign-strategy in the order AssignCardsFn.invoke takes them.
            fnVar.setMeta(((IPersistentMap)(((APersistentMap)(RT.mapUniqueKeys(new object[] {((Keyword)(Keyword.intern(null, "arglists"))),((PersistentList)(PersistentList.create(((IList)(new object[] {((APersistentVector)(RT.vector(new object[] {((Symbol)(Symbol.intern(null, "deck"))),((Symbol)(Symbol.intern(null, "nb-players"))),((Symbol)(Symbol.intern(null, "nb-per-player-cards"))),((Symbol)(Symbol.intern(null, "start-pos"))),((Symbol)(Symbol.intern(null, "assign-str"))),((Symbol)(Symbol.intern(null, "assign-strategy")))})))}))))),((Keyword)(Keyword.intern(null, "doc"))),"做牌：\n  1. 首先按照做牌字符串发牌，考虑玩家位置和 -1，后者表示底牌。\n  2. 然后按照做牌策略发牌，只考虑玩家位置，如果玩家已经按照做牌字符串发过牌则跳过此步骤（即做牌字符串的优先级高于做牌策略）。\n  3. 发完牌后，检查所有玩家的牌数量，将多出的牌放回剩余牌组。\n  4. 最后，用剩余牌组填充各玩家剩余的牌位，拼接成最终的牌组。",((Keyword)(Keyword.intern(null, "source-span"))),((APersistentMap)(RT.mapUniqueKeys(new object[] {((Keyword)(Keyword.intern(null, "start-line"))),((object)(258)),((Keyword)(Keyword.intern(null, "start-column"))),((object)(2)),((Keyword)(Keyword.intern(null, "end-line"))),((object)(272)),((Keyword)(Keyword.intern(null, "end-column"))),((object)(71))}))),((Keyword)(Keyword.intern(null, "column"))),((object)(2)),((Keyword)(Keyword.intern(null, "line"))),((object)(258)),((Keyword)(Keyword.intern(null, "file"))),"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/poker-utils-master/src/norsavel/poker_utils/gen.cljc"}))))));
        }
    }
}
