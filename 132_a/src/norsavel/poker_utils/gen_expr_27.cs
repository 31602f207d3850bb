/*
 * Binds full-deck to a new FullDeckFn with public metadata: a single opts parameter, a doc string
 * and source location. Other code reaches the deck builder through this var once eval has run.
 */
namespace norsavel.poker_utils
{
    using Magic;
    using System.Collections;
    using clojure.lang;
    
    public static class gen_expr_27
    {
        public static void eval()
        {
            Var fnVar = RT.var("norsavel.poker-utils.gen","full-deck");
            fnVar.bindRoot(new FullDeckFn());
            // Only one arglist is recorded because FullDeckFn accepts exactly one argument.
            // Callers pass either an options map or a key/value seq, which FullDeckFn turns into a
            // map.
            fnVar.setMeta(((IPersistentMap)(((APersistentMap)(RT.mapUniqueKeys(new object[] {((Keyword)(Keyword.intern(null, "arglists"))),((PersistentList)(PersistentList.create(((IList)(new object[] {((APersistentVector)(RT.vector(new object[] {((Symbol)(Symbol.intern(null, "opts")))})))}))))),((Keyword)(Keyword.intern(null, "doc"))),"生成整副牌组。类似 `card/full-deck`，但接受更多定制选项。",((Keyword)(Keyword.intern(null, "source-span"))),((APersistentMap)(RT.mapUniqueKeys(new object[] {((Keyword)(Keyword.intern(null, "start-line"))),((object)(282)),((Keyword)(Keyword.intern(null, "start-column"))),((object)(2)),((Keyword)(Keyword.intern(null, "end-line"))),((object)(296)),((Keyword)(Keyword.intern(null, "end-column"))),((object)(70))}))),((Keyword)(Keyword.intern(null, "column"))),((object)(2)),((Keyword)(Keyword.intern(null, "line"))),((object)(282)),((Keyword)(Keyword.intern(null, "file"))),"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/poker-utils-master/src/norsavel/poker_utils/gen.cljc"}))))));
        }
    }
}
