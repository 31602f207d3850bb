/*
 * Defines the functions of nornerio.client.entity-render and the forms that register them. A new
 * entity tree is walked beside the id tree from the previous render. For each entity,
 * CreateEffectFunction reuses, re-renders or makes a renderer. WalkRenderTreeFunction gathers the
 * renderer effects and id effects of the whole tree and queues the ids of dropped subtrees for
 * removal. IdEffectCombiner folds the id effects into updates, removes and reuses. The envt
 * function maps an old id to [entity renderer], the same shape the update entries store.
 */
using System;
using clojure.lang;

/// <summary>
/// Runs the top-level forms of nornerio.client.entity-render in order: the ns form, create-effect,
/// walk-render-tree, combine-id-effect, render and system-map.
/// </summary>
public static class EntityRenderBootstrap
{
    public static void Initialize()
    {
        // The order matters: expr_0 enters the namespace and requires zalnotia.fun-map before any
        // var of the namespace is bound.
        nornerio.client.entity_render_expr_0.eval();
        nornerio.client.entity_render_expr_1.eval();
        nornerio.client.entity_render_expr_2.eval();
        nornerio.client.entity_render_expr_3.eval();
        nornerio.client.entity_render_expr_4.eval();
        nornerio.client.entity_render_expr_5.eval();
    }
}

public class EntityRenderRequire : AFunction
{
    internal static Var ReferVar;
    internal static Var RequireVar;

    static EntityRenderRequire()
    {
        ReferVar = RT.var("clojure.core", "refer");
        RequireVar = RT.var("clojure.core", "require");
    }

    public override object invoke()
    {
        // The empty binding frame wraps refer and require, and the finally pops it even when
        // require throws, so the thread is not left with an extra frame.
        Var.pushThreadBindings(PersistentArrayMap.EMPTY);
        try
        {
            ((IFn)ReferVar.getRawRoot()).invoke(Symbol.intern((string)null, "clojure.core"));
            return ((IFn)RequireVar.getRawRoot()).invoke(RT.vector(Symbol.intern((string)null, "zalnotia.fun-map"), Keyword.intern((string)null, "refer"), RT.vector(Symbol.intern((string)null, "fun-map"), Symbol.intern((string)null, "fnk"))));
        }
        finally
        {
            Var.popThreadBindings();
        }
    }

    public override bool HasArity(int arity)
    {
        return arity == 0;
    }
}

public class EntityRenderLoadedLibs : AFunction
{
    internal static Var CommuteVar;
    internal static Var ConjVar;
    internal static Var DerefVar;

    static EntityRenderLoadedLibs()
    {
        CommuteVar = RT.var("clojure.core", "commute");
        ConjVar = RT.var("clojure.core", "conj");
        DerefVar = RT.var("clojure.core", "deref");
    }

    public override object invoke()
    {
        // *loaded-libs* holds a ref, and commute with conj adds this namespace's symbol to its
        // set; that needs the transaction entity_render_expr_0 opens.
        return ((IFn)CommuteVar.getRawRoot()).invoke(((IFn)DerefVar.getRawRoot()).invoke(RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), Symbol.intern((string)null, "nornerio.client.entity-render"));
    }

    public override bool HasArity(int arity)
    {
        return arity == 0;
    }
}

/// <summary>
/// One entity of the tree against the renderer it had: gives [id renderer effect id-effect]. An
/// entity keeps its renderer while its id and its non-nil :entity-type stay (re-renderer runs when
/// the entity or its parent changed); otherwise mk-renderer makes a new one and the old id, if any,
/// is removed. The id is the entity's :entity-id, else the one it had, else a new one.
/// </summary>
public class CreateEffectFunction : AFunction
{
    internal static Keyword EntityIdKey;
    internal static Keyword EntityTypeKey;
    internal static Var NthVar;
    internal static Var EqualVar;

    static CreateEffectFunction()
    {
        EntityIdKey = Keyword.intern((string)null, "entity-id");
        EntityTypeKey = Keyword.intern((string)null, "entity-type");
        NthVar = RT.var("clojure.core", "nth");
        EqualVar = RT.var("clojure.core", "=");
    }

