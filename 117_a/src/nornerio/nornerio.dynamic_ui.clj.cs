/*
 * Builds the nornerio.dynamic-ui namespace on the Clojure runtime. integrated_client_expr_17 runs
 * first: it switches into the namespace, loads its requirements and marks it as loaded. The
 * numbered expr classes then bind the namespace's vars: a data-keys table, and functions that turn
 * hyperlink maps into :db-tx transaction maps or fold over entries to sort ids. The functions
 * new-entity and close-entity read the root of data-keys each time they run, so dynamic_ui_expr_0
 * must bind it before either is called. Each function class caches its keywords and vars in static
 * fields set once by its static constructor.
 */
using System;
using System.Runtime.CompilerServices;
using clojure.lang;
using Magic;

/// <summary>
/// Refers clojure.core into the current namespace and requires clojure.walk as walk,
/// nornerio.hyperlink as hl, and fun-map and fnk from zalnotia.fun-map.
/// </summary>
public class NamespaceRequirer : clojure.lang.AFunction
{
    /// <summary>
    /// Vars are resolved once, but their roots are read through getRawRoot on each call, so a later
    /// rebinding of refer or require is picked up.
    /// </summary>
    internal static clojure.lang.Var ReferVar;
    internal static clojure.lang.Var RequireVar;
    static NamespaceRequirer () 
    {
ReferVar = ((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "refer")));
RequireVar = ((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "require")));
    }
    public NamespaceRequirer()
    {
    }
    /// <summary>
    /// Pushes an empty binding frame and pops it in finally, so a require that throws still leaves
    /// the thread's binding stack balanced.
    /// </summary>
    public override Object invoke()
    {
clojure.lang.Var.pushThreadBindings(((clojure.lang.Associative)(((clojure.lang.PersistentArrayMap)(clojure.lang.PersistentArrayMap.EMPTY)))));
try
{
    ((clojure.lang.IFn)(ReferVar.getRawRoot())).invoke(((clojure.lang.Symbol)(clojure.lang.Symbol.intern(null, "clojure.core"))));
    // Runs after the refer on the line above, in whatever namespace is current; the caller
    // switches to nornerio.dynamic-ui first. The value returned by require becomes this method's
    // result.
    return ((clojure.lang.IFn)(RequireVar.getRawRoot())).invoke(((clojure.lang.APersistentVector)(clojure.lang.RT.vector(((clojure.lang.Symbol)(clojure.lang.Symbol.intern(null, "clojure.walk"))), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "as"))), ((clojure.lang.Symbol)(clojure.lang.Symbol.intern(null, "walk")))))), ((clojure.lang.APersistentVector)(clojure.lang.RT.vector(((clojure.lang.Symbol)(clojure.lang.Symbol.intern(null, "nornerio.hyperlink"))), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "as"))), ((clojure.lang.Symbol)(clojure.lang.Symbol.intern(null, "hl")))))), ((clojure.lang.APersistentVector)(clojure.lang.RT.vector(((clojure.lang.Symbol)(clojure.lang.Symbol.intern(null, "zalnotia.fun-map"))), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "refer"))), ((clojure.lang.APersistentVector)(clojure.lang.RT.vector(((clojure.lang.Symbol)(clojure.lang.Symbol.intern(null, "fun-map"))), ((clojure.lang.Symbol)(clojure.lang.Symbol.intern(null, "fnk"))))))))));
}
finally{clojure.lang.Var.popThreadBindings();}
    }
    /// <summary>
    /// Only the zero-argument call is supported.
    /// </summary>
    public override bool HasArity(int m){if (m==0) return true;return false;}
}

