/*
 * Builds a db transaction from a batch of entity updates. Updates that not-error rejects are
 * dropped, and each remaining one becomes an assoc-in step through AssocInPath, all gathered under
 * :db-tx. The store key picks the top-level map and the id key reads each entity's id, so each
 * kept update replaces whatever is held at that id.
 */
using System.Collections.Concurrent;
using clojure.lang;

public class FilterLocationKeys : AFunction {
    /// <summary>:start-line</summary>
    internal static Keyword StartLineKey = clojure.lang.Keyword.intern((string)null, "start-line");

    /// <summary>:source-span</summary>
    internal static Keyword SourceSpanKey = clojure.lang.Keyword.intern((string)null, "source-span");

    /// <summary>:end-column</summary>
    internal static Keyword EndColumnKey = clojure.lang.Keyword.intern((string)null, "end-column");

    /// <summary>:column</summary>
    internal static Keyword ColumnKey = clojure.lang.Keyword.intern((string)null, "column");

    /// <summary>:db/assoc-in</summary>
    internal static Keyword DbAssocInKey = clojure.lang.Keyword.intern("db", "assoc-in");

    /// <summary>:line</summary>
    internal static Keyword LineKey = clojure.lang.Keyword.intern((string)null, "line");

    /// <summary>:end-line</summary>
    internal static Keyword EndLineKey = clojure.lang.Keyword.intern((string)null, "end-line");

    /// <summary>:start-column</summary>
    internal static Keyword StartColumnKey = clojure.lang.Keyword.intern((string)null, "start-column");

    /// <summary>:db-tx</summary>
    internal static Keyword DbTxKey = clojure.lang.Keyword.intern((string)null, "db-tx");

    /// <summary>not-error</summary>
    internal static Var NotErrorFn = RT.var("nornerio.data-sync.sync-source.prop", "not-error");

    internal static Var MapvFn = RT.var("clojure.core", "mapv");

    internal static Var SeqFn = RT.var("clojure.core", "seq");

    internal static Var FilterFn = RT.var("clojure.core", "filter");

    /// <summary>
    /// (full-update store-key id-key updates): each update that is not an error goes to
    /// [store-key (id-key update)] in the db.
    /// </summary>
    public override object invoke(object storeKey, object idKey, object updates) {
        // filter is lazy, so not-error runs only as mapv below realizes the sequence; nil or empty
        // updates yield an empty :db-tx vector.
        object kept = ((IFn)FilterFn.getRawRoot()).invoke(NotErrorFn.getRawRoot(), updates);
        // One AssocInPath serves every update. Example: updates ({:prop/id 1} e), with e rejected
        // by not-error, give {:db-tx [[:db/assoc-in [store-key 1] {:prop/id 1}]]}.
        return RT.mapUniqueKeys(DbTxKey, ((IFn)MapvFn.getRawRoot()).invoke(new AssocInPath { PathKey = storeKey, ValueFn = idKey }, kept));
    }
    public override bool HasArity(int arity) {
        return arity == 3;
    }
}
