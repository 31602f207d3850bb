/*
 * Fills the nornerio.integrated-client.render-root namespace: a root entity map, two tree-building
 * functions, and system-map, whose keys :dynamic-entity-tree and :render-entity each hold a
 * function wrapped by Fnk. Each expr class binds one var's root and then replaces its metadata, so
 * running a class again swaps in fresh values.
 */
using clojure.lang;

namespace nornerio.integrated_client
{
    static class RenderRootDefs
    {
        internal const string Ns = "nornerio.integrated-client.render-root";

        /// <summary>
        /// Wraps f in three layers from the inside out: fun-wrapper, then trace-wrapper with a null
        /// second argument, then cache-wrapper with deps. The caching layer is therefore outermost
        /// and is the only one given deps.
        /// </summary>
        internal static object Fnk(object f, object deps)
        {
            return ((IFn)RT.var("zalnotia.fun-map.wrapper", "cache-wrapper").getRawRoot()).invoke(((IFn)RT.var("zalnotia.fun-map.wrapper", "trace-wrapper").getRawRoot()).invoke(((IFn)RT.var("zalnotia.fun-map.wrapper", "fun-wrapper").getRawRoot()).invoke(f), null), deps);
        }
    }

    public static class render_root_expr_0
    {
        public static void eval()
        {
            Var v = RT.var(RenderRootDefs.Ns, "root");
            // The root is a plain map holding only :entity-id :root, not a function.
            v.bindRoot(RT.mapUniqueKeys(Keyword.intern(null, "entity-id"), Keyword.intern(null, "root")));
            v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "doc"), "The entity every render tree hangs from."));
        }
    }

    public static class render_root_expr_1
    {
        public static void eval()
        {
            Var v = RT.var(RenderRootDefs.Ns, "children-map->seq");
            v.bindRoot(new NodeChildrenExpander());
            // The one arglist takes a single map, destructures :children from it, and keeps the
            // whole map as e.
            v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(RT.mapUniqueKeys(Keyword.intern(null, "keys"), RT.vector(Symbol.intern(null, "children")), Keyword.intern(null, "as"), Symbol.intern(null, "e"))) }), Keyword.intern(null, "doc"), "An entity whose :children nest as maps, as the tree (entity child-tree ...)."));
        }
    }

    public static class render_root_expr_2
    {
        public static void eval()
        {
            Var v = RT.var(RenderRootDefs.Ns, "dynamic-entity-list->entity-tree");
            v.bindRoot(new EntityTreeBuilder());
            // The one arglist is [entity-list]; the var gets no :private key.
            v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "entity-list")) }), Keyword.intern(null, "doc"), "The dynamic entities' :entity trees under root."));
        }
    }

    public static class render_root_expr_3
    {
        public static void eval()
        {
            Var v = RT.var(RenderRootDefs.Ns, "system-map");
            // Each key pairs a builder function with the extractor passed to Fnk as its deps:
            // DynamicEntityListExtractor for the tree and DynamicEntityTreeExtractor for the
            // render entity.
            v.bindRoot(RT.mapUniqueKeys(
                Keyword.intern(null, "dynamic-entity-tree"), RenderRootDefs.Fnk(new DynamicEntityListToTree(), new DynamicEntityListExtractor()),
                Keyword.intern(null, "render-entity"), RenderRootDefs.Fnk(new CardRenderRootBuilder(), new DynamicEntityTreeExtractor())));
            v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "doc"), ":render-entity, what entity-render draws: root over the dynamic entities' tree and the card render."));
        }
    }
}
