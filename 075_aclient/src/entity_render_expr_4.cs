/*
 * Binds the render var to RenderFunction and defines the functions that supply its context. Two
 * selectors call the db-kv entry as a function with a key, and CreateEffectBinder fixes the four
 * renderer callbacks as the leading arguments of create-effect. Each dependency class normalizes
 * its context like RenderFunction does and returns, as a vector, exactly the context entries its
 * partner reads, in the same order. The render-tree and renderer-map keys read from db-kv here are
 * the same keys RenderFunction's transaction writes.
 */
using System.Collections.Generic;
using clojure.lang;

namespace nornerio.client
{
    public static class entity_render_expr_4
    {
        /// <summary>
        /// Stores a new RenderFunction as the root of render. system-map in entity_render_expr_5
        /// reads this root while it is built, so this must run first.
        /// </summary>
        public static void eval()
        {
            var v = RT.var("nornerio.client.entity-render", "render");
            v.bindRoot(new RenderFunction());
            // The arglist documents one map argument destructured by keys, including the
            // namespaced render/ keys, plus an ignored second argument, matching RenderFunction's
            // two-argument invoke.
            v.setMeta((IPersistentMap)(object)(APersistentMap)(object)RT.mapUniqueKeys(new object[] {
                Keyword.intern((string)null, "arglists"),
                PersistentList.create((System.Collections.IList)(object)new object[] {
                    (APersistentVector)(object)RT.vector(new object[] {
                        (APersistentMap)(object)RT.mapUniqueKeys(new object[] {
                            Keyword.intern((string)null, "keys"),
                            (APersistentVector)(object)RT.vector(new object[] {
                                Symbol.intern((string)null, "render-entity"),
                                Symbol.intern((string)null, "render-tree"),
                                Symbol.intern("render", "renderer-map"),
                                Symbol.intern("render", "create-effect"),
                                Symbol.intern((string)null, "rm-renderer")
                            })
                        }),
                        Symbol.intern((string)null, "_")
                    })
                }),
                Keyword.intern((string)null, "source-span"),
                (APersistentMap)(object)RT.mapUniqueKeys(new object[] {
                    Keyword.intern((string)null, "start-line"),
                    (int)104,
                    Keyword.intern((string)null, "start-column"),
                    (int)2,
                    Keyword.intern((string)null, "end-line"),
                    (int)117,
                    Keyword.intern((string)null, "end-column"),
                    (int)60
                }),
                Keyword.intern((string)null, "column"),
                (int)2,
                Keyword.intern((string)null, "line"),
                (int)104,
                Keyword.intern((string)null, "file"),
                "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio.client/entity-render-master/src/nornerio/client/entity_render.clj"
            }));
        }
    }
}
/// <summary>
/// Takes the system directly, without the seq-to-map step the dependency classes apply. db-kv must
/// be callable, and a missing db-kv fails with a null reference when invoked.
/// </summary>
public class RenderTreeSelector : AFunction
{
    internal static Keyword DbKvKey;
    internal static Keyword RenderTreeKey;

    static RenderTreeSelector()
    {
        DbKvKey = Keyword.intern((string)null, "db-kv");
        RenderTreeKey = Keyword.intern((string)null, "render-tree");
    }

    public RenderTreeSelector() {}

    /// <summary>
    /// As in the other selectors, the second argument is ignored and only arity two is accepted.
    /// </summary>
    public override object invoke(object system, object unused)
    {
        object dbKv = RT.get(system, (object)DbKvKey);
        // Calls db-kv with the plain :render-tree keyword, the key under which RenderFunction
        // stores the walk's returned id.
        return ((IFn)dbKv).invoke((object)RenderTreeKey);
    }

    public override bool HasArity(int arity)
    {
        switch (arity)
        {
            case 2:
                return true;
            default:
                return false;
        }
    }
}
/// <summary>
/// One-argument companion handed to cache-wrapper in system-map. It returns db-kv alone in a
/// vector, the only input the selector reads.
/// </summary>
public class RenderTreeDependencies : AFunction
{
    internal static Keyword DbKvKey;
    internal static Var SeqVar;
    internal static Var SeqPredVar;

    static RenderTreeDependencies()
    {
        DbKvKey = Keyword.intern((string)null, "db-kv");
        SeqVar = RT.var("clojure.core", "seq");
        SeqPredVar = RT.var("clojure.core", "seq?");
    }

    public RenderTreeDependencies() {}

    public override APersistentVector invokeTyped(object context)
    {
        object contextArg = context;
        object isSeq = ((IFn)SeqPredVar.getRawRoot()).invoke(contextArg);
        object contextMap = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)(object)((IFn)SeqVar.getRawRoot()).invoke((object)(ISeq)contextArg)) : contextArg;
        object dbKv = RT.get(contextMap, (object)DbKvKey);
        return (APersistentVector)(object)RT.vector(new object[] {
            dbKv
        });
    }

    public override object invoke(object context)
    {
        return invokeTyped(context);
    }

    public override bool HasArity(int arity)
    {
        switch (arity)
        {
            case 1:
                return true;
            default:
                return false;
        }
    }
}
/// <summary>
/// Reads the entity-render namespaced renderer-map key from db-kv, the key RenderFunction's
/// transaction writes when the renderer map changes. system-map exposes the result under
/// render/renderer-map.
/// </summary>
public class RendererMapSelector : AFunction
{
    internal static Keyword DbKvKey;
    internal static Keyword EntityRendererMapKey;