/// <summary>
/// Adds nornerio.dynamic-ui to clojure.core *loaded-libs*, so a later require of it does not load
/// it again.
/// </summary>
public class LoadedLibsRegistrar : clojure.lang.AFunction
{
    /// <summary>
    /// Cached clojure.core vars; their roots are read at call time.
    /// </summary>
    internal static clojure.lang.Var CommuteVar;
    internal static clojure.lang.Var ConjVar;
    internal static clojure.lang.Var DerefVar;
    static LoadedLibsRegistrar () 
    {
CommuteVar = ((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "commute")));
ConjVar = ((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "conj")));
DerefVar = ((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "deref")));
    }
    public LoadedLibsRegistrar()
    {
    }
    /// <summary>
    /// Applies commute to the ref held by *loaded-libs*, with conj and the namespace symbol.
    /// Because commute needs a running transaction, this function is only run through
    /// LockingTransaction.runInTransaction. Conj on a set ignores a symbol that is already present,
    /// so running this again changes nothing.
    /// </summary>
    public override Object invoke()
    {
        return ((clojure.lang.IFn)(CommuteVar.getRawRoot())).invoke(((clojure.lang.IFn)(DerefVar.getRawRoot())).invoke(((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "*loaded-libs*")))), ConjVar.getRawRoot(), ((clojure.lang.Symbol)(clojure.lang.Symbol.intern(null, "nornerio.dynamic-ui"))));
    }
    public override bool HasArity(int m){if (m==0) return true;return false;}
}

namespace nornerio 
{
    public static class integrated_client_expr_17 
    {
        /// <summary>
        /// The order matters: in-ns first, so that the refer inside NamespaceRequirer targets
        /// nornerio.dynamic-ui; then the requires; then registration as loaded.
        /// </summary>
        public static void eval() 
        {
            ((clojure.lang.IFn)(clojure.lang.RT.var("clojure.core", "in-ns").getRawRoot())).invoke(((clojure.lang.Symbol)(clojure.lang.Symbol.intern(null, "nornerio.dynamic-ui"))));
            ((clojure.lang.IFn)(new NamespaceRequirer())).invoke();
            // Skips registration when the namespace being set up is clojure.core itself. The two
            // literal symbols here differ, so the branch runs.
            if (!((clojure.lang.Symbol)(clojure.lang.Symbol.intern(null, "nornerio.dynamic-ui"))).Equals(((clojure.lang.Symbol)(clojure.lang.Symbol.intern(null, "clojure.core")))))
            {
                // Wraps the registrar in a transaction, which the commute inside it requires.
                clojure.lang.LockingTransaction.runInTransaction(((clojure.lang.IFn)(new LoadedLibsRegistrar())));
            }
        }
    }
}

namespace nornerio 
{
    public static class dynamic_ui_expr_0 
    {
        public static void eval() 
        {
            // RT.var creates the var if it does not exist yet, so this works even on the first
            // load of the namespace.
            clojure.lang.Var this_var = clojure.lang.RT.var("nornerio.dynamic-ui", "data-keys");
            // Maps each hyperlink type to [table key, id key, item key]. ui and ui-closer share
            // [:dynamic-ui :ui-id :ui], and entity and entity-closer share [:dynamic-entity
            // :entity-id :entity], so opening and closing links address the same table row. Any
            // other type has no entry here.
            this_var.bindRoot(((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(((clojure.lang.Keyword)(clojure.lang.Keyword.intern("hyperlink.type", "ui"))), ((clojure.lang.APersistentVector)(clojure.lang.RT.vector(((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "dynamic-ui"))), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "ui-id"))), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "ui")))))), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern("hyperlink.type", "ui-closer"))), ((clojure.lang.APersistentVector)(clojure.lang.RT.vector(((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "dynamic-ui"))), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "ui-id"))), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "ui")))))), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern("hyperlink.type", "entity"))), ((clojure.lang.APersistentVector)(clojure.lang.RT.vector(((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "dynamic-entity"))), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "entity-id"))), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "entity")))))), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern("hyperlink.type", "entity-closer"))), ((clojure.lang.APersistentVector)(clojure.lang.RT.vector(((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "dynamic-entity"))), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "entity-id"))), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "entity"))))))))));
            // The metadata holds only the source position of the definition; nothing in this file
            // reads it back.
            this_var.setMeta(((clojure.lang.IPersistentMap)(((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "source-span"))), ((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "start-line"))), (6), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "start-column"))), (2), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "end-line"))), (9), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "end-column"))), (85)))), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "column"))), (2), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "line"))), (6), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "file"))), ("/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/dynamic-ui-master/src/nornerio/dynamic_ui.clj")))))));
        }
    }
}

