/*
 * Loads the nornerio.indexer namespace: it switches into the namespace and requires its libraries,
 * then defines the tag-index functions and two event fns as vars that carry arglist and doc
 * metadata. The index is a map from each "/"-separated tag to the set of ids that contain it.
 * ids->inner-index builds the index, extend-inner-index adds derived tags, and tags->ids
 * intersects tag sets to answer a query. DbKvTagLookup partially applies tags->ids to the stored
 * index. Every fn reads the vars it calls when it is invoked, so the namespaces and vars it uses
 * must be loaded and bound before that first call.
 */
using System;
using clojure.lang;

/// <summary>
/// Runs the top-level forms of nornerio.indexer in order: the ns form, ids->inner-index,
/// extend-inner-index, init-indexer, inner-index->db and system-map.
/// </summary>
public static class IndexerBootstrap
{
    /// <summary>
    /// The order matters. The expr_0 step enters the namespace and loads clojure.set, which
    /// ExtendInnerIndex and TagsToIds dereference at call time. The expr_1 step binds tags-&gt;ids,
    /// which extend-inner-index, bound by expr_2, calls through its var.
    /// </summary>
    public static void Initialize()
    {
        nornerio.indexer_expr_0.eval();
        nornerio.indexer_expr_1.eval();
        nornerio.indexer_expr_2.eval();
        nornerio.indexer_expr_3.eval();
        nornerio.indexer_expr_4.eval();
        nornerio.indexer_expr_5.BindSystemMap();
    }
}

/// <summary>
/// This is the ns form's body. It refers clojure.core, then requires clojure.set as set and
/// clojure.string as str, and requires zalnotia.fun-map while referring fun-map and fnk.
/// </summary>
[Serializable]
public class IndexerRequire : AFunction
{
    internal static Var ReferVar;
    internal static Var RequireVar;

    static IndexerRequire()
    {
        ReferVar = RT.var("clojure.core", "refer");
        RequireVar = RT.var("clojure.core", "require");
    }

