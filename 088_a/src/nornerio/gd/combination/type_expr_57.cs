/*
 * Sets up find-type-matches as a multimethod, in the same way defmulti does. The doc metadata is
 * attached first. A new MultiFn is bound only when the var does not already hold one, so running
 * eval again keeps every method already added. Dispatch goes through IdentityDispatch, which
 * returns the combination type passed first.
 */
using clojure.lang;

namespace nornerio.gd.combination
{
    public static class type_expr_57
    {
        public static void eval()
        {
            var __var = RT.var("nornerio.gd.combination.type", "find-type-matches");
            var docMeta = (IPersistentMap)RT.mapUniqueKeys(
                    Keyword.intern(null, "doc"),
                    "从一组牌中找出指定一种牌型的所有匹配\n          返回一个列表，其中的元素为 map 结构，包括:\n            :combi-type、:cards、:replace\n          这组牌找不到符合指定的牌型时，返回 nil",
                    Keyword.intern(null, "file"),
                    "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/combination/type.cljc");
            __var.setMeta(docMeta);
            bool varExistsAlready = __var.hasRoot();
            // A fresh MultiFn is created when the var is unbound or when its root is of any other
            // kind.
            if (!(varExistsAlready && __var.deref() is MultiFn))
            {
                // RT.var returns the same interned var as __var, so this line rebinds and re-tags
                // that one var.
                var multiVar = RT.var("nornerio.gd.combination.type", "find-type-matches");
                IFn dispatch = (IFn)((IObj)new IdentityDispatch()).withMeta((IPersistentMap)RT.mapUniqueKeys(
                    Keyword.intern(null, "line"), 607, Keyword.intern(null, "column"), 12,
                    Keyword.intern(null, "source-span"),
                    RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 607, Keyword.intern(null, "start-column"), 12,
                Keyword.intern(null, "end-line"), 607, Keyword.intern(null, "end-column"), 72)));
                // :default is the dispatch value of the fallback method, and isa? checks on
                // dispatch values use the global hierarchy.
                multiVar.bindRoot(new MultiFn("find-type-matches", dispatch, Keyword.intern(null, "default"),
                    RT.var("clojure.core", "global-hierarchy")));
                multiVar.setMeta(docMeta);
            }
        }
    }
}