/// <summary>
/// The function bound to new-entity. It takes an environment that supplies an id generator and a
/// clock, plus a link map, and returns a transaction that stores the link under [table, id].
/// </summary>
public class NewEntityFunction : clojure.lang.AFunction
{
    /// <summary>
    /// Keyword constants are interned once. :hyperlink/type is namespaced, while the timing keys
    /// and :db-tx are plain.
    /// </summary>
    internal static clojure.lang.Keyword HyperlinkTypeKey;
    internal static clojure.lang.Keyword StartAtKey;
    internal static clojure.lang.Keyword DurationKey;
    internal static clojure.lang.Keyword DbAssocInKey;
    internal static clojure.lang.Keyword FUiTimeKey;
    internal static clojure.lang.Keyword FNewUiIdKey;
    internal static clojure.lang.Keyword EndAtKey;
    internal static clojure.lang.Keyword DbTxKey;
    internal static clojure.lang.Var NthVar;
    internal static clojure.lang.Var SeqPredicateVar;
    internal static clojure.lang.Var AddVar;
    internal static clojure.lang.Var AssocVar;
    /// <summary>
    /// Read through getRawRoot on each call, so a rebinding of data-keys takes effect without
    /// recreating this function.
    /// </summary>
    internal static clojure.lang.Var DataKeysVar;
    internal static clojure.lang.Var SeqVar;

