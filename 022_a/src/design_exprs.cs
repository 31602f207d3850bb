/*
 * Binds two UI vars and the design's list of system maps. ui-node turns a list into one node whose
 * children come from MapVar's root function over UiKey and that list. dynamic-ui-root subscribes
 * to :dynamic-ui-list, dereferences the subscription and wraps the node that ui-node builds for
 * it. The binding classes set each var's root and metadata. dynamic-ui-root resolves ui-node only
 * when it is called, so design_expr_18 must have run before the first render, while system-maps
 * gathers each design namespace's system-map at the moment design_expr_20 runs.
 */
using clojure.lang;

public partial class UiNodeMapper
{
    /// <summary>
    /// A full-size UI node holding the :ui of each entry of a dynamic UI list.
    /// </summary>
    public object invokeTyped(object uiList)
    {
        // Returns a map with the entity type, the anchor vector and the children; uiList itself is
        // not kept in the node, only what MapVar's function yields from it.
        return RT.mapUniqueKeys(EntityTypeKey, UiNodeKey, AnchorKey, RT.vector(0L, 0L, 1L, 1L), ChildrenKey, ((IFn)MapVar.getRawRoot()).invoke(UiKey, uiList));
    }
}

public partial class DynamicUiSubscriber
{
    /// <summary>
    /// The UI component of the dynamic UIs: a full-size node over the UI node of the default
    /// system's :dynamic-ui-list, re-rendered when the list changes.
    /// </summary>
    public object invokeTyped()
    {
        // uiList is what DerefVar's function returns for the subscription made on
        // DynamicUiListKey, and it is handed on unchanged to ui-node.
        object uiList = ((IFn)DerefVar.getRawRoot()).invoke(((IFn)SubscribeVar.getRawRoot()).invoke(DynamicUiListKey));
        // ui-node is looked up by name on every call, so a rebinding of that var is picked up
        // here; until design_expr_18 binds it, the root is unbound and invoking it fails.
        object node = ((IFn)RT.var("nornerio.integrated-client.design", "ui-node").getRawRoot()).invoke(uiList);
        // The ui-node result becomes the only child of an outer node that has the same entity type
        // and anchor vector as ui-node's own node.
        return RT.mapUniqueKeys(EntityTypeKey, UiNodeKey, AnchorKey, RT.vector(0L, 0L, 1L, 1L), ChildrenKey, RT.vector(node));
    }
}

namespace nornerio.integrated_client
{
    public static class design_expr_18
    {
        public static void eval()
        {
            Var v = RT.var("nornerio.integrated-client.design", "ui-node");
            v.bindRoot(new UiNodeMapper());
            v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "ui-list")) }), Keyword.intern(null, "doc"), "A full-size UI node over the :ui of each dynamic UI."));
        }
    }

    public static class design_expr_19
    {
        public static void eval()
        {
            Var v = RT.var("nornerio.integrated-client.design", "dynamic-ui-root");
            v.bindRoot(new DynamicUiSubscriber());
            v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector() }), Keyword.intern(null, "doc"), "The UI component of the dynamic UIs, over the default system's :dynamic-ui-list."));
        }
    }

    public static class design_expr_20
    {
        static readonly string[] Namespaces = {
            "nornerio.integrated-client.design.sync-context",
            "nornerio.integrated-client.design.game-protocol",
            "nornerio.integrated-client.design.game-context",
            "nornerio.integrated-client.design.sync-basic-data-after-auth",
            "nornerio.integrated-client.design.sync-event-after-auth",
            "nornerio.integrated-client.design.field-queue",
            "nornerio.integrated-client.design.game.sync-after-login",
            "nornerio.integrated-client.design.game.sync-after-queue",
            "nornerio.integrated-client.design.game.sync-backup-after-queue",
            "nornerio.integrated-client.design.game.queue-length",
            "nornerio.integrated-client.design.game.game-flow",
            "nornerio.integrated-client.design.game.game-perform",
            "nornerio.integrated-client.design.game.game-show",
            "nornerio.integrated-client.design.game.game-audio",
            "nornerio.integrated-client.design.game.game-replay",
            "nornerio.integrated-client.design.game.card",
            "nornerio.integrated-client.design.game.card-interaction",
            "nornerio.integrated-client.design.game.card.pre-out" };

        public static void eval()
        {
            Var v = RT.var("nornerio.integrated-client.design", "system-maps");
            object[] maps = new object[Namespaces.Length + 1];
            // Each system-map root is read once, here, so those namespaces must already be loaded;
            // a later rebinding of one of them does not reach system-maps. The output order
            // follows Namespaces, with the extra map last.
            for (int i = 0; i < Namespaces.Length; i++) maps[i] = RT.var(Namespaces[i], "system-map").getRawRoot();
            // The dynamic UI list is queried by the UI, so it gets a query fn over the system state.
            maps[Namespaces.Length] = RT.mapUniqueKeys(Keyword.intern(null, "query-fns"), RT.mapUniqueKeys(Keyword.intern(null, "dynamic-ui-list"), Keyword.intern(null, "dynamic-ui-list")));
            v.bindRoot(RT.vector(maps));
            v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "doc"), "The design's system maps, one per design namespace."));
        }
    }
}
