/*
 * Binds assign-cards-step-fill to a new FillRemainingCardsFn and sets its metadata: private, one
 * three-parameter arglist, a doc string and source location. Each eval creates a fresh instance
 * and rebinds the root, so running it again swaps the function that later assign-cards calls see.
 */
namespace norsavel.poker_utils
{
    using Magic;
    using System.Collections;
    using clojure.lang;
    
    public static class gen_expr_24
    {
        public static void eval()
        {
            Var fnVar = RT.var("norsavel.poker-utils.gen","assign-cards-step-fill");
            fnVar.bindRoot(new FillRemainingCardsFn());
            // The arglist is descriptive only; FillRemainingCardsFn.HasArity returns true for
            // three arguments and no other count.
            fnVar.setMeta(((IPersistentMap)(((APersistentMap)(RT.mapUniqueKeys(new object[] {((Keyword)(Keyword.intern(null, "private"))),((object)(Magic.Constants.True)),((Keyword)(Keyword.intern(null, "arglists"))),((PersistentList)(PersistentList.create(((IList)(new object[] {((APersistentVector)(RT.vector(new object[] {((Symbol)(Symbol.intern(null, "context"))),((Symbol)(Symbol.intern(null, "player-poss"))),((Symbol)(Symbol.intern(null, "nb-per-player-cards")))})))}))))),((Keyword)(Keyword.intern(null, "doc"))),"做牌 step4：填充剩余的牌位。",((Keyword)(Keyword.intern(null, "source-span"))),((APersistentMap)(RT.mapUniqueKeys(new object[] {((Keyword)(Keyword.intern(null, "start-line"))),((object)(247)),((Keyword)(Keyword.intern(null, "start-column"))),((object)(2)),((Keyword)(Keyword.intern(null, "end-line"))),((object)(256)),((Keyword)(Keyword.intern(null, "end-column"))),((object)(38))}))),((Keyword)(Keyword.intern(null, "column"))),((object)(2)),((Keyword)(Keyword.intern(null, "line"))),((object)(247)),((Keyword)(Keyword.intern(null, "file"))),"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/poker-utils-master/src/norsavel/poker_utils/gen.cljc"}))))));
        }
    }
}