    static NewEntityFunction () 
    {
HyperlinkTypeKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern("hyperlink", "type")));
StartAtKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "start-at")));
DurationKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "duration")));
DbAssocInKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern("db", "assoc-in")));
FUiTimeKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "f-ui-time")));
FNewUiIdKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "f-new-ui-id")));
EndAtKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "end-at")));
DbTxKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "db-tx")));
NthVar = ((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "nth")));
SeqPredicateVar = ((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "seq?")));
AddVar = ((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "+")));
AssocVar = ((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "assoc")));
DataKeysVar = ((clojure.lang.Var)(clojure.lang.RT.var("nornerio.dynamic-ui", "data-keys")));
SeqVar = ((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "seq")));
    }
    public NewEntityFunction()
    {
    }
    /// <summary>
    /// Both arguments go through the same normalisation as Clojure map destructuring: a seq is
    /// turned into a hash map, and anything else is used as is.
    /// </summary>
    public override APersistentMap invokeTyped(Object env, Object link)
    {
        Object env_map = clojure.lang.RT.booleanCast(((clojure.lang.IFn)(SeqPredicateVar.getRawRoot())).invoke(env)) ? (Object)clojure.lang.PersistentHashMap.create(((ISeq)(((clojure.lang.IFn)(SeqVar.getRawRoot())).invoke(((ISeq)(env)))))) : env;
        // Both functions are pulled out here, but f-new-ui-id is only called when no id is found;
        // f-ui-time is always called.
        Object f_new_ui_id = clojure.lang.RT.get(env_map, FNewUiIdKey);
        Object f_ui_time = clojure.lang.RT.get(env_map, FUiTimeKey);
        Object ui_link = clojure.lang.RT.booleanCast(((clojure.lang.IFn)(SeqPredicateVar.getRawRoot())).invoke(link)) ? (Object)clojure.lang.PersistentHashMap.create(((ISeq)(((clojure.lang.IFn)(SeqVar.getRawRoot())).invoke(((ISeq)(link)))))) : link;
        Object duration = clojure.lang.RT.get(ui_link, DurationKey);
        Object link_type = clojure.lang.RT.get(ui_link, HyperlinkTypeKey);
        // For an unknown type the path is nil. nth with a nil default then gives nil for all three
        // keys, so the transaction targets [nil, id].
        Object path = clojure.lang.RT.get(DataKeysVar.getRawRoot(), link_type);
        // Positions 0, 1 and 2 hold the table key, the id key and the key of the nested item
        // inside the link.
        Object table_key = ((clojure.lang.IFn)(NthVar.getRawRoot())).invoke(path, 0, null);
        Object id_key = ((clojure.lang.IFn)(NthVar.getRawRoot())).invoke(path, 1, null);
        Object item_key = ((clojure.lang.IFn)(NthVar.getRawRoot())).invoke(path, 2, null);
        Object item = clojure.lang.RT.get(ui_link, item_key);
        Object item_id = clojure.lang.RT.get(item, id_key);
        Object id;
        // The id is chosen in this order: the id inside the nested item, then the id key on the
        // link itself, then a fresh one from f-new-ui-id. For example, a ui link with no :ui-id
        // anywhere and f-new-ui-id returning 42 gets id 42.
        if (clojure.lang.RT.booleanCast(item_id))
        {
            id = item_id;
        }
        else
        {
            Object link_id = clojure.lang.RT.get(ui_link, id_key);
            // If this branch needs a fresh id and the environment has no f-new-ui-id, invoking
            // null throws here.
            id = clojure.lang.RT.booleanCast(link_id) ? link_id : ((clojure.lang.IFn)(f_new_ui_id)).invoke();
        }
        // Only an item whose id is null gets the chosen id written into it. assoc on a nil item
        // yields a one-entry map such as {:ui-id 42}.
        Object new_item = item_id == null ? ((clojure.lang.IFn)(AssocVar.getRawRoot())).invoke(item, id_key, id) : item;
        // The clock is read once, so :start-at and :end-at come from the same reading.
        Object now = ((clojure.lang.IFn)(f_ui_time)).invoke();
        // With now 1000 and :duration 5000, end-at is 6000. A nil or false duration leaves end-at
        // nil, and UiTreeUpdater never expires such an entry by time.
        Object end_at = clojure.lang.RT.booleanCast(duration) ? ((clojure.lang.IFn)(AddVar.getRawRoot())).invoke(now, duration) : null;
        // The stored entity is the whole link, with the item, id, start and end keys overwriting
        // any values the link already had.
        Object entity = ((clojure.lang.IFn)(AssocVar.getRawRoot())).invoke(ui_link, item_key, new_item, id_key, id, StartAtKey, now, EndAtKey, end_at);
        // Returns {:db-tx [[:db/assoc-in [table id] entity]]}. For the ui example above this is
        // [[:db/assoc-in [:dynamic-ui 42] entity]].
        return ((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(DbTxKey, ((clojure.lang.APersistentVector)(clojure.lang.RT.vector(((clojure.lang.APersistentVector)(clojure.lang.RT.vector(DbAssocInKey, ((clojure.lang.APersistentVector)(clojure.lang.RT.vector(table_key, id))), entity)))))))));
    }
    /// <summary>
    /// The untyped entry point forwards to invokeTyped, so both call paths behave the same.
    /// </summary>
    public override Object invoke(Object env, Object link)
    {
        return invokeTyped(env, link);
    }
    /// <summary>
    /// Only two-argument calls are supported.
    /// </summary>
    public override bool HasArity(int m){if (m==2) return true;return false;}
}

