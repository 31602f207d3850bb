/*
 * Registers transact multimethod methods for retracting, for calling db functions and for unknown
 * input. It also binds the db namespace's new-db, system, mk-context, context and effect Vars.
 * Data flows like this: effect swaps the :db-conn atom using new-db, and new-db reduces a payload
 * through transact, one entry at a time. The :function method dispatches to cas, buy or
 * update-accumulated-store and feeds their result back into new-db. system creates the atom from a
 * file or an initial value and attaches a watcher that writes the file back. mk-context and
 * context wrap a db snapshot with partially applied query functions. Each eval class must run
 * before the function it binds or registers is first called.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace nornerio.prop {
    /// <summary>
    /// Registers a CleanExpiredProps instance as the transact method for dispatch value
    /// :clean-unuseable-prop. The transact Var is read when eval runs, so the multimethod must
    /// already be bound or the cast to MultiFn fails.
    /// </summary>
    public static class db_expr_18 {
        public static void eval () {
((clojure.lang.MultiFn)(global::clojure.lang.RT.var( "nornerio.prop.db", "transact").getRawRoot())).addMethod(global::clojure.lang.Keyword.intern(null, "clean-unuseable-prop"),new CleanExpiredProps());
        }
    }
}

/// <summary>
/// Transact method for :retract-entity. It removes one key from the sub-map of db that is named by
/// an ident's namespace and returns a new db value.
/// </summary>
public class RetractEntity: clojure.lang.AFunction {

/// <summary>
/// These Vars are resolved once in the static constructor, but getRawRoot is read on every call. A
/// later change to a root is therefore picked up, while thread-local bindings are ignored.
/// </summary>
internal static  clojure.lang.Var NamespaceFn;
internal static  clojure.lang.Var NthFn;
internal static  clojure.lang.Var UpdateFn;
internal static  clojure.lang.Var DissocFn;
internal static  clojure.lang.Var KeywordFn;

static RetractEntity () {
NamespaceFn = (clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "namespace"));
NthFn = (clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "nth"));
UpdateFn = (clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "update"));
DissocFn = (clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "dissoc"));
KeywordFn = (clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "keyword"));
}


public RetractEntity() {
}

/// <summary>
/// tx is read by position: its second element is a pair [ident key], and its first element and the
/// third argument d are unused. Example: tx [x [:prop/item 7]] gives nsName "prop" and nsKey :prop,
/// and the result is (update db :prop dissoc 7).
/// </summary>
public override  object invoke (object db, object tx, object d) {
// nth is given a null default, so a tx or pair that is too short yields nil here instead of
// raising an index error.
object ns = ((clojure.lang.IFn)(object)(NthFn.getRawRoot())).invoke(tx, 0L, null);
object t = ((clojure.lang.IFn)(object)(NthFn.getRawRoot())).invoke(tx, 1L, null);
object ns1 = ((clojure.lang.IFn)(object)(NthFn.getRawRoot())).invoke(t, 0L, null);
object which = ((clojure.lang.IFn)(object)(NthFn.getRawRoot())).invoke(t, 1L, null);
// The namespace call requires ident to be a keyword or symbol. When ident has no namespace, nsKey
// stays null and db is returned unchanged.
string nsName = (string)((clojure.lang.IFn)(object)(NamespaceFn.getRawRoot())).invoke(ns1);
// The namespace string is turned back into an unqualified keyword, so :prop/item and :prop/other
// both select the same :prop entry of db.
object nsKey = clojure.lang.Util.identical(nsName, null)?null:(clojure.lang.Keyword)((clojure.lang.IFn)(object)(KeywordFn.getRawRoot())).invoke(nsName);
{object result = (((nsKey is bool) ? (bool)nsKey : nsKey != null))?((clojure.lang.IFn)(object)(UpdateFn.getRawRoot())).invoke(db, (object)(nsKey), (object)(DissocFn.getRawRoot()), (object)(which)):db;
// When db has no entry under nsKey, dissoc on nil yields nil, so the result gains that key with a
// nil value.
return result;}}

/// <summary>
/// Reports only the three-argument arity, matching the single invoke overload. The HasArity methods
/// of the other classes follow the same pattern for their own argument counts.
/// </summary>
public override  bool HasArity (int d) {
if (d != 3)
return false;
return true;
}
}
namespace nornerio.prop {
    /// <summary>
    /// Registers RetractEntity as the transact method for dispatch value :retract-entity.
    /// </summary>
    public static class db_expr_19 {
        public static void eval () {
((clojure.lang.MultiFn)(global::clojure.lang.RT.var( "nornerio.prop.db", "transact").getRawRoot())).addMethod(global::clojure.lang.Keyword.intern(null, "retract-entity"),new RetractEntity());
        }
    }
}

/// <summary>
/// Transact method for :function. It treats tx as a call form whose head keyword selects one of
/// three db functions; those functions return transaction data rather than a db, and that data is
/// then applied through new-db.
/// </summary>
public class FunctionDispatch: clojure.lang.AFunction {

internal static  clojure.lang.Keyword BuyKey;
internal static  clojure.lang.Keyword FunctionKey;
internal static  clojure.lang.Keyword UnknownFunctionKey;
internal static  clojure.lang.Keyword CasKey;
internal static  clojure.lang.Keyword UpdateAccumulatedStoreKey;
internal static  clojure.lang.Keyword ErrorKey;
internal static  clojure.lang.Var NewDbVar;
internal static  clojure.lang.Var NextVar;
internal static  clojure.lang.Var CasVar;
internal static  clojure.lang.Var ApplyVar;
internal static  clojure.lang.Var ExInfoVar;
internal static  clojure.lang.Var BuyVar;
internal static  clojure.lang.Var FirstVar;
internal static  clojure.lang.Var UpdateAccumulatedStoreVar;
internal static  clojure.lang.Var SeqVar;

static FunctionDispatch () {
BuyKey = (clojure.lang.Keyword)(clojure.lang.Keyword.intern("seed.fn", "buy"));
FunctionKey = (clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "function"));
UnknownFunctionKey = (clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "unknown-function"));
CasKey = (clojure.lang.Keyword)(clojure.lang.Keyword.intern("db.fn", "cas"));
UpdateAccumulatedStoreKey = (clojure.lang.Keyword)(clojure.lang.Keyword.intern("user.fn", "update-accumulated-store"));
ErrorKey = (clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "error"));
NewDbVar = (clojure.lang.Var)(clojure.lang.RT.var("nornerio.prop.db", "new-db"));
NextVar = (clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "next"));
CasVar = (clojure.lang.Var)(clojure.lang.RT.var("nornerio.prop.db", "cas"));
ApplyVar = (clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "apply"));
ExInfoVar = (clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "ex-info"));
BuyVar = (clojure.lang.Var)(clojure.lang.RT.var("nornerio.prop.db", "buy"));
FirstVar = (clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "first"));
UpdateAccumulatedStoreVar = (clojure.lang.Var)(clojure.lang.RT.var("nornerio.prop.db", "update-accumulated-store"));
SeqVar = (clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "seq"));
}


public FunctionDispatch() {
}

/// <summary>
/// Example: tx (:db.fn/cas a b c) gives fn0 :db.fn/cas and args (a b c). The result is (cas db a b
/// c), and the method returns (new-db db result context). An empty or nil tx gives fn0 nil and
/// falls through to the unknown-function error.
/// </summary>
public override  object invoke (object db, object tx, object context) {
clojure.lang.ISeq action = (clojure.lang.ISeq)((clojure.lang.IFn)(object)(SeqVar.getRawRoot())).invoke(tx);
object fn0 = ((clojure.lang.IFn)(object)(FirstVar.getRawRoot())).invoke((object)action);
// next returns nil for a one-element tx, and apply with a nil final seq calls the target with db
// alone.
clojure.lang.ISeq args = (clojure.lang.ISeq)((clojure.lang.IFn)(object)(NextVar.getRawRoot())).invoke((object)action);
object result;
// Keywords are interned, so == matches only the keyword with exactly this namespace and name. For
// example, :buy without the seed.fn namespace does not match.
if (fn0 == (object)UpdateAccumulatedStoreKey) {
result = ((clojure.lang.IFn)(object)(ApplyVar.getRawRoot())).invoke((object)(UpdateAccumulatedStoreVar.getRawRoot()), db, (object)(args));
} else if (fn0 == (object)BuyKey) {
result = ((clojure.lang.IFn)(object)(ApplyVar.getRawRoot())).invoke((object)(BuyVar.getRawRoot()), db, (object)(args));
} else if (fn0 == (object)CasKey) {
result = ((clojure.lang.IFn)(object)(ApplyVar.getRawRoot())).invoke((object)(CasVar.getRawRoot()), db, (object)(args));
} else {
// The ex-info data carries :error :unknown-function and the unmatched head under :function.
// Nothing is applied to db on this path.
throw (Exception)((clojure.lang.IFn)(object)(ExInfoVar.getRawRoot())).invoke((object)("unknown db function."), (object)((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(ErrorKey, UnknownFunctionKey, FunctionKey, fn0)));
}
// new-db is read through deref rather than getRawRoot, so a thread-local binding of new-db is
// honoured here. result must be a reducible collection of entries, because each one is dispatched
// through transact again, with the same context.
return ((clojure.lang.IFn)(object)(NewDbVar.deref())).invoke(db, (object)(result), context);
}

public override  bool HasArity (int d) {
if (d != 3)
return false;
return true;
}
}
namespace nornerio.prop {
    /// <summary>
    /// Registers FunctionDispatch as the transact method for dispatch value :function.
    /// </summary>
    public static class db_expr_20 {
        public static void eval () {
((clojure.lang.MultiFn)(global::clojure.lang.RT.var( "nornerio.prop.db", "transact").getRawRoot())).addMethod(global::clojure.lang.Keyword.intern(null, "function"),new FunctionDispatch());
        }
    }
}

/// <summary>
/// Transact method registered for :default. It never returns normally.
/// </summary>
public class UnknownEntityHandler: clojure.lang.AFunction {

internal static  clojure.lang.Keyword EntityKey;
internal static  clojure.lang.Var ExInfoFn;

static UnknownEntityHandler () {
EntityKey = (clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "entity"));
ExInfoFn = (clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "ex-info"));
}


public UnknownEntityHandler() {
}

public void invokeTyped (object db, object d, object context) {
// The second argument, the transaction entry that matched no method, is placed under :entity in
// the ex-info data.
throw (Exception)((clojure.lang.IFn)(object)(ExInfoFn.getRawRoot())).invoke((object)("Unknown entity type."), (object)((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(EntityKey, d)));
}

public override  object invoke (object db, object d, object context) {
// invokeTyped always throws, so the null return exists only to satisfy the object return type.
invokeTyped(db, d, context);
return null;
}

public override  bool HasArity (int d) {
if (d != 3)
return false;
return true;
}
}
namespace nornerio.prop {
    /// <summary>
    /// A MultiFn falls back to the method stored under its default dispatch value, :default unless
    /// configured otherwise, when no other method matches.
    /// </summary>
    public static class db_expr_21 {
        public static void eval () {
((clojure.lang.MultiFn)(global::clojure.lang.RT.var( "nornerio.prop.db", "transact").getRawRoot())).addMethod(global::clojure.lang.Keyword.intern(null, "default"),new UnknownEntityHandler());
        }
    }
}

/// <summary>
/// Reducing function used by new-db. It keeps the context in an instance field so that a
/// two-argument reduce step can call the three-argument transact.
/// </summary>
public class TransactStep: clojure.lang.AFunction {

internal static  clojure.lang.Var TransactVar;
/// <summary>
/// NewDbFunction sets this field right after construction, before reduce starts. Left null, every
/// transact call would receive a null context.
/// </summary>
internal  object context = null;

static TransactStep () {
TransactVar = (clojure.lang.Var)(clojure.lang.RT.var("nornerio.prop.db", "transact"));
}


public TransactStep() {
}

/// <summary>
/// d is the db accumulated so far and s is the next payload entry. The returned db becomes d for
/// the following entry.
/// </summary>
public override  object invoke (object d, object s) {
return ((clojure.lang.IFn)(object)(TransactVar.getRawRoot())).invoke(d, s, context);
}

public override  bool HasArity (int d) {
if (d != 2)
return false;
return true;
}
}

/// <summary>
/// Bound to new-db. It folds the payload into db by transacting each entry in order, so later
/// entries see the effects of earlier ones.
/// </summary>
public class NewDbFunction: clojure.lang.AFunction {

internal static  clojure.lang.Var ReduceVar;
internal static  clojure.lang.Var TransactVar;

static NewDbFunction () {
ReduceVar = (clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "reduce"));
TransactVar = (clojure.lang.Var)(clojure.lang.RT.var("nornerio.prop.db", "transact"));
}


public NewDbFunction() {
}

public override  object invoke (object db, object payload, object context) {
clojure.lang.IFn f = (clojure.lang.IFn)((clojure.lang.IFn)(object)(ReduceVar.getRawRoot()));
// A fresh step per call keeps the contexts of separate new-db calls apart, including the nested
// call FunctionDispatch makes from inside a transact method.
TransactStep step = new TransactStep();
step.context = context;
// Example: payload [t1 t2] gives (transact (transact db t1 ctx) t2 ctx). An empty or nil payload
// returns db unchanged, and an exception from any entry aborts the whole fold.
return f.invoke((object)step,db, payload);
}

public override  bool HasArity (int d) {
if (d != 3)
return false;
return true;
}
}
namespace nornerio.prop {
    public static class db_expr_22 {
        public static void eval () {
// Binds the root of new-db and attaches arglists [db payload context] and a doc string. This must
// run before FunctionDispatch, NewDbUpdater or EffectRunner first call new-db.
clojure.lang.Var newDbVar;
newDbVar = global::clojure.lang.RT.var ( "nornerio.prop.db", "new-db");
newDbVar.bindRoot( new NewDbFunction());
newDbVar.setMeta((clojure.lang.IPersistentMap) ((clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys( clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)new object[] {((clojure.lang.APersistentVector)global::clojure.lang.RT.vector( clojure.lang.Symbol.intern(null, "db"), clojure.lang.Symbol.intern(null, "payload"), clojure.lang.Symbol.intern(null, "context")))}), clojure.lang.Keyword.intern(null, "doc"), "计算在 db 上提交数据 payload 后的新 db", clojure.lang.Keyword.intern(null, "source-span"), ((clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys( clojure.lang.Keyword.intern(null, "start-line"), 186, clojure.lang.Keyword.intern(null, "start-column"), 2, clojure.lang.Keyword.intern(null, "end-line"), 189, clojure.lang.Keyword.intern(null, "end-column"), 49)), clojure.lang.Keyword.intern(null, "column"), 2, clojure.lang.Keyword.intern(null, "line"), 186, clojure.lang.Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/prop-logic-master/src/nornerio/prop/db.cljc")));
        }
    }
}

/// <summary>
/// Watch function that DbSystem adds to the db atom. It writes each new state to the file at path
/// unless the system is in memory.
/// </summary>
public class SaveOnChangeWatcher: clojure.lang.AFunction {

internal static  clojure.lang.Var SpitVar;
/// <summary>
/// Holds the :mem? option as given. Any truthy value, not only true, disables writing.
/// </summary>
internal  object InMemory = null;
internal  object path = null;

static SaveOnChangeWatcher () {
SpitVar = (clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "spit"));
}


public SaveOnChangeWatcher() {
}

public override  object invoke (object key, object reference, object old, object new_) {
object mem = InMemory;
// spit overwrites the whole file with the printed form of new_, which DbSystem reads back with the
// EDN reader. key, reference and old are ignored.
return (((mem is bool) ? (bool)mem : mem != null))?null:((clojure.lang.IFn)(object)(SpitVar.getRawRoot())).invoke(path, new_);
}

public override  bool HasArity (int d) {
if (d != 4)
return false;
return true;
}
}

/// <summary>
/// Bound to system. It returns a connection map {:db-conn atom}, with the atom filled either from
/// an in-memory initial value or from an EDN file, plus a watcher so file-backed state is rewritten
/// after each change.
/// </summary>
public class DbSystem: clojure.lang.AFunction {

internal static  clojure.lang.Keyword PathKey;
internal static  clojure.lang.Keyword EncodingKey;
internal static  clojure.lang.Keyword StartLineKey;
internal static  clojure.lang.Keyword SourceSpanKey;
internal static  clojure.lang.Keyword WatcherKey;
internal static  clojure.lang.Keyword EndColumnKey;
internal static  clojure.lang.Keyword MemKey;
internal static  clojure.lang.Keyword ColumnKey;
internal static  clojure.lang.Keyword LineKey;
internal static  clojure.lang.Keyword EndLineKey;
internal static  clojure.lang.Keyword StartColumnKey;
internal static  clojure.lang.Keyword DbConnKey;
internal static  clojure.lang.Keyword InitDbKey;
internal static  clojure.lang.Var AddWatchFn;
internal static  clojure.lang.Var IsSeqFn;
internal static  clojure.lang.Var AtomFn;
internal static  clojure.lang.Var SpitFn;
internal static  clojure.lang.Var ReadStringFn;
internal static  clojure.lang.Var SeqFn;
internal static  clojure.lang.Var SlurpFn;

static DbSystem () {
PathKey = (clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "path"));
EncodingKey = (clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "encoding"));
StartLineKey = (clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "start-line"));
SourceSpanKey = (clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "source-span"));
WatcherKey = (clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "watcher"));
EndColumnKey = (clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "end-column"));
MemKey = (clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "mem?"));
ColumnKey = (clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "column"));
LineKey = (clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "line"));
EndLineKey = (clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "end-line"));
StartColumnKey = (clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "start-column"));
DbConnKey = (clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "db-conn"));
InitDbKey = (clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "init-db"));
AddWatchFn = (clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "add-watch"));
IsSeqFn = (clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "seq?"));
AtomFn = (clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "atom"));
SpitFn = (clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "spit"));
ReadStringFn = (clojure.lang.Var)(clojure.lang.RT.var("clojure.edn", "read-string"));
SeqFn = (clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "seq"));
SlurpFn = (clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "slurp"));
}


public DbSystem() {
}

public override  clojure.lang.APersistentMap invokeTyped (object options) {
object isSeq = ((clojure.lang.IFn)(object)(IsSeqFn.getRawRoot())).invoke(options);
// Supports keyword-argument calls: when options is a seq such as (:mem? true :init-db {}), its
// alternating keys and values become a hash map before lookup.
object opts = (((isSeq is bool) ? (bool)isSeq : isSeq != null))?clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)(object)(SeqFn.getRawRoot())).invoke(((clojure.lang.ISeq)options))):options;
object mem = clojure.lang.RT.get(opts, (object)(MemKey));
object path = clojure.lang.RT.get(opts, (object)(PathKey));
object initDb = clojure.lang.RT.get(opts, (object)(InitDbKey));
// With :mem? truthy, :init-db is used and path is never read. Otherwise the file at path is read
// as UTF-8 and parsed as EDN, and :init-db is ignored. If slurp fails, for example on a missing
// file, the exception propagates out of system.
object db = (((mem is bool) ? (bool)mem : mem != null))?initDb:((clojure.lang.IFn)(object)(ReadStringFn.getRawRoot())).invoke((string)((clojure.lang.IFn)(object)(SlurpFn.getRawRoot())).invoke(path,(object)(EncodingKey),(object)("UTF-8")));
// A nil or false db becomes an empty map; for example, mem mode without :init-db starts from {}.
object db_state = ((clojure.lang.IFn)(object)(AtomFn.getRawRoot())).invoke((((db is bool) ? (bool)db : db != null)?db:clojure.lang.PersistentArrayMap.EMPTY));
// The watcher copies mem and path now. The initial value is not written, so the file changes only
// after the first change to the atom.
SaveOnChangeWatcher watcher = new SaveOnChangeWatcher();
watcher.InMemory = mem;
watcher.path = path;
((clojure.lang.IFn)(object)(AddWatchFn.getRawRoot())).invoke(db_state,(object)(WatcherKey),((clojure.lang.IObj)(object)watcher)
.withMeta((clojure.lang.IPersistentMap)((clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys( LineKey, 197, ColumnKey, 31, SourceSpanKey, ((clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys( StartLineKey, 197, StartColumnKey, 31, EndLineKey, 197, EndColumnKey, 78))))));
// The map holds only :db-conn, while context and effect also read :now, so callers must supply it
// themselves.
return (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(DbConnKey, db_state);
}

public override  object invoke (object options) {
return invokeTyped(options);
}

public override  bool HasArity (int d) {
if (d != 1)
return false;
return true;
}
}
namespace nornerio.prop {
    public static class db_expr_23 {
        public static void eval () {
// Binds system, with arglists showing map destructuring of mem?, path and init-db, and a doc
// string.
clojure.lang.Var systemVar;
systemVar = global::clojure.lang.RT.var ( "nornerio.prop.db", "system");
systemVar.bindRoot( new DbSystem());
systemVar.setMeta((clojure.lang.IPersistentMap) ((clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys( clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)new object[] {((clojure.lang.APersistentVector)global::clojure.lang.RT.vector( ((clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys( clojure.lang.Keyword.intern(null, "keys"), ((clojure.lang.APersistentVector)global::clojure.lang.RT.vector( clojure.lang.Symbol.intern(null, "mem?"), clojure.lang.Symbol.intern(null, "path"), clojure.lang.Symbol.intern(null, "init-db")))))))}), clojure.lang.Keyword.intern(null, "doc"), "创建 db 系统，支持内存型", clojure.lang.Keyword.intern(null, "source-span"), ((clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys( clojure.lang.Keyword.intern(null, "start-line"), 192, clojure.lang.Keyword.intern(null, "start-column"), 2, clojure.lang.Keyword.intern(null, "end-line"), 198, clojure.lang.Keyword.intern(null, "end-column"), 22)), clojure.lang.Keyword.intern(null, "column"), 2, clojure.lang.Keyword.intern(null, "line"), 192, clojure.lang.Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/prop-logic-master/src/nornerio/prop/db.cljc")));
        }
    }
}

/// <summary>
/// Bound to mk-context. It packages a db value together with query functions already applied to it,
/// so callers need not pass db or now again.
/// </summary>
public class MakeContext: clojure.lang.AFunction {

internal static  clojure.lang.Keyword InEffectUsedPropsKey;
internal static  clojure.lang.Keyword UserItemsKey;
internal static  clojure.lang.Keyword DbKey;
internal static  clojure.lang.Keyword SeedsForSaleKey;
internal static  clojure.lang.Keyword UseablePropsKey;
internal static  clojure.lang.Keyword EntityKey;
internal static  clojure.lang.Var EntityVar;
internal static  clojure.lang.Var SeedsForSaleVar;
internal static  clojure.lang.Var UserItemsVar;
internal static  clojure.lang.Var UseablePropsVar;
internal static  clojure.lang.Var PartialVar;
internal static  clojure.lang.Var InEffectUsedPropsVar;

static MakeContext () {
InEffectUsedPropsKey = (clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "in-effect-used-props"));
UserItemsKey = (clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "user-items"));
DbKey = (clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "db"));
SeedsForSaleKey = (clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "seeds-for-sale"));
UseablePropsKey = (clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "useable-props"));
EntityKey = (clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "entity"));
EntityVar = (clojure.lang.Var)(clojure.lang.RT.var("nornerio.prop.db", "entity"));
SeedsForSaleVar = (clojure.lang.Var)(clojure.lang.RT.var("nornerio.prop.db", "seeds-for-sale"));
UserItemsVar = (clojure.lang.Var)(clojure.lang.RT.var("nornerio.prop.db", "user-items"));
UseablePropsVar = (clojure.lang.Var)(clojure.lang.RT.var("nornerio.prop.db", "useable-props"));
PartialVar = (clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "partial"));
InEffectUsedPropsVar = (clojure.lang.Var)(clojure.lang.RT.var("nornerio.prop.db", "in-effect-used-props"));
}


public MakeContext() {
}

public override  clojure.lang.APersistentMap invokeTyped (object db, object now) {
// entity and seeds-for-sale are partially applied to db only, while useable-props,
// in-effect-used-props and user-items also receive now. Example: ((:user-items ctx) x) calls
// (user-items db now x). Root functions are captured at build time, so the context is a fixed
// snapshot that later swaps or root changes do not reach.
return ((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(DbKey, db, EntityKey, ((clojure.lang.IFn)(object)(PartialVar.getRawRoot())).invoke(EntityVar.getRawRoot(),db), SeedsForSaleKey, ((clojure.lang.IFn)(object)(PartialVar.getRawRoot())).invoke(SeedsForSaleVar.getRawRoot(),db), UseablePropsKey, ((clojure.lang.IFn)(object)(PartialVar.getRawRoot())).invoke(UseablePropsVar.getRawRoot(),db,now), InEffectUsedPropsKey, ((clojure.lang.IFn)(object)(PartialVar.getRawRoot())).invoke(InEffectUsedPropsVar.getRawRoot(),db,now), UserItemsKey, ((clojure.lang.IFn)(object)(PartialVar.getRawRoot())).invoke(UserItemsVar.getRawRoot(),db,now)));
}

public override  object invoke (object db, object now) {
return invokeTyped(db, now);
}

public override  bool HasArity (int d) {
if (d != 2)
return false;
return true;
}
}
namespace nornerio.prop {
    public static class db_expr_24 {
        public static void eval () {
// Binds mk-context with arglists [db now] and a doc string.
clojure.lang.Var mkContextVar;
mkContextVar = global::clojure.lang.RT.var ( "nornerio.prop.db", "mk-context");
mkContextVar.bindRoot( new MakeContext());
mkContextVar.setMeta((clojure.lang.IPersistentMap) ((clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys( clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)new object[] {((clojure.lang.APersistentVector)global::clojure.lang.RT.vector( clojure.lang.Symbol.intern(null, "db"), clojure.lang.Symbol.intern(null, "now")))}), clojure.lang.Keyword.intern(null, "doc"), "创建一个 db 的 上下文", clojure.lang.Keyword.intern(null, "source-span"), ((clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys( clojure.lang.Keyword.intern(null, "start-line"), 200, clojure.lang.Keyword.intern(null, "start-column"), 2, clojure.lang.Keyword.intern(null, "end-line"), 208, clojure.lang.Keyword.intern(null, "end-column"), 55)), clojure.lang.Keyword.intern(null, "column"), 2, clojure.lang.Keyword.intern(null, "line"), 200, clojure.lang.Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/prop-logic-master/src/nornerio/prop/db.cljc")));
        }
    }
}

/// <summary>
/// Bound to context. It derefs the :db-conn reference once and builds a mk-context snapshot using
/// the :now value from the same map.
/// </summary>
public class ContextFromSystem: clojure.lang.AFunction {

internal static  clojure.lang.Keyword NowKey;
internal static  clojure.lang.Keyword DbConnKey;
internal static  clojure.lang.Var IsSeqVar;
internal static  clojure.lang.Var DerefVar;
internal static  clojure.lang.Var MakeContextVar;
internal static  clojure.lang.Var SeqVar;

static ContextFromSystem () {
NowKey = (clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "now"));
DbConnKey = (clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "db-conn"));
IsSeqVar = (clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "seq?"));
DerefVar = (clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "deref"));
MakeContextVar = (clojure.lang.Var)(clojure.lang.RT.var("nornerio.prop.db", "mk-context"));
SeqVar = (clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "seq"));
}


public ContextFromSystem() {
}

public override  object invoke (object system) {
object isSeq = ((clojure.lang.IFn)(object)(IsSeqVar.getRawRoot())).invoke(system);
// Uses the same keyword-argument seq handling as DbSystem.
object opts = (((isSeq is bool) ? (bool)isSeq : isSeq != null))?clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)(object)(SeqVar.getRawRoot())).invoke(((clojure.lang.ISeq)system))):system;
object db = clojure.lang.RT.get(opts, (object)(DbConnKey));
object now = clojure.lang.RT.get(opts, (object)(NowKey));
// :db-conn must hold a dereferenceable reference such as the atom from system. A missing :now
// simply passes nil to mk-context.
return ((clojure.lang.IFn)(object)(MakeContextVar.getRawRoot())).invoke(((clojure.lang.IFn)(object)(DerefVar.getRawRoot())).invoke(db),now);
}

public override  bool HasArity (int d) {
if (d != 1)
return false;
return true;
}
}
namespace nornerio.prop {
    public static class db_expr_25 {
        public static void eval () {
// Binds context, with arglists destructuring db-conn and now, and a doc string.
clojure.lang.Var contextVar;
contextVar = global::clojure.lang.RT.var ( "nornerio.prop.db", "context");
contextVar.bindRoot( new ContextFromSystem());
contextVar.setMeta((clojure.lang.IPersistentMap) ((clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys( clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)new object[] {((clojure.lang.APersistentVector)global::clojure.lang.RT.vector( ((clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys( clojure.lang.Keyword.intern(null, "keys"), ((clojure.lang.APersistentVector)global::clojure.lang.RT.vector( clojure.lang.Symbol.intern(null, "db-conn"), clojure.lang.Symbol.intern(null, "now")))))))}), clojure.lang.Keyword.intern(null, "doc"), "从系统创建 db 上下文", clojure.lang.Keyword.intern(null, "source-span"), ((clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys( clojure.lang.Keyword.intern(null, "start-line"), 210, clojure.lang.Keyword.intern(null, "start-column"), 2, clojure.lang.Keyword.intern(null, "end-line"), 213, clojure.lang.Keyword.intern(null, "end-column"), 29)), clojure.lang.Keyword.intern(null, "column"), 2, clojure.lang.Keyword.intern(null, "line"), 210, clojure.lang.Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/prop-logic-master/src/nornerio/prop/db.cljc")));
        }
    }
}

/// <summary>
/// Update function for swap!. It computes the next db from the atom's current value plus the
/// captured payload and context.
/// </summary>
public class NewDbUpdater: clojure.lang.AFunction {

internal static  clojure.lang.Var NewDbVar;
internal  object payload = null;
internal  object context = null;

static NewDbUpdater () {
NewDbVar = (clojure.lang.Var)(clojure.lang.RT.var("nornerio.prop.db", "new-db"));
}


public NewDbUpdater() {
}

/// <summary>
/// swap! may call this more than once if another thread changes the atom first, so the transact
/// methods reached through new-db should be free of side effects. If they throw, the atom keeps its
/// old value.
/// </summary>
public override  object invoke (object old) {
return ((clojure.lang.IFn)(object)(NewDbVar.getRawRoot())).invoke(old, payload, context);
}

public override  bool HasArity (int d) {
if (d != 1)
return false;
return true;
}
}

/// <summary>
/// Bound to effect. It applies a payload to the connection held in the effect's context and returns
/// a new mk-context for the resulting db.
/// </summary>
public class EffectRunner: clojure.lang.AFunction {

internal static  clojure.lang.Keyword StartLineKey;
internal static  clojure.lang.Keyword SourceSpanKey;
internal static  clojure.lang.Keyword NowKey;
internal static  clojure.lang.Keyword EndColumnKey;
internal static  clojure.lang.Keyword EffectContextKey;
internal static  clojure.lang.Keyword EffectPayloadKey;
internal static  clojure.lang.Keyword ColumnKey;
internal static  clojure.lang.Keyword LineKey;
internal static  clojure.lang.Keyword EndLineKey;
internal static  clojure.lang.Keyword StartColumnKey;
internal static  clojure.lang.Keyword DbConnKey;
internal static  clojure.lang.Var NewDbVar;
internal static  clojure.lang.Var SwapVar;
internal static  clojure.lang.Var IsSeqVar;
internal static  clojure.lang.Var MakeContextVar;
internal static  clojure.lang.Var SeqVar;

static EffectRunner () {
StartLineKey = (clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "start-line"));
SourceSpanKey = (clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "source-span"));
NowKey = (clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "now"));
EndColumnKey = (clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "end-column"));
EffectContextKey = (clojure.lang.Keyword)(clojure.lang.Keyword.intern("effect", "context"));
EffectPayloadKey = (clojure.lang.Keyword)(clojure.lang.Keyword.intern("effect", "payload"));
ColumnKey = (clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "column"));
LineKey = (clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "line"));
EndLineKey = (clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "end-line"));
StartColumnKey = (clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "start-column"));
DbConnKey = (clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "db-conn"));
NewDbVar = (clojure.lang.Var)(clojure.lang.RT.var("nornerio.prop.db", "new-db"));
SwapVar = (clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "swap!"));
IsSeqVar = (clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "seq?"));
MakeContextVar = (clojure.lang.Var)(clojure.lang.RT.var("nornerio.prop.db", "mk-context"));
SeqVar = (clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "seq"));
}


public EffectRunner() {
}

public override  object invoke (object effect) {
object isSeq = ((clojure.lang.IFn)(object)(IsSeqVar.getRawRoot())).invoke(effect);
object opts = (((isSeq is bool) ? (bool)isSeq : isSeq != null))?clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)(object)(SeqVar.getRawRoot())).invoke(((clojure.lang.ISeq)effect))):effect;
// The keys are namespaced, :effect/context and :effect/payload; plain :context and :payload are
// not read.
object context = clojure.lang.RT.get(opts, (object)(EffectContextKey));
object payload = clojure.lang.RT.get(opts, (object)(EffectPayloadKey));
// context must carry :db-conn, an atom, and it is also passed as the third argument to every
// transact method. swap! returns the new db value, and the watcher added by system reacts to this
// change by writing the file unless mem? was set.
object newDb = ((clojure.lang.IFn)(object)(SwapVar.getRawRoot())).invoke(((clojure.lang.IFn)(object)DbConnKey).invoke(context),(object)(((clojure.lang.IObj)(((clojure.lang.IObj)(object)new NewDbUpdater(){ payload=payload, context=context}))).withMeta((clojure.lang.IPersistentMap)((clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys( LineKey, 218, ColumnKey, 45, SourceSpanKey, ((clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys( StartLineKey, 218, StartColumnKey, 45, EndLineKey, 218, EndColumnKey, 83)))))));
// Example: context {:db-conn conn :now 100} yields (mk-context newDb 100). The returned context
// reflects the db right after this swap, not any later one.
return ((clojure.lang.IFn)(object)(MakeContextVar.getRawRoot())).invoke(newDb,((clojure.lang.IFn)(object)NowKey).invoke(context));
}

public override  bool HasArity (int d) {
if (d != 1)
return false;
return true;
}
}
namespace nornerio.prop {
    public static class db_expr_26 {
        public static void eval () {
// Binds effect, with arglists destructuring :effect/keys [context payload], and a doc string.
clojure.lang.Var effectVar;
effectVar = global::clojure.lang.RT.var ( "nornerio.prop.db", "effect");
effectVar.bindRoot( new EffectRunner());
effectVar.setMeta((clojure.lang.IPersistentMap) ((clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys( clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)new object[] {((clojure.lang.APersistentVector)global::clojure.lang.RT.vector( ((clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys( clojure.lang.Keyword.intern("effect", "keys"), ((clojure.lang.APersistentVector)global::clojure.lang.RT.vector( clojure.lang.Symbol.intern(null, "context"), clojure.lang.Symbol.intern(null, "payload")))))))}), clojure.lang.Keyword.intern(null, "doc"), "执行 db 效果", clojure.lang.Keyword.intern(null, "source-span"), ((clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys( clojure.lang.Keyword.intern(null, "start-line"), 215, clojure.lang.Keyword.intern(null, "start-column"), 2, clojure.lang.Keyword.intern(null, "end-line"), 219, clojure.lang.Keyword.intern(null, "end-column"), 43)), clojure.lang.Keyword.intern(null, "column"), 2, clojure.lang.Keyword.intern(null, "line"), 215, clojure.lang.Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/prop-logic-master/src/nornerio/prop/db.cljc")));
        }
    }
    public static class db_expr_27  {
        public static void eval () {
}

    }
}
