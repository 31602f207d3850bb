/*
 * Registers the random-uuid var in the norsavel.poker-utils.gen namespace by binding a function
 * object as its root and then attaching its metadata, in that order.
 */
namespace norsavel.poker_utils
{
    using Magic;
    using System.Collections;
    using clojure.lang;
    
    public static class gen_expr_28
    {
        /// <summary>
        /// eval must run before any caller resolves random-uuid through the var, since the var has
        /// no root value until bindRoot.
        /// </summary>
        public static void eval()
        {
            // Zero-argument helper that returns a new System.Guid on every call. Its metadata
            // carries no doc or private flag.
            Var fnVar = RT.var("norsavel.poker-utils.gen","random-uuid");
            fnVar.bindRoot(new RandomUuidFn());
            // setMeta replaces the var's whole metadata map; the arglists entry holds one empty
            // vector, so it documents only a zero-argument call.
            fnVar.setMeta(((IPersistentMap)(((APersistentMap)(RT.mapUniqueKeys(new object[] {((Keyword)(Keyword.intern(null, "arglists"))),((PersistentList)(PersistentList.create(((IList)(new object[] {((APersistentVector)(RT.vector(new object[] {})))}))))),((Keyword)(Keyword.intern(null, "source-span"))),((APersistentMap)(RT.mapUniqueKeys(new object[] {((Keyword)(Keyword.intern(null, "start-line"))),((object)(299)),((Keyword)(Keyword.intern(null, "start-column"))),((object)(5)),((Keyword)(Keyword.intern(null, "end-line"))),((object)(299)),((Keyword)(Keyword.intern(null, "end-column"))),((object)(47))}))),((Keyword)(Keyword.intern(null, "column"))),((object)(5)),((Keyword)(Keyword.intern(null, "line"))),((object)(299)),((Keyword)(Keyword.intern(null, "file"))),"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/poker-utils-master/src/norsavel/poker_utils/gen.cljc"}))))));
        }
    }
}