namespace nornerio 
{
    public static class dynamic_ui_expr_1 
    {
        public static void eval() 
        {
            clojure.lang.Var this_var = ((clojure.lang.Var)(clojure.lang.RT.var("nornerio.dynamic-ui", "new-entity")));
            this_var.bindRoot(((clojure.lang.AFunction)(new NewEntityFunction())));
            // The arglists metadata records the destructuring shape of the two arguments, for
            // tooling; the call itself does not use it.
            this_var.setMeta(((clojure.lang.IPersistentMap)(((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "arglists"))), clojure.lang.PersistentList.create(new Object[]{((clojure.lang.APersistentVector)(clojure.lang.RT.vector(((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "keys"))), ((clojure.lang.APersistentVector)(clojure.lang.RT.vector(((clojure.lang.Symbol)(clojure.lang.Symbol.intern(null, "f-new-ui-id"))), ((clojure.lang.Symbol)(clojure.lang.Symbol.intern(null, "f-ui-time"))))))))), ((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "keys"))), ((clojure.lang.APersistentVector)(clojure.lang.RT.vector(((clojure.lang.Symbol)(clojure.lang.Symbol.intern(null, "duration"))), ((clojure.lang.Symbol)(clojure.lang.Symbol.intern("hyperlink", "type")))))), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "as"))), ((clojure.lang.Symbol)(clojure.lang.Symbol.intern(null, "link")))))))))}), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "source-span"))), ((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "start-line"))), (11), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "start-column"))), (2), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "end-line"))), (25), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "end-column"))), (56)))), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "column"))), (2), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "line"))), (11), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "file"))), ("/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/dynamic-ui-master/src/nornerio/dynamic_ui.clj")))))));
        }
    }
}

/// <summary>
/// The function bound to close-entity. It turns a closer link into a transaction that writes nil at
/// the row that the matching opener link filled.
/// </summary>
public class CloseEntityFunction : clojure.lang.AFunction
{
    internal static clojure.lang.Keyword HyperlinkTypeKey;
    internal static clojure.lang.Keyword DbAssocInKey;
    internal static clojure.lang.Keyword DbTxKey;
    internal static clojure.lang.Var NthVar;
    internal static clojure.lang.Var SeqPredicateVar;
    internal static clojure.lang.Var DataKeysVar;
    internal static clojure.lang.Var SeqVar;

    static CloseEntityFunction () 
    {
HyperlinkTypeKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern("hyperlink", "type")));
DbAssocInKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern("db", "assoc-in")));
DbTxKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "db-tx")));
NthVar = ((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "nth")));
SeqPredicateVar = ((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "seq?")));
DataKeysVar = ((clojure.lang.Var)(clojure.lang.RT.var("nornerio.dynamic-ui", "data-keys")));
SeqVar = ((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "seq")));
    }
    public CloseEntityFunction()
    {
    }
    /// <summary>
    /// The first argument is never read; only the link decides the result.
    /// </summary>
    public override APersistentMap invokeTyped(Object state, Object link)
    {
        Object link_map = clojure.lang.RT.booleanCast(((clojure.lang.IFn)(SeqPredicateVar.getRawRoot())).invoke(link)) ? (Object)clojure.lang.PersistentHashMap.create(((ISeq)(((clojure.lang.IFn)(SeqVar.getRawRoot())).invoke(((ISeq)(link)))))) : link;
        Object link_type = clojure.lang.RT.get(link_map, HyperlinkTypeKey);
        // Closer types map to the same table and id keys as their openers, so a ui-closer link
        // with :ui-id 42 addresses [:dynamic-ui 42].
        Object path = clojure.lang.RT.get(DataKeysVar.getRawRoot(), link_type);
        Object table_key = ((clojure.lang.IFn)(NthVar.getRawRoot())).invoke(path, 0, null);
        Object id_key = ((clojure.lang.IFn)(NthVar.getRawRoot())).invoke(path, 1, null);
        // The id is read straight from the link, not from a nested item. The transaction assoc-ins
        // nil, so the row's key remains with a nil value. An unknown type or a missing id gives
        // the path [nil nil].
        return ((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(DbTxKey, ((clojure.lang.APersistentVector)(clojure.lang.RT.vector(((clojure.lang.APersistentVector)(clojure.lang.RT.vector(DbAssocInKey, ((clojure.lang.APersistentVector)(clojure.lang.RT.vector(table_key, clojure.lang.RT.get(link_map, id_key)))), null)))))))));
    }
    public override Object invoke(Object state, Object link)
    {
        return invokeTyped(state, link);
    }
    public override bool HasArity(int m){if (m==2) return true;return false;}
}

