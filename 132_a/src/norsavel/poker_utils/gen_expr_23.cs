/*
 * Installs the withdraw step by binding the root of assign-cards-step-withdraw to a new
 * WithdrawExtraCardsFn. It then sets the var's metadata: a private flag, an arglist of context,
 * player-poss and nb-per-player-cards, a doc string and source location. AssignCardsFn
 * dereferences this var on every call, so eval must run before assign-cards is first used.
 */
namespace norsavel.poker_utils
{
    using Magic;
    using System.Collections;
    using clojure.lang;
    
    public static class gen_expr_23
    {
        public static void eval()
        {
            Var fnVar = RT.var("norsavel.poker-utils.gen","assign-cards-step-withdraw");
            fnVar.bindRoot(new WithdrawExtraCardsFn());
            // :private only stops other namespaces from naming the var in compiled Clojure code.
            // AssignCardsFn reaches it through RT.var, which does not check the flag.
            fnVar.setMeta(((IPersistentMap)(((APersistentMap)(RT.mapUniqueKeys(new object[] {((Keyword)(Keyword.intern(null, "private"))),((object)(Magic.Constants.True)),((Keyword)(Keyword.intern(null, "arglists"))),((PersistentList)(PersistentList.create(((IList)(new object[] {((APersistentVector)(RT.vector(new object[] {((Symbol)(Symbol.intern(null, "context"))),((Symbol)(Symbol.intern(null, "player-poss"))),((Symbol)(Symbol.intern(null, "nb-per-player-cards")))})))}))))),((Keyword)(Keyword.intern(null, "doc"))),"做牌 step3：收回多发的牌。",((Keyword)(Keyword.intern(null, "source-span"))),((APersistentMap)(RT.mapUniqueKeys(new object[] {((Keyword)(Keyword.intern(null, "start-line"))),((object)(235)),((Keyword)(Keyword.intern(null, "start-column"))),((object)(2)),((Keyword)(Keyword.intern(null, "end-line"))),((object)(245)),((Keyword)(Keyword.intern(null, "end-column"))),((object)(19))}))),((Keyword)(Keyword.intern(null, "column"))),((object)(2)),((Keyword)(Keyword.intern(null, "line"))),((object)(235)),((Keyword)(Keyword.intern(null, "file"))),"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/poker-utils-master/src/norsavel/poker_utils/gen.cljc"}))))));
        }
    }
}
