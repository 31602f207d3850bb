/*
 * Binds try-assign-cards to a new TryAssignCardsFn and sets public metadata. Its arglist is deck
 * followed by & args, matching a variadic function that needs at least one argument.
 */
namespace norsavel.poker_utils
{
    using Magic;
    using System.Collections;
    using clojure.lang;
    
    public static class gen_expr_26
    {
        public static void eval()
        {
            Var fnVar = RT.var("norsavel.poker-utils.gen","try-assign-cards");
            fnVar.bindRoot(new TryAssignCardsFn());
            // The & in the arglist is only a symbol in metadata. TryAssignCardsFn.getRequiredArity
            // returning 1 is what makes deck mandatory and gathers the remaining arguments into
            // args.
            fnVar.setMeta(((IPersistentMap)(((APersistentMap)(RT.mapUniqueKeys(new object[] {((Keyword)(Keyword.intern(null, "arglists"))),((PersistentList)(PersistentList.create(((IList)(new object[] {((APersistentVector)(RT.vector(new object[] {((Symbol)(Symbol.intern(null, "deck"))),((Symbol)(Symbol.intern(null, "&"))),((Symbol)(Symbol.intern(null, "args")))})))}))))),((Keyword)(Keyword.intern(null, "doc"))),"尝试做牌，如果做牌成功则返回成功后的牌组，否则返回原牌组。",((Keyword)(Keyword.intern(null, "source-span"))),((APersistentMap)(RT.mapUniqueKeys(new object[] {((Keyword)(Keyword.intern(null, "start-line"))),((object)(274)),((Keyword)(Keyword.intern(null, "start-column"))),((object)(2)),((Keyword)(Keyword.intern(null, "end-line"))),((object)(278)),((Keyword)(Keyword.intern(null, "end-column"))),((object)(35))}))),((Keyword)(Keyword.intern(null, "column"))),((object)(2)),((Keyword)(Keyword.intern(null, "line"))),((object)(274)),((Keyword)(Keyword.intern(null, "file"))),"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/poker-utils-master/src/norsavel/poker_utils/gen.cljc"}))))));
        }
    }
}