namespace nornerio 
{
    public static class dynamic_ui_expr_2 
    {
        public static void eval() 
        {
            clojure.lang.Var this_var = ((clojure.lang.Var)(clojure.lang.RT.var("nornerio.dynamic-ui", "close-entity")));
            this_var.bindRoot(((clojure.lang.AFunction)(new CloseEntityFunction())));
            this_var.setMeta(((clojure.lang.IPersistentMap)(((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "arglists"))), clojure.lang.PersistentList.create(new Object[]{((clojure.lang.APersistentVector)(clojure.lang.RT.vector(((clojure.lang.Symbol)(clojure.lang.Symbol.intern(null, "_"))), ((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "keys"))), ((clojure.lang.APersistentVector)(clojure.lang.RT.vector(((clojure.lang.Symbol)(clojure.lang.Symbol.intern("hyperlink", "type")))))), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "as"))), ((clojure.lang.Symbol)(clojure.lang.Symbol.intern(null, "link")))))))))}), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "source-span"))), ((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "start-line"))), (27), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "start-column"))), (2), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "end-line"))), (30), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "end-column"))), (63)))), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "column"))), (2), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "line"))), (27), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "file"))), ("/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/dynamic-ui-master/src/nornerio/dynamic_ui.clj")))))));
        }
    }
}

/// <summary>
/// A reducing step that stores one shared sort-index value under [id :ui :sort-index] for each id
/// it is given.
/// </summary>
public class SortIndexWriter : clojure.lang.AFunction
{
    internal static clojure.lang.Keyword UiKey;
    internal static clojure.lang.Keyword SortIndexKey;
    internal static clojure.lang.Var AssocInVar;
    /// <summary>
    /// Set by WriteSortIndexFunction before the reduce starts; until then it is null, and null
    /// would be written as the sort index.
    /// </summary>
    internal Object SortIndexValue;
    static SortIndexWriter () 
    {
UiKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "ui")));
SortIndexKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "sort-index")));
AssocInVar = ((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "assoc-in")));
    }
    public SortIndexWriter()
    {
    }
    /// <summary>
    /// Takes the accumulated map and one id. assoc-in creates any missing intermediate maps, so an
    /// id that is absent from new_map gains a new {:ui {:sort-index ...}} entry.
    /// </summary>
    public override Object invoke(Object new_map, Object id)
    {
        return ((clojure.lang.IFn)(AssocInVar.getRawRoot())).invoke(new_map, ((clojure.lang.APersistentVector)(clojure.lang.RT.vector(id, UiKey, SortIndexKey))), SortIndexValue);
    }
    public override bool HasArity(int m){if (m==2) return true;return false;}
}

/// <summary>
/// The function bound to the private var write-sort-index.
/// </summary>
public class WriteSortIndexFunction : clojure.lang.AFunction
{
    internal static clojure.lang.Keyword StartLineKey;
    internal static clojure.lang.Keyword SourceSpanKey;
    internal static clojure.lang.Keyword EndColumnKey;
    internal static clojure.lang.Keyword ColumnKey;
    internal static clojure.lang.Keyword LineKey;
    internal static clojure.lang.Keyword UiKey;
    internal static clojure.lang.Keyword EndLineKey;
    internal static clojure.lang.Keyword StartColumnKey;
    internal static clojure.lang.Keyword SortIndexKey;
    internal static clojure.lang.Var ReduceVar;
    internal static clojure.lang.Var AssocInVar;

