/*
 * Defines default-game-order, a map from each of 17 game-type keywords to a fixed offset that
 * GameSortIndexFunction adds to a type's queue time.
 */
using clojure.lang;

namespace nornerio.integrated_client.design
{
    public static class field_queue_expr_5
    {
        public static void eval()
        {
Var default_game_order = RT.var("nornerio.integrated-client.design.field-queue","default-game-order");
// The vector is reversed before zipmap pairs it with the unbounded range, and zipmap stops at the
// vector's length. The last keyword, :ncgz, gets 0 and the first, :gd, gets 16, so earlier-listed
// types get larger offsets; an unlisted type gets 0 through the lookup default in
// GameSortIndexFunction.
default_game_order.bindRoot(((IFn)RT.var("clojure.core","zipmap").getRawRoot()).invoke(((IFn)RT.var("clojure.core","reverse").getRawRoot()).invoke(RT.vector(Keyword.intern(null,"gd"), Keyword.intern(null,"pdk"), Keyword.intern(null,"phz"), Keyword.intern(null,"prisavio"), Keyword.intern(null,"csmj"), Keyword.intern(null,"byzp"), Keyword.intern(null,"sdh"), Keyword.intern(null,"ncmj"), Keyword.intern(null,"pdk15"), Keyword.intern(null,"ddz"), Keyword.intern(null,"hgw"), Keyword.intern(null,"welbeno"), Keyword.intern(null,"hzzzmj"), Keyword.intern(null,"edh"), Keyword.intern(null,"zzmj"), Keyword.intern(null,"eqw"), Keyword.intern(null,"ncgz"))),((IFn)RT.var("clojure.core","range").getRawRoot()).invoke()));
default_game_order.setMeta(RT.mapUniqueKeys(Keyword.intern(null,"source-span"), RT.mapUniqueKeys(Keyword.intern(null,"start-line"), 85,Keyword.intern(null,"start-column"), 2,Keyword.intern(null,"end-line"), 89,Keyword.intern(null,"end-column"), 25)
,Keyword.intern(null,"column"), 2,Keyword.intern(null,"line"), 85,Keyword.intern(null,"file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/field_queue.clj"
));
        }
    }
}