    public override object invoke(object mkRenderer, object rmRenderer, object reRenderer, object rendererParent, object envt, object parent, object oldId, object entity)
    {
        IFn nth = (IFn)NthVar.getRawRoot();
        IFn equal = (IFn)EqualVar.getRawRoot();
        // parent is the enclosing [id renderer] pair; at the root it may be nil, where nth's
        // default gives a nil parentRenderer.
        object parentRenderer = nth.invoke(parent, 1L, null);
        object id = EntityIdKey.invoke(entity) ?? oldId ?? Guid.NewGuid();
        // With no oldId, old stays nil, so oldEntity and oldRenderer are nil and the new-renderer
        // branch is taken.
        object old = oldId == null ? null : ((IFn)envt).invoke(oldId);
        object oldEntity = nth.invoke(old, 0L, null);
        object oldRenderer = nth.invoke(old, 1L, null);
        object entityType = EntityTypeKey.invoke(entity);
        // All four tests must hold for reuse. For example, if :entity-id changes from 5 to 7, id
        // and oldId differ, so a fresh renderer is made and 5 is reported removed.
        if (oldRenderer != null && RT.booleanCast(equal.invoke(id, oldId)) && entityType != null && RT.booleanCast(equal.invoke(entityType, EntityTypeKey.invoke(oldEntity))))
        {
            bool moved = !RT.booleanCast(equal.invoke(((IFn)rendererParent).invoke(oldRenderer), parentRenderer));
            if (!moved && RT.booleanCast(equal.invoke(entity, oldEntity)))
            {
                // Nothing changed, so there is no effect, and the id effect only marks id as
                // reused, leaving its stored entry as it was.
                return RT.vector(id, oldRenderer, null, RT.vector(null, id, null));
            }
            // The kept renderer is re-rendered under the possibly new parent, and the update entry
            // records the new entity with the same renderer.
            object effect = ((IFn)reRenderer).invoke(oldRenderer, parentRenderer, entity);
            return RT.vector(id, oldRenderer, effect, RT.vector(RT.vector(id, RT.vector(entity, oldRenderer)), id, null));
        }
        object renderer = ((IFn)mkRenderer).invoke(parentRenderer, entity);
        // The new renderer is also the effect. The removed slot holds oldId only when an old
        // renderer existed, so a first render removes nothing.
        return RT.vector(id, renderer, renderer, RT.vector(RT.vector(id, RT.vector(entity, renderer)), null, oldRenderer == null ? null : oldId));
    }

    public override bool HasArity(int arity)
    {
        return arity == 8;
    }
}

/// <summary>
/// Walks the entity tree (entity child-tree...) beside the tree of ids it had ([id child-trees]),
/// child by child; gives [new id tree, effects, id-effects]. Children past the new ones are removed
/// with all of their ids.
/// </summary>
public class WalkRenderTreeFunction : AFunction
{
    internal static Var WalkRenderTreeVar;
    internal static Var NthVar;

    static WalkRenderTreeFunction()
    {
        WalkRenderTreeVar = RT.var("nornerio.client.entity-render", "walk-render-tree");
        NthVar = RT.var("clojure.core", "nth");
    }

    static void Removals(object tree, System.Collections.Generic.List<object> idEffects)
    {
        if (tree == null)
        {
            return;
        }
        // Removal id effects have the shape [nil nil id], and descendants follow depth first.
        idEffects.Add(RT.vector(null, null, RT.nth(tree, 0)));
        for (ISeq s = RT.seq(RT.nth(tree, 1)); s != null; s = s.next())
        {
            Removals(s.first(), idEffects);
        }
    }

    public override object invoke(object effectsUpdateFn, object parent, object renderTree, object renderEntity)
    {
        IFn nth = (IFn)NthVar.getRawRoot();
        var idEffects = new System.Collections.Generic.List<object>();
        // render-entity is the entity followed by its child trees. A nil or empty one means the
        // whole old subtree is gone: every old id is queued for removal and the new id tree is
        // nil.
        ISeq entityTree = RT.seq(renderEntity);
        if (entityTree == null)
        {
            Removals(renderTree, idEffects);
            return RT.vector(null, PersistentList.EMPTY, PersistentVector.create(idEffects));
        }
        object oldId = nth.invoke(renderTree, 0L, null);
        object oldChildren = nth.invoke(renderTree, 1L, null);
        object made = ((IFn)effectsUpdateFn).invoke(parent, oldId, entityTree.first());
        object id = nth.invoke(made, 0L, null);
        // self is passed as the parent of every child, so the children see this entity's renderer
        // through nth index 1.
        object self = RT.vector(id, nth.invoke(made, 1L, null));
        var effects = new System.Collections.Generic.List<object>();
        if (nth.invoke(made, 2L, null) != null)
        {
            effects.Add(nth.invoke(made, 2L, null));
        }
        idEffects.Add(nth.invoke(made, 3L, null));
        var childIds = new System.Collections.Generic.List<object>();
        int i = 0;
        // Children are paired with old child trees by position, and an old tree with fewer
        // children yields nil. The recursive call goes through the var, so it uses whatever
        // walk-render-tree is bound to.
        for (ISeq s = entityTree.next(); s != null; s = s.next(), i++)
        {
            object walked = ((IFn)WalkRenderTreeVar.getRawRoot()).invoke(effectsUpdateFn, self, nth.invoke(oldChildren, (long)i, null), s.first());
            childIds.Add(nth.invoke(walked, 0L, null));
            // Child effects are appended after this entity's own, so parents come before their
            // children in both lists.
            effects.AddRange(RT.seqToArray(RT.seq(nth.invoke(walked, 1L, null))) ?? new object[0]);
            idEffects.AddRange(RT.seqToArray(RT.seq(nth.invoke(walked, 2L, null))) ?? new object[0]);
        }
        // i now counts the new children. For example, three old children and two new ones leave
        // old index 2 unmatched, and its whole subtree is removed.
        for (int j = i; j < RT.count(oldChildren); j++)
        {
            Removals(RT.nth(oldChildren, j), idEffects);
        }
        // The id tree [id child-ids] is what the next render passes back in as renderTree.
        return RT.vector(RT.vector(id, PersistentVector.create(childIds)), PersistentVector.create(effects), PersistentVector.create(idEffects));
    }