    static WriteSortIndexFunction () 
    {
StartLineKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "start-line")));
SourceSpanKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "source-span")));
EndColumnKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "end-column")));
ColumnKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "column")));
LineKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "line")));
UiKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "ui")));
EndLineKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "end-line")));
StartColumnKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "start-column")));
SortIndexKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "sort-index")));
ReduceVar = ((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "reduce")));
AssocInVar = ((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "assoc-in")));
    }
    public WriteSortIndexFunction()
    {
    }
    /// <summary>
    /// Gives every id in top_ids the same sort_index inside new_map. With an empty or nil top_ids,
    /// reduce returns new_map unchanged.
    /// </summary>
    public override Object invoke(Object new_map, Object top_ids, Object sort_index)
    {
        // A new writer is made for each call, so concurrent calls with different sort indexes do
        // not share the field.
        SortIndexWriter writer = new SortIndexWriter();
        writer.SortIndexValue = sort_index;
        // The metadata attached to the writer only records its source position. The reduce starts
        // from new_map and threads the result through each id in order.
        return ((clojure.lang.IFn)(ReduceVar.getRawRoot())).invoke(((clojure.lang.IObj)(writer)).withMeta(((clojure.lang.IPersistentMap)(((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(LineKey, (34), ColumnKey, (12), SourceSpanKey, ((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(StartLineKey, (34), StartColumnKey, (12), EndLineKey, (34), EndColumnKey, (67)))))))))), new_map, top_ids);
    }
    public override bool HasArity(int m){if (m==3) return true;return false;}
}

namespace nornerio 
{
    public static class dynamic_ui_expr_3 
    {
        public static void eval() 
        {
            clojure.lang.Var this_var = ((clojure.lang.Var)(clojure.lang.RT.var("nornerio.dynamic-ui", "write-sort-index")));
            this_var.bindRoot(((clojure.lang.AFunction)(new WriteSortIndexFunction())));
            // Marked private, so code in other namespaces cannot refer to it through the usual var
            // resolution.
            this_var.setMeta(((clojure.lang.IPersistentMap)(((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "private"))), true, ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "arglists"))), clojure.lang.PersistentList.create(new Object[]{((clojure.lang.APersistentVector)(clojure.lang.RT.vector(((clojure.lang.Symbol)(clojure.lang.Symbol.intern(null, "new-map"))), ((clojure.lang.Symbol)(clojure.lang.Symbol.intern(null, "top-ids"))), ((clojure.lang.Symbol)(clojure.lang.Symbol.intern(null, "sort-index"))))))}), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "source-span"))), ((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "start-line"))), (32), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "start-column"))), (2), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "end-line"))), (35), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "end-column"))), (28)))), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "column"))), (2), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "line"))), (32), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "file"))), ("/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/dynamic-ui-master/src/nornerio/dynamic_ui.clj")))))));
        }
    }
}

/// <summary>
/// A reducing step over [id ui] entries. It moves expired or missing entries into :dead-ids and,
/// under one condition, records unsorted entries in :top-ids.
/// </summary>
public class UiTreeUpdater : clojure.lang.AFunction
{
    internal static clojure.lang.Keyword ElseKey;
    internal static clojure.lang.Keyword DeadIdsKey;
    internal static clojure.lang.Keyword UiKey;
    internal static clojure.lang.Keyword EndAtKey;
    internal static clojure.lang.Keyword SortIndexKey;
    internal static clojure.lang.Keyword DynamicUiKey;
    internal static clojure.lang.Keyword TopIdsKey;
    internal static clojure.lang.Var EqualsVar;
    internal static clojure.lang.Var NthVar;
    internal static clojure.lang.Var LessThanVar;
    internal static clojure.lang.Var SeqPredicateVar;
    internal static clojure.lang.Var UpdateVar;
    internal static clojure.lang.Var SomePredicateVar;
    internal static clojure.lang.Var ConjVar;
    internal static clojure.lang.Var SeqVar;
    /// <summary>
    /// The current time that end-at values are compared against. This class reads it but never sets
    /// it, so it must be assigned before the reducer runs.
    /// </summary>
    internal Object time;
    /// <summary>
    /// Compared with the keyword :dynamic-ui to decide whether :top-ids is collected at all. It
    /// must be assigned before use, like time.
    /// </summary>
    internal Object CurrentNamespace;