    static RendererMapSelector()
    {
        DbKvKey = Keyword.intern((string)null, "db-kv");
        EntityRendererMapKey = Keyword.intern("nornerio.client.entity-render", "renderer-map");
    }

    public RendererMapSelector() {}

    public override object invoke(object system, object unused)
    {
        object dbKv = RT.get(system, (object)DbKvKey);
        return ((IFn)dbKv).invoke((object)EntityRendererMapKey);
    }

    public override bool HasArity(int arity)
    {
        switch (arity)
        {
            case 2:
                return true;
            default:
                return false;
        }
    }
}
/// <summary>
/// Same shape as RenderTreeDependencies, because the renderer map also depends only on db-kv.
/// </summary>
public class RendererMapDependencies : AFunction
{
    internal static Keyword DbKvKey;
    internal static Var SeqVar;
    internal static Var SeqPredVar;

    static RendererMapDependencies()
    {
        DbKvKey = Keyword.intern((string)null, "db-kv");
        SeqVar = RT.var("clojure.core", "seq");
        SeqPredVar = RT.var("clojure.core", "seq?");
    }

    public RendererMapDependencies() {}

    public override APersistentVector invokeTyped(object context)
    {
        object contextArg = context;
        object isSeq = ((IFn)SeqPredVar.getRawRoot()).invoke(contextArg);
        object contextMap = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)(object)((IFn)SeqVar.getRawRoot()).invoke((object)(ISeq)contextArg)) : contextArg;
        object dbKv = RT.get(contextMap, (object)DbKvKey);
        return (APersistentVector)(object)RT.vector(new object[] {
            dbKv
        });
    }

    public override object invoke(object context)
    {
        return invokeTyped(context);
    }

    public override bool HasArity(int arity)
    {
        switch (arity)
        {
            case 1:
                return true;
            default:
                return false;
        }
    }
}
/// <summary>
/// Builds the effect builder that RenderFunction reads as render/create-effect.
/// </summary>
public class CreateEffectBinder : AFunction
{
    internal static Keyword ReRendererKey;
    internal static Keyword MkRendererKey;
    internal static Keyword RmRendererKey;
    internal static Keyword RendererParentKey;
    internal static Var PartialVar;
    internal static Var CreateEffectVar;

    static CreateEffectBinder()
    {
        ReRendererKey = Keyword.intern((string)null, "re-renderer");
        MkRendererKey = Keyword.intern((string)null, "mk-renderer");
        RmRendererKey = Keyword.intern((string)null, "rm-renderer");
        RendererParentKey = Keyword.intern((string)null, "renderer-parent");
        PartialVar = RT.var("clojure.core", "partial");
        CreateEffectVar = RT.var("nornerio.client.entity-render", "create-effect");
    }

    public CreateEffectBinder() {}

    public override object invoke(object system, object unused)
    {
        object mkRenderer = RT.get(system, (object)MkRendererKey);
        object rmRenderer = RT.get(system, (object)RmRendererKey);
        object reRenderer = RT.get(system, (object)ReRendererKey);
        object rendererParent = RT.get(system, (object)RendererParentKey);
        // partial fixes mk, rm, re and parent as create-effect's first four arguments.
        // RenderFunction then fixes the renderer lookup as the fifth, and walk-render-tree
        // supplies the rest, so create-effect's parameter order must follow this chain. Missing
        // callbacks are fixed as nil rather than rejected.
        return ((IFn)PartialVar.getRawRoot()).invoke(CreateEffectVar.getRawRoot(), mkRenderer, rmRenderer, reRenderer, rendererParent);
    }

    public override bool HasArity(int arity)
    {
        switch (arity)
        {
            case 2:
                return true;
            default:
                return false;
        }
    }
}
public class CreateEffectDependencies : AFunction
{
    internal static Keyword ReRendererKey;
    internal static Keyword MkRendererKey;
    internal static Keyword RmRendererKey;
    internal static Keyword RendererParentKey;
    internal static Var SeqVar;
    internal static Var SeqPredVar;

    static CreateEffectDependencies()
    {
        ReRendererKey = Keyword.intern((string)null, "re-renderer");
        MkRendererKey = Keyword.intern((string)null, "mk-renderer");
        RmRendererKey = Keyword.intern((string)null, "rm-renderer");
        RendererParentKey = Keyword.intern((string)null, "renderer-parent");
        SeqVar = RT.var("clojure.core", "seq");
        SeqPredVar = RT.var("clojure.core", "seq?");
    }

    public CreateEffectDependencies() {}

    public override APersistentVector invokeTyped(object context)
    {
        object contextArg = context;
        object isSeq = ((IFn)SeqPredVar.getRawRoot()).invoke(contextArg);
        object contextMap = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)(object)((IFn)SeqVar.getRawRoot()).invoke((object)(ISeq)contextArg)) : contextArg;
        object mkRenderer = RT.get(contextMap, (object)MkRendererKey);
        object rmRenderer = RT.get(contextMap, (object)RmRendererKey);
        object reRenderer = RT.get(contextMap, (object)ReRendererKey);
        object rendererParent = RT.get(contextMap, (object)RendererParentKey);
        // Lists the four callbacks in the order CreateEffectBinder passes them, so a change to any
        // of them yields a different dependency vector.
        return (APersistentVector)(object)RT.vector(new object[] {
            mkRenderer,
            rmRenderer,
            reRenderer,
            rendererParent
        });
    }

    public override object invoke(object context)
    {
        return invokeTyped(context);
    }

    public override bool HasArity(int arity)
    {
        switch (arity)
        {
            case 1:
                return true;
            default:
                return false;
        }
    }
}