    public override object invoke()
    {
        // The empty frame is always popped in finally, so the thread's binding stack is back as it
        // was even when a require throws.
        Var.pushThreadBindings(PersistentArrayMap.EMPTY);
        try
        {
            ((IFn) ReferVar.getRawRoot()).invoke(Symbol.intern((string) null, "clojure.core"));
            return ((IFn) RequireVar.getRawRoot()).invoke(RT.vector(Symbol.intern((string) null, "clojure.set"), Keyword.intern((string) null, "as"), Symbol.intern((string) null, "set")), RT.vector(Symbol.intern((string) null, "clojure.string"), Keyword.intern((string) null, "as"), Symbol.intern((string) null, "str")), RT.vector(Symbol.intern((string) null, "zalnotia.fun-map"), Keyword.intern((string) null, "refer"), RT.vector(Symbol.intern((string) null, "fun-map"), Symbol.intern((string) null, "fnk"))));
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

[Serializable]
public class IndexerLoadedLibs : AFunction
{
    internal static Var CommuteVar;
    internal static Var ConjVar;
    internal static Var DerefVar;

    static IndexerLoadedLibs()
    {
        CommuteVar = RT.var("clojure.core", "commute");
        ConjVar = RT.var("clojure.core", "conj");
        DerefVar = RT.var("clojure.core", "deref");
    }

    public override object invoke()
    {
        // Dereferencing the *loaded-libs* var gives its ref, and commute conj-es the symbol into
        // the ref's set. A second run leaves the set unchanged.
        return ((IFn) CommuteVar.getRawRoot()).invoke(((IFn) DerefVar.getRawRoot()).invoke(RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), Symbol.intern((string) null, "nornerio.indexer"));
    }

    public override bool HasArity(int arity)
    {
        return arity == 0;
    }
}

/// <summary>
/// The inner index of resource ids: each tag (a "/"-separated part of an id) to the set of ids
/// that have it. Example: ["voice/male/3"] gives {"voice" #{"voice/male/3"}, "male" #{...}, "3" #{...}}.
/// </summary>
[Serializable]
public class IdsToInnerIndex : AFunction
{
    internal static Var SplitVar;
    internal static Var ConjVar;

    static IdsToInnerIndex()
    {
        SplitVar = RT.var("clojure.string", "split");
        ConjVar = RT.var("clojure.core", "conj");
    }

    /// <summary>
    /// Each id is split on "/" and added under every piece. For example, ["a/b" "b/c"] gives {"a"
    /// #{"a/b"}, "b" #{"a/b" "b/c"}, "c" #{"b/c"}}. Nil or empty ids give an empty map, and a
    /// repeated id or tag is stored once because the values are sets.
    /// </summary>
    public override object invoke(object ids)
    {
        object index = PersistentArrayMap.EMPTY;
        for (ISeq s = RT.seq(ids); s != null; s = s.next())
        {
            object id = s.first();
            for (ISeq t = RT.seq(((IFn) SplitVar.getRawRoot()).invoke(id, "/")); t != null; t = t.next())
            {
                // A tag not yet in the index falls back to an empty set, so conj builds a set and
                // not a list, which is what conj on nil would give.
                index = RT.assoc(index, t.first(), ((IFn) ConjVar.getRawRoot()).invoke(RT.get(index, t.first()) ?? PersistentHashSet.EMPTY, id));
            }
        }
        return index;
    }

    public override bool HasArity(int arity)
    {
        return arity == 1;
    }
}

/// <summary>
/// Each extension [tags extension-tags], in order, gives every id having all of tags the
/// extension tags too; a later extension sees the tags an earlier one added.
/// </summary>
[Serializable]
public class ExtendInnerIndex : AFunction
{
    internal static Var TagsToIdsVar;
    internal static Var UnionVar;

    static ExtendInnerIndex()
    {
        TagsToIdsVar = RT.var("nornerio.indexer", "tags->ids");
        UnionVar = RT.var("clojure.set", "union");
    }

    public override object invoke(object innerIndex, object indexExtensions)
    {
        object index = innerIndex;
        // Example: for the index {"a" #{1 2}, "b" #{2}}, the extension [["a" "b"] ["x"]] makes "x"
        // map to #{2}. A following extension [["x"] ["y"]] then finds #{2} under "x" and gives "y"
        // the same set.
        for (ISeq s = RT.seq(indexExtensions); s != null; s = s.next())
        {
            // The ids are looked up before any extension tag is added. An extension tag that also
            // appears in its own tags therefore does not widen the ids it extends.
            object ids = ((IFn) TagsToIdsVar.getRawRoot()).invoke(index, RT.nth(s.first(), 0));
            for (ISeq t = RT.seq(RT.nth(s.first(), 1)); t != null; t = t.next())
            {
                // When tags->ids gives nil, because nothing matches or the tags are empty, each
                // extension tag is still assoc-ed, either keeping its old set or getting an empty
                // one.
                index = RT.assoc(index, t.first(), ((IFn) UnionVar.getRawRoot()).invoke(RT.get(index, t.first()) ?? PersistentHashSet.EMPTY, ids ?? PersistentHashSet.EMPTY));
            }
        }
        return index;
    }

    public override bool HasArity(int arity)
    {
        return arity == 2;
    }
}

/// <summary>
/// The set of ids having every one of tags (nil for no tags or no such id).
/// </summary>
[Serializable]
public class TagsToIds : AFunction
{
    internal static Var IntersectionVar;

    static TagsToIds()
    {
        IntersectionVar = RT.var("clojure.set", "intersection");
    }

    public override object invoke(object innerIndex, object tags)
    {
        // The ids stay null until the first tag is seen, so the intersection starts from that
        // tag's set and not from an empty set, which would always give an empty result.
        object ids = null;
        for (ISeq s = RT.seq(tags); s != null; s = s.next())
        {
            object tagged = RT.get(innerIndex, s.first()) ?? PersistentHashSet.EMPTY;
            // Example: tags ["a" "b"] over {"a" #{1 2}, "b" #{2 3}} give #{1 2}, and intersecting
            // with #{2 3} leaves #{2}. An unknown tag adds an empty set and empties the result.
            ids = ids == null ? tagged : ((IFn) IntersectionVar.getRawRoot()).invoke(ids, tagged);
        }
        // An empty result becomes nil, so callers see nil both for empty tags and for no match.
        return RT.seq(ids) == null ? null : ids;
    }

    public override bool HasArity(int arity)
    {
        return arity == 2;
    }
}

/// <summary>
/// The :event-id/init-indexer event fn: stores the inner index of the event's :indexed-ids, made
/// by the system's ids->inner-index.
/// </summary>
[Serializable]
public class InitIndexer : AFunction
{
    internal static Keyword IdsToInnerIndexKey;
    internal static Keyword IndexedIdsKey;
    internal static Keyword InnerIndexKey;
    internal static Keyword DbTxKey;
    internal static Keyword DbAssocKey;

    static InitIndexer()
    {
        IdsToInnerIndexKey = Keyword.intern((string) null, "ids->inner-index");
        IndexedIdsKey = Keyword.intern((string) null, "indexed-ids");
        InnerIndexKey = Keyword.intern((string) null, "inner-index");
        DbTxKey = Keyword.intern((string) null, "db-tx");
        DbAssocKey = Keyword.intern("db", "assoc");
    }

    public override object invoke(object context, object @event)
    {
        // The indexing fn comes from the context and not from the ids->inner-index var, so a
        // context without :ids->inner-index makes this call throw.
        object innerIndex = ((IFn) RT.get(context, IdsToInnerIndexKey)).invoke(RT.get(@event, IndexedIdsKey));
        // The result is {:db-tx [[:db/assoc :inner-index index]]}: one assoc operation in a vector
        // of operations.
        return RT.mapUniqueKeys(DbTxKey, RT.vector(RT.vector(DbAssocKey, InnerIndexKey, innerIndex)));
    }

    public override bool HasArity(int arity)
    {
        return arity == 2;
    }
}

/// <summary>
/// The :event-id/inner-index->db event fn: stores the event's :inner-index as it is.
/// </summary>
[Serializable]
public class InnerIndexToDb : AFunction
{
    internal static Keyword InnerIndexKey;
    internal static Keyword DbTxKey;
    internal static Keyword DbAssocKey;

    static InnerIndexToDb()
    {
        InnerIndexKey = Keyword.intern((string) null, "inner-index");
        DbTxKey = Keyword.intern((string) null, "db-tx");
        DbAssocKey = Keyword.intern("db", "assoc");
    }

    public override object invoke(object context, object @event)
    {
        // The context is not used, and an event without :inner-index stores nil.
        return RT.mapUniqueKeys(DbTxKey, RT.vector(RT.vector(DbAssocKey, InnerIndexKey, RT.get(@event, InnerIndexKey))));
    }

    public override bool HasArity(int arity)
    {
        return arity == 2;
    }
}

/// <summary>
/// The :tags->resource-ids entry: a fn of tags giving the ids, in the stored inner index, that
/// have all of them.
/// </summary>
[Serializable]
public class DbKvTagLookup : AFunction
{
    internal static Keyword DbKvKey;
    internal static Keyword InnerIndexKey;
    internal static Var TagsToIdsVar;
    internal static Var PartialVar;

    static DbKvTagLookup()
    {
        DbKvKey = Keyword.intern((string) null, "db-kv");
        InnerIndexKey = Keyword.intern((string) null, "inner-index");
        TagsToIdsVar = RT.var("nornerio.indexer", "tags->ids");
        PartialVar = RT.var("clojure.core", "partial");
    }

    public override object invoke(object system, object key)
    {
        // The system's :db-kv entry is called with :inner-index. That read happens once, when this
        // fn runs, and partial fixes the resulting value as the first argument of tags->ids, so
        // callers pass only the tags. The key argument is ignored.
        object innerIndex = ((IFn) RT.get(system, DbKvKey)).invoke(InnerIndexKey);
        return ((IFn) PartialVar.getRawRoot()).invoke(TagsToIdsVar.getRawRoot(), innerIndex);
    }

    public override bool HasArity(int arity)
    {
        return arity == 2;
    }
}

namespace nornerio
{
    static class IndexerMeta
    {
        /// <summary>
        /// Binds the var's root first, then sets metadata holding a single arglist built from the
        /// names in args, plus the doc string.
        /// </summary>
        internal static void Def(string name, object root, string[] args, string doc)
        {
            Var v = RT.var("nornerio.indexer", name);
            v.bindRoot(root);
            v.setMeta(RT.mapUniqueKeys(Keyword.intern((string) null, "arglists"), PersistentList.create(new object[] { RT.vector(Array.ConvertAll(args, n => (object) Symbol.intern((string) null, n))) }), Keyword.intern((string) null, "doc"), doc));
        }
    }

    public static class indexer_expr_0
    {
        /// <summary>
        /// in-ns must run first so that the refer and the requires act on nornerio.indexer.
        /// </summary>
        public static void eval()
        {
            ((IFn) RT.var("clojure.core", "in-ns").getRawRoot()).invoke(Symbol.intern((string) null, "nornerio.indexer"));
            ((IFn) new IndexerRequire()).invoke();
            // The two symbols differ, so this test always holds and the namespace is always added
            // to *loaded-libs*.
            if (!Symbol.intern((string) null, "nornerio.indexer").Equals(Symbol.intern((string) null, "clojure.core")))
            {
                LockingTransaction.runInTransaction(new IndexerLoadedLibs());
            }
        }
    }

    public static class indexer_expr_1
    {
        public static void eval()
        {
            // tags->ids is bound here, before expr_2 binds extend-inner-index, which calls
            // tags->ids through its var.
            IndexerMeta.Def("ids->inner-index", new IdsToInnerIndex(), new[] { "ids" }, "The inner index of ids: tag -> the set of ids having it.");
            IndexerMeta.Def("tags->ids", new TagsToIds(), new[] { "inner-index", "tags" }, "The ids having all of tags.");
        }
    }

    public static class indexer_expr_2
    {
        public static void eval()
        {
            IndexerMeta.Def("extend-inner-index", new ExtendInnerIndex(), new[] { "inner-index", "index-extensions" }, "Gives the ids having the tags of each [tags extension-tags] the extension tags, in order.");
        }
    }

    public static class indexer_expr_3
    {
        public static void eval()
        {
            IndexerMeta.Def("init-indexer", new InitIndexer(), new[] { "context", "event" }, "Stores the inner index of the event's :indexed-ids.");
        }
    }

    public static class indexer_expr_4
    {
        public static void eval()
        {
            IndexerMeta.Def("inner-index->db", new InnerIndexToDb(), new[] { "context", "event" }, "Stores the event's :inner-index.");
        }
    }
}