    static UiTreeUpdater () 
    {
ElseKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "else")));
DeadIdsKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "dead-ids")));
UiKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "ui")));
EndAtKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "end-at")));
SortIndexKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "sort-index")));
DynamicUiKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "dynamic-ui")));
TopIdsKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "top-ids")));
EqualsVar = ((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "=")));
NthVar = ((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "nth")));
LessThanVar = ((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "<")));
SeqPredicateVar = ((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "seq?")));
UpdateVar = ((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "update")));
SomePredicateVar = ((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "some?")));
ConjVar = ((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "conj")));
SeqVar = ((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "seq")));
    }
    public UiTreeUpdater()
    {
    }
    /// <summary>
    /// Returns a new accumulator each time; the incoming result is never mutated.
    /// </summary>
    public override Object invoke(Object result, Object entry)
    {
        // Long indexes work on map entries and vectors alike. A missing position gives nil instead
        // of throwing.
        Object id = ((clojure.lang.IFn)(NthVar.getRawRoot())).invoke(entry, 0L, null);
        Object ui_arg = ((clojure.lang.IFn)(NthVar.getRawRoot())).invoke(entry, 1L, null);
        // Applies the same seq-to-map normalisation as the other functions, so a value given as a
        // seq of key/value pairs is still looked up by key.
        Object ui = clojure.lang.RT.booleanCast(((clojure.lang.IFn)(SeqPredicateVar.getRawRoot())).invoke(ui_arg)) ? (Object)clojure.lang.PersistentHashMap.create(((ISeq)(((clojure.lang.IFn)(SeqVar.getRawRoot())).invoke(((ISeq)(ui_arg)))))) : ui_arg;
        Object end_at = clojure.lang.RT.get(ui, EndAtKey);
        bool expired;
        // A nil ui, such as a row that close-entity set to nil, always counts as expired.
        if (ui == null)
        {
            expired = true;
        }
        else
        {
            // The entry expires only when end-at is present and strictly earlier than time. With
            // time 6000, an end-at of 5000 expires, while an end-at of 6000 does not.
            expired = clojure.lang.RT.booleanCast(((clojure.lang.IFn)(SomePredicateVar.getRawRoot())).invoke(end_at)) && clojure.lang.RT.booleanCast(((clojure.lang.IFn)(LessThanVar.getRawRoot())).invoke(end_at, time));
        }
        if (expired)
        {
            // update with conj on an absent :dead-ids starts a list, so ids end up in reverse
            // order of visit.
            return ((clojure.lang.IFn)(UpdateVar.getRawRoot())).invoke(result, DeadIdsKey, ConjVar.getRawRoot(), id);
        }
        Object is_dynamic_ui = ((clojure.lang.IFn)(EqualsVar.getRawRoot())).invoke(DynamicUiKey, CurrentNamespace);
        // The keyword lookups return nil for a missing :ui map or :sort-index, so an entry without
        // a sort index counts as a top entry.
        bool is_top = clojure.lang.RT.booleanCast(is_dynamic_ui) && ((clojure.lang.IFn)(SortIndexKey)).invoke(((clojure.lang.IFn)(UiKey)).invoke(ui)) == null;
        // Live entries that already have a sort index, or any entry when CurrentNamespace is not
        // :dynamic-ui, leave the accumulator unchanged.
        return is_top ? ((clojure.lang.IFn)(UpdateVar.getRawRoot())).invoke(result, TopIdsKey, ConjVar.getRawRoot(), id) : result;
    }
    /// <summary>
    /// Only two-argument calls are supported, matching the accumulator-and-entry shape of a
    /// reducing function.
    /// </summary>
    public override bool HasArity(int m){if (m==2) return true;return false;}
}
