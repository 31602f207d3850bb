/*
 * Builds the entity-render system map from three computed entries, for the render tree, the
 * renderer map and the effect builder, plus an event table that routes :event-id/render to the
 * render function. Each computed entry wraps a selector with fun-wrapper, then trace-wrapper with
 * nil, then cache-wrapper with its dependency function, all from the zalnotia.fun-map wrapper
 * namespace. fun-map is then applied to the assembled map.
 */
using clojure.lang;

namespace nornerio.client
{
    public static class entity_render_expr_5
    {
        /// <summary>
        /// The render var's root is read once while the map is built, so entity_render_expr_4.eval
        /// must run first, and later rebinding render does not change the handler stored here.
        /// </summary>
        public static void eval()
        {
            var v = RT.var("nornerio.client.entity-render", "system-map");
            // The entry keys match what RenderFunction reads from its context: plain :render-tree
            // and the namespaced render/renderer-map and render/create-effect.
            v.bindRoot(((IFn)(object)RT.var("zalnotia.fun-map", "fun-map").getRawRoot()).invoke((object)(APersistentMap)(object)RT.mapUniqueKeys(new object[] {
                Keyword.intern((string)null, "render-tree"),
                ((IFn)(object)RT.var("zalnotia.fun-map.wrapper", "cache-wrapper").getRawRoot()).invoke((object)((IFn)(object)RT.var("zalnotia.fun-map.wrapper", "trace-wrapper").getRawRoot()).invoke((object)((IFn)(object)RT.var("zalnotia.fun-map.wrapper", "fun-wrapper").getRawRoot()).invoke((object)new RenderTreeSelector()), (object)null), (object)new RenderTreeDependencies()),
                Keyword.intern("render", "renderer-map"),
                ((IFn)(object)RT.var("zalnotia.fun-map.wrapper", "cache-wrapper").getRawRoot()).invoke((object)((IFn)(object)RT.var("zalnotia.fun-map.wrapper", "trace-wrapper").getRawRoot()).invoke((object)((IFn)(object)RT.var("zalnotia.fun-map.wrapper", "fun-wrapper").getRawRoot()).invoke((object)new RendererMapSelector()), (object)null), (object)new RendererMapDependencies()),
                Keyword.intern("render", "create-effect"),
                ((IFn)(object)RT.var("zalnotia.fun-map.wrapper", "cache-wrapper").getRawRoot()).invoke((object)((IFn)(object)RT.var("zalnotia.fun-map.wrapper", "trace-wrapper").getRawRoot()).invoke((object)((IFn)(object)RT.var("zalnotia.fun-map.wrapper", "fun-wrapper").getRawRoot()).invoke((object)new CreateEffectBinder()), (object)null), (object)new CreateEffectDependencies()),
                Keyword.intern((string)null, "event-fns"),
                (APersistentMap)(object)RT.mapUniqueKeys(new object[] {
                    Keyword.intern("event-id", "render"),
                    RT.var("nornerio.client.entity-render", "render").getRawRoot()
                })
            })));
            // The doc metadata lists the context keys the system expects: :db-kv, :render-entity
            // and the mk-, rm-, re-renderer and renderer-parent callbacks. It also describes the
            // :event-id/render event and states that re-renderer fires when an entity's
            // :entity-type stays the same and is non-nil.
            v.setMeta((IPersistentMap)(object)(APersistentMap)(object)RT.mapUniqueKeys(new object[] {
                Keyword.intern((string)null, "doc"),
                "context\n   * :db-kv 数据库上下文\n   * :render-entity 需要渲染的entity数据\n   * :mk-renderer 渲染器构造函数 (fn [parent-renderer entity])\n   * :rm-renderer 渲染器销毁函数 (fn [renderer])\n   * :re-renderer 渲染器更新函数 (fn [renderer parent-renderer entity])\n   *              当entity的:entity-type保持相同且非空时，触发此函数。\n   * :renderer-parent 渲染器的父节点 (fn [renderer])\n   api\n   * :event-id/render事件。产生渲染副作用，内容为依次调用mk/re/rm-renderer的结果序列。",
                Keyword.intern((string)null, "source-span"),
                (APersistentMap)(object)RT.mapUniqueKeys(new object[] {
                    Keyword.intern((string)null, "start-line"),
                    (int)119,
                    Keyword.intern((string)null, "start-column"),
                    (int)2,
                    Keyword.intern((string)null, "end-line"),
                    (int)135,
                    Keyword.intern((string)null, "end-column"),
                    (int)55
                }),
                Keyword.intern((string)null, "column"),
                (int)2,
                Keyword.intern((string)null, "line"),
                (int)119,
                Keyword.intern((string)null, "file"),
                "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio.client/entity-render-master/src/nornerio/client/entity_render.clj"
            }));
        }
    }
}
