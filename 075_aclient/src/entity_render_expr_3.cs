/*
 * Registers the private combine-id-effect var and defines the handler bound to render, which turns
 * a render context into a :db-tx transaction and a :render effect sequence. RenderFunction reads
 * its context as a map and walks the render tree with an effect builder tied to the current
 * renderer map. It then folds the per-id effects through combine-id-effect and derives the removal
 * effects and the next renderer map. Vars are resolved in the static constructor but read again on
 * each call, so entity_render_expr_3.eval must bind combine-id-effect before render first runs.
 */
using System.Collections.Generic;
using clojure.lang;

namespace nornerio.client
{
    public static class entity_render_expr_3
    {
        public static void eval()
        {
            var v = RT.var("nornerio.client.entity-render", "combine-id-effect");
            v.bindRoot(new IdEffectCombiner());
            // Marks the var private and records one arity that takes two destructured vectors.
            // RenderFunction uses it as a reduce step seeded with nil, so the first call gets nil
            // as its first argument.
            v.setMeta((IPersistentMap)(object)(APersistentMap)(object)RT.mapUniqueKeys(new object[] {
                Keyword.intern((string)null, "private"),
                Magic.Constants.True,
                Keyword.intern((string)null, "arglists"),
                PersistentList.create((System.Collections.IList)(object)new object[] {
                    (APersistentVector)(object)RT.vector(new object[] {
                        (APersistentVector)(object)RT.vector(new object[] {
                            Symbol.intern((string)null, "updates"),
                            Symbol.intern((string)null, "removes"),
                            Symbol.intern((string)null, "reuses")
                        }),
                        (APersistentVector)(object)RT.vector(new object[] {
                            Symbol.intern((string)null, "updated-id"),
                            Symbol.intern((string)null, "reused-id"),
                            Symbol.intern((string)null, "removed-id")
                        })
                    })
                }),
                Keyword.intern((string)null, "source-span"),
                (APersistentMap)(object)RT.mapUniqueKeys(new object[] {
                    Keyword.intern((string)null, "start-line"),
                    (int)86,
                    Keyword.intern((string)null, "start-column"),
                    (int)2,
                    Keyword.intern((string)null, "end-line"),
                    (int)102,
                    Keyword.intern((string)null, "end-column"),
                    (int)43
                }),
                Keyword.intern((string)null, "column"),
                (int)2,
                Keyword.intern((string)null, "line"),
                (int)86,
                Keyword.intern((string)null, "file"),
                "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio.client/entity-render-master/src/nornerio/client/entity_render.clj"
            }));
        }
    }
}
/// <summary>
/// Two-argument render handler; the second argument is never read, and HasArity accepts only two.
/// </summary>
public class RenderFunction : AFunction
{
    internal static Keyword RendererMapKey;
    internal static Keyword CreateEffectKey;
    internal static Keyword RenderEntityKey;
    internal static Keyword RenderTreeKey;
    internal static Keyword RenderKey;
    internal static Keyword DbAssocKey;
    internal static Keyword RmRendererKey;
    internal static Keyword EntityRendererMapKey;
    internal static Keyword DbTxKey;
    internal static Var NthVar;
    internal static Var MergeVar;
    internal static Var ApplyVar;
    internal static Var SecondVar;
    internal static Var NotVar;
    internal static Var ReduceVar;
    internal static Var WalkRenderTreeVar;
    internal static Var PartialVar;
    internal static Var ConcatVar;
    internal static Var CompVar;
    internal static Var SeqVar;
    internal static Var CombineIdEffectVar;
    internal static Var DissocVar;
    internal static Var MapVar;
    internal static Var SeqPredVar;
    internal static Var ConjVar;
    internal static Var GetVar;

    /// <summary>
    /// Each call reads the var roots again through getRawRoot, so rebinding one of these vars
    /// affects later calls.
    /// </summary>
    static RenderFunction()
    {
        RendererMapKey = Keyword.intern("render", "renderer-map");
        CreateEffectKey = Keyword.intern("render", "create-effect");
        RenderEntityKey = Keyword.intern((string)null, "render-entity");
        RenderTreeKey = Keyword.intern((string)null, "render-tree");
        RenderKey = Keyword.intern((string)null, "render");
        DbAssocKey = Keyword.intern("db", "assoc");
        RmRendererKey = Keyword.intern((string)null, "rm-renderer");
        EntityRendererMapKey = Keyword.intern("nornerio.client.entity-render", "renderer-map");
        DbTxKey = Keyword.intern((string)null, "db-tx");
        NthVar = RT.var("clojure.core", "nth");
        MergeVar = RT.var("clojure.core", "merge");
        ApplyVar = RT.var("clojure.core", "apply");
        SecondVar = RT.var("clojure.core", "second");
        NotVar = RT.var("clojure.core", "not");
        ReduceVar = RT.var("clojure.core", "reduce");
        WalkRenderTreeVar = RT.var("nornerio.client.entity-render", "walk-render-tree");
        PartialVar = RT.var("clojure.core", "partial");
        ConcatVar = RT.var("clojure.core", "concat");
        CompVar = RT.var("clojure.core", "comp");
        SeqVar = RT.var("clojure.core", "seq");
        CombineIdEffectVar = RT.var("nornerio.client.entity-render", "combine-id-effect");
        DissocVar = RT.var("clojure.core", "dissoc");
        MapVar = RT.var("clojure.core", "map");
        SeqPredVar = RT.var("clojure.core", "seq?");
        ConjVar = RT.var("clojure.core", "conj");
        GetVar = RT.var("clojure.core", "get");
    }