    public override bool HasArity(int arity)
    {
        return arity == 4;
    }
}

/// <summary>
/// Adds one id effect [updated reused removed-id] to [updates removes reuses]: updated is an
/// [id [entity renderer]] entry of updates, removed ids gather in a vector, reused ids in a set.
/// </summary>
public class IdEffectCombiner : AFunction
{
    internal static Var NthVar;
    internal static Var ConjVar;

    static IdEffectCombiner()
    {
        NthVar = RT.var("clojure.core", "nth");
        ConjVar = RT.var("clojure.core", "conj");
    }

    public override object invoke(object combined, object idEffect)
    {
        IFn nth = (IFn)NthVar.getRawRoot();
        IFn conj = (IFn)ConjVar.getRawRoot();
        object updates = nth.invoke(combined, 0L, null);
        object removes = nth.invoke(combined, 1L, null);
        object reuses = nth.invoke(combined, 2L, null);
        object updated = nth.invoke(idEffect, 0L, null);
        object reused = nth.invoke(idEffect, 1L, null);
        object removed = nth.invoke(idEffect, 2L, null);
        // A slot grows only when the id effect fills it, starting from an empty map, vector or set
        // when combined held nil. For example, [nil 5 nil] folded into [nil nil nil] gives [nil
        // nil #{5}].
        return RT.vector(
            updated == null ? updates : conj.invoke(updates ?? PersistentArrayMap.EMPTY, updated),
            removed == null ? removes : conj.invoke(removes ?? PersistentVector.EMPTY, removed),
            reused == null ? reuses : conj.invoke(reuses ?? PersistentHashSet.EMPTY, reused));
    }

    public override bool HasArity(int arity)
    {
        return arity == 2;
    }
}

namespace nornerio.client
{
    public static class entity_render_expr_0
    {
        public static void eval()
        {
            ((IFn)RT.var("clojure.core", "in-ns").getRawRoot()).invoke(Symbol.intern((string)null, "nornerio.client.entity-render"));
            ((IFn)new EntityRenderRequire()).invoke();
            if (!Symbol.intern((string)null, "nornerio.client.entity-render").Equals(Symbol.intern((string)null, "clojure.core")))
            {
                // The two symbols here always differ, so this namespace is always recorded as
                // loaded.
                LockingTransaction.runInTransaction(new EntityRenderLoadedLibs());
            }
        }
    }

    public static class entity_render_expr_1
    {
        public static void eval()
        {
            var v = RT.var("nornerio.client.entity-render", "create-effect");
            v.bindRoot(new CreateEffectFunction());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern((string)null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern((string)null, "mk-renderer"), Symbol.intern((string)null, "rm-renderer"), Symbol.intern((string)null, "re-renderer"), Symbol.intern((string)null, "renderer-parent"), Symbol.intern((string)null, "envt"), Symbol.intern((string)null, "parent"), Symbol.intern((string)null, "old-id"), Symbol.intern((string)null, "entity")) }), Keyword.intern((string)null, "private"), Magic.Constants.True));
        }
    }

    public static class entity_render_expr_2
    {
        public static void eval()
        {
            var v = RT.var("nornerio.client.entity-render", "walk-render-tree");
            v.bindRoot(new WalkRenderTreeFunction());
            // walk-render-tree, like create-effect, is private. WalkRenderTreeFunction recurses
            // through this var, so it must be bound before the first walk.
            v.setMeta(RT.mapUniqueKeys(Keyword.intern((string)null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern((string)null, "effects-update-fn"), Symbol.intern((string)null, "parent"), Symbol.intern((string)null, "render-tree"), Symbol.intern((string)null, "render-entity")) }), Keyword.intern((string)null, "private"), Magic.Constants.True));
        }
    }
}
