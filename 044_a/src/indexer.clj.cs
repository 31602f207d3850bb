/*
 * Builds and publishes the indexer's system map, the value bound to the root of
 * nornerio.indexer/system-map. DbKvLookup is a one-argument function that accepts either a map or
 * a seq of alternating keys and values, and returns a one-element vector holding the :db-kv value.
 * BindSystemMap hands fun-map a map of event functions and context functions. The
 * :tags->resource-ids entry is built by stacking wrappers around a DbKvTagLookup, with a
 * DbKvLookup as cache-wrapper's second argument.
 */
using System;
using clojure.lang;
[Serializable]
public class DbKvLookup : AFunction
{
    /// <summary>
    /// The key whose value invokeTyped extracts from the argument map.
    /// </summary>
    internal static Keyword DbKvKey;

    /// <summary>
    /// Var roots are read on each call, not captured here, so a later rebinding of the root takes
    /// effect.
    /// </summary>
    internal static Var SeqVar;

    internal static Var SeqPredicateVar;

    static DbKvLookup()
    {
        DbKvKey = Keyword.intern((string) null, "db-kv");
        SeqVar = RT.var("clojure.core", "seq");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
    }

    public DbKvLookup()
    {
    }

    /// <summary>
    /// For example, passing the seq (:db-kv x) yields the map {:db-kv x} and the result [x]. A map
    /// lacking :db-kv yields [nil].
    /// </summary>
    public override APersistentVector invokeTyped(object p__7986)
    {
        object argMap;
        object arg = p__7986;
        object isSeq = ((IFn) SeqPredicateVar.getRawRoot()).invoke(arg);
        // This applies Clojure truthiness: only false and nil count as false.
        if (!((isSeq is bool ? (bool) isSeq : isSeq != null)))
        {
            argMap = arg;
        }
        else
        {
            // A seq argument is turned into a hash map from its alternating keys and values before
            // the lookup.
            argMap = PersistentHashMap.create((ISeq) ((IFn) SeqVar.getRawRoot()).invoke((object) (ISeq) arg));
        }
        return (APersistentVector) RT.vector(new object[] { RT.get(argMap, DbKvKey) });
    }

    public override object invoke(object p__7986)
    {
        return this.invokeTyped(p__7986);
    }

    /// <summary>
    /// Only one argument is accepted, matching the single invoke overload.
    /// </summary>
    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}
namespace nornerio
{
    [Serializable]
    public static class indexer_expr_5
    {
        public static void BindSystemMap()
        {
            Var var = RT.var("nornerio.indexer", "system-map");
            // The trace wrapper receives nil as its second argument. The event functions are keyed
            // by keywords in the event-id namespace, and every other entry is the root value of a
            // same-named var.
            var.bindRoot((object) ((IFn) RT.var("zalnotia.fun-map", "fun-map").getRawRoot()).invoke((object) RT.mapUniqueKeys(new object[] { (object) Keyword.intern((string) null, "event-fns"), (object) RT.mapUniqueKeys(new object[] { (object) Keyword.intern("event-id", "init-indexer"), RT.var("nornerio.indexer", "init-indexer").getRawRoot(), (object) Keyword.intern("event-id", "inner-index->db"), RT.var("nornerio.indexer", "inner-index->db").getRawRoot() }), (object) Keyword.intern((string) null, "ids->inner-index"), RT.var("nornerio.indexer", "ids->inner-index").getRawRoot(), (object) Keyword.intern((string) null, "extend-inner-index"), RT.var("nornerio.indexer", "extend-inner-index").getRawRoot(), (object) Keyword.intern((string) null, "tags->resource-ids"), ((IFn) RT.var("zalnotia.fun-map.wrapper", "cache-wrapper").getRawRoot()).invoke((object) ((IFn) RT.var("zalnotia.fun-map.wrapper", "trace-wrapper").getRawRoot()).invoke((object) ((IFn) RT.var("zalnotia.fun-map.wrapper", "fun-wrapper").getRawRoot()).invoke((object) new DbKvTagLookup()), (object) null), (object) new DbKvLookup()) })));
            // The doc metadata describes each entry and notes that extend-inner-index depends on
            // the order of its extensions.
            var.setMeta((IPersistentMap) RT.mapUniqueKeys(new object[] { (object) Keyword.intern((string) null, "doc"), "\n  * `init-indexer` 初始化索引器。根据多个id生成索引，并输出索引存储副作用\n    * {:event-id    :event-id/init-indexer\n       :indexed-ids [\"id-1\" \"id-2\"]}\n  * `inner-index->db` 根据上下文函数`ids->inner-index`生成的索引数据输出索引存储副作用。\n    * {:event-id    :event-id/inner-index->db\n       :inner-index ::inner-index}\n  * `(fn ids->inner-index [ids])` 根据多个id生成内部索引数据。\n  * `(fn extend-inner-index [inner-index index-extensions])`\n    扩展内部索引。根据索引扩展，给含有现有标签的id附加扩展标签；对扩展的顺序敏感。\n  * `(fn tags->resource-ids [tags])` 根据tags查询资源id\n  ", (object) Keyword.intern((string) null, "source-span"), (object) RT.mapUniqueKeys(new object[] { (object) Keyword.intern((string) null, "start-line"), (object) 42, (object) Keyword.intern((string) null, "start-column"), (object) 2, (object) Keyword.intern((string) null, "end-line"), (object) 60, (object) Keyword.intern((string) null, "end-column"), (object) 90 }), (object) Keyword.intern((string) null, "column"), (object) 2, (object) Keyword.intern((string) null, "line"), (object) 42, (object) Keyword.intern((string) null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/indexer-master/src/nornerio/indexer.clj" }));
        }
    }
}