    public RenderFunction() {}

    public override APersistentMap invokeTyped(object context, object unused)
    {
        object contextArg = context;
        object isSeq = ((IFn)SeqPredVar.getRawRoot()).invoke(contextArg);
        // A seq context is read as alternating keys and values, so (:render-tree t :render-entity
        // e) becomes {:render-tree t, :render-entity e}; any other value is used as it is.
        object contextMap = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)(object)((IFn)SeqVar.getRawRoot()).invoke((object)(ISeq)contextArg)) : contextArg;
        object render_entity = RT.get(contextMap, (object)RenderEntityKey);
        object render_tree = RT.get(contextMap, (object)RenderTreeKey);
        object renderer_map = RT.get(contextMap, (object)RendererMapKey);
        object create_effect = RT.get(contextMap, (object)CreateEffectKey);
        object rm_renderer = RT.get(contextMap, (object)RmRendererKey);
        // envt looks ids up in the renderer map as it was on entry. The removal effects also use
        // it, so they still find renderers that the new map drops.
        object envt = ((IFn)PartialVar.getRawRoot()).invoke(GetVar.getRawRoot(), renderer_map);
        // create_effect receives envt first, then whatever arguments walk-render-tree passes.
        object effects_update_fn = ((IFn)PartialVar.getRawRoot()).invoke(create_effect, envt);
        object walkResult = ((IFn)WalkRenderTreeVar.getRawRoot()).invoke(effects_update_fn, (object)null, render_tree, render_entity);
        // The walk result is read by position as the id stored under :render-tree, the effect list
        // and the per-id effects; a missing slot reads as nil.
        object return_id = ((IFn)NthVar.getRawRoot()).invoke(walkResult, (object)0L, (object)null);
        object effects = ((IFn)NthVar.getRawRoot()).invoke(walkResult, (object)1L, (object)null);
        object idEffects = ((IFn)NthVar.getRawRoot()).invoke(walkResult, (object)2L, (object)null);
        // With no per-id effects the reduce returns its nil seed, so update and destroy are both
        // nil.
        object combined = ((IFn)ReduceVar.getRawRoot()).invoke(CombineIdEffectVar.getRawRoot(), (object)null, idEffects);
        object update = ((IFn)NthVar.getRawRoot()).invoke(combined, (object)0L, (object)null);
        object destroy = ((IFn)NthVar.getRawRoot()).invoke(combined, (object)1L, (object)null);
        // comp runs right to left: each destroyed id goes through envt, then second, then
        // rm_renderer. map is lazy, so rm_renderer runs only when the :render sequence is
        // consumed.
        object destroy_effects = ((IFn)MapVar.getRawRoot()).invoke((object)((IFn)CompVar.getRawRoot()).invoke(rm_renderer, SecondVar.getRawRoot(), envt), destroy);
        // apply spreads destroy as dissoc's keys. With destroy nil this is (dissoc renderer_map),
        // which returns renderer_map itself, and merging a nil update also keeps the same
        // instance.
        object remainingRenderers = ((IFn)ApplyVar.getRawRoot()).invoke(DissocVar.getRawRoot(), renderer_map, destroy);
        object newRendererMap = ((IFn)MergeVar.getRawRoot()).invoke(remainingRenderers, update);
        object[] result = new object[4];
        result[0] = DbTxKey;
        // resultSlots aliases result, so slot 1 receives the transaction vector.
        object[] resultSlots = result;
        int txIndex = 1;
        APersistentVector dbTx = (APersistentVector)(object)RT.vector(new object[] {
            (APersistentVector)(object)RT.vector(new object[] {
                DbAssocKey,
                RenderTreeKey,
                return_id
            })
        });
        // The renderer-map write is added only when newRendererMap is a different instance. With
        // nothing destroyed and a nil update, only the :render-tree write is emitted, while a
        // rebuilt map with equal contents still counts as changed.
        resultSlots[txIndex] = !object.ReferenceEquals((object)renderer_map, (object)newRendererMap) ? (object)((IFn)ConjVar.getRawRoot()).invoke((object)dbTx, (object)(APersistentVector)(object)RT.vector(new object[] {
            DbAssocKey,
            EntityRendererMapKey,
            newRendererMap
        })) : dbTx;
        result[2] = RenderKey;
        // Walk effects come first and removal effects follow them.
        result[3] = ((IFn)ConcatVar.getRawRoot()).invoke(effects, destroy_effects);
        return (APersistentMap)(object)RT.mapUniqueKeys(result);
    }

    public override object invoke(object context, object unused)
    {
        return invokeTyped(context, unused);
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
