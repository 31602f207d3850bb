/*
 * Sets up the nornerio.client.db-context namespace and holds the functions of an in-memory
 * database, a map with :kvs for plain values and :entities for records keyed by id. Initialize
 * makes the namespace current, loads fun-map into it, records it in *loaded-libs*, and then
 * evaluates the numbered expressions in order. A submission derefs a system atom, reads
 * :db-new-entity-id, and swaps :db through the execute-db-txs Var. Transactions are routed by
 * shape: maps go to the entity path, where ids are assigned and records are deep-merged, and
 * anything else goes to key-value ops on :kvs. Lookups and partial builders read :db out of a deps
 * map and give access to entities and kvs. These functions call each other through namespace Vars
 * resolved by name at call time, not through direct references.
 */
using System;

using clojure.lang;
using Magic;

public static class ClientStartup
{
	/// <summary>
	/// Runs the namespace setup first, so nornerio.client.db-context exists and is current before
	/// the numbered expressions are evaluated one after another.
	/// </summary>
	public static void Initialize()
	{
		nornerio.integrated_client_expr_0.Run();
		nornerio.client.db_context_expr_1.eval();
		nornerio.client.db_context_expr_2.eval();
		nornerio.client.db_context_expr_3.eval();
		nornerio.client.db_context_expr_4.eval();
		nornerio.client.db_context_expr_5.eval();
		nornerio.client.db_context_expr_6.eval();
		nornerio.client.db_context_expr_7.eval();
		nornerio.client.db_context_expr_8.eval();
		nornerio.client.db_context_expr_9.eval();
		nornerio.client.db_context_expr_10.eval();
		nornerio.client.db_context_expr_11.eval();
	}
}

/// <summary>
/// Refers clojure.core into the current namespace, then requires zalnotia.fun-map with fun-map and
/// fnk referred.
/// </summary>
public sealed class FunMapRequirer : AFunction
{
    internal static readonly Var ReferVar;
    internal static readonly Var RequireVar;
    static FunMapRequirer()
    {
        ReferVar = RT.var("clojure.core", "refer");
        RequireVar = RT.var("clojure.core", "require");
    }
    public override object invoke()
    {
        // Opens an empty bindings frame for the duration of refer and require; the finally block
        // pops it even when either call throws, so the thread's binding stack stays balanced.
        Var.pushThreadBindings((Associative)PersistentArrayMap.EMPTY);
        try
        {
            ((IFn)ReferVar.getRawRoot()).invoke((object)Symbol.intern(null, "clojure.core"));
            return ((IFn)RequireVar.getRawRoot()).invoke((object)(APersistentVector)RT.vector(new object[]{Symbol.intern(null, "zalnotia.fun-map"),Keyword.intern(null, "refer"),(APersistentVector)RT.vector(new object[]{Symbol.intern(null, "fun-map"),Symbol.intern(null, "fnk")})}));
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
/// <summary>
/// Adds this namespace's symbol to *loaded-libs* with commute and conj. Commute throws outside a
/// running transaction, so this must be run through LockingTransaction.runInTransaction.
/// </summary>
public sealed class LoadedLibsRegistrar : AFunction
{
    internal static readonly Var DerefVar;
    internal static readonly Var CommuteVar;
    internal static readonly Var ConjVar;
    static LoadedLibsRegistrar()
    {
        DerefVar = RT.var("clojure.core", "deref");
        CommuteVar = RT.var("clojure.core", "commute");
        ConjVar = RT.var("clojure.core", "conj");
    }
    public override object invoke()
    {
        return ((IFn)CommuteVar.getRawRoot()).invoke((object)((IFn)DerefVar.getRawRoot()).invoke((object)RT.var("clojure.core", "*loaded-libs*")),ConjVar.getRawRoot(),(object)Symbol.intern(null, "nornerio.client.db-context"));
    }
    public override bool HasArity(int arity)
    {
        return arity == 0;
    }
}

namespace nornerio
{
    public static class integrated_client_expr_0
    {
        public static void Run()
        {
            ((IFn)RT.var("clojure.core", "in-ns").getRawRoot()).invoke((object)Symbol.intern(null, "nornerio.client.db-context"));
            ((IFn)new FunMapRequirer()).invoke();
            // Registration is skipped only when the namespace is clojure.core. These two symbols
            // always differ, so the registration always runs here.
            if(!Symbol.intern(null, "nornerio.client.db-context").Equals((object)Symbol.intern(null, "clojure.core")))
            {
                LockingTransaction.runInTransaction((IFn)new LoadedLibsRegistrar());
            }
        }
    }
}

/// <summary>
/// Takes arguments in update-fn order (old, value) and puts value in front, returning a seq and not
/// a vector. For example, old [1 2] with value 3 gives (3 1 2), and old nil with value 3 gives (3).
/// </summary>
public sealed class ConsAccumulator : AFunction
{
    internal static readonly Var ConsVar;
    static ConsAccumulator()
    {
        ConsVar = RT.var("clojure.core", "cons");
    }
    public override object invoke(object old,object value)
    {
        return ((IFn)ConsVar.getRawRoot()).invoke(value,old);
    }
    public override bool HasArity(int arity)
    {
        return arity == 2;
    }
}
/// <summary>
/// Takes arguments in update-fn order (old, value) and appends value at the end.
/// </summary>
public sealed class ConjVectorAccumulator : AFunction
{
    internal static readonly Var ListPredicateVar;
    internal static readonly Var ConjVar;
    internal static readonly Var VecVar;
    static ConjVectorAccumulator()
    {
        ListPredicateVar = RT.var("clojure.core", "list?");
        ConjVar = RT.var("clojure.core", "conj");
        VecVar = RT.var("clojure.core", "vec");
    }
    public override object invoke(object old,object value)
    {
        // A list is turned into a vector first, because conj on a list would add at the front. Old
        // (1 2) with value 3 becomes [1 2] and then [1 2 3].
        object coll = RT.boolCast(((IFn)ListPredicateVar.getRawRoot()).invoke(old)) ? ((IFn)VecVar.getRawRoot()).invoke(old) : old;
        // A nil or false old value starts from an empty vector, so appending 3 to a missing entry
        // gives [3].
        return ((IFn)ConjVar.getRawRoot()).invoke(RT.boolCast(coll) ? coll : PersistentVector.EMPTY,value);
    }
    public override bool HasArity(int arity)
    {
        return arity == 2;
    }
}
public sealed class TxOpMapper : AFunction
{
    internal static readonly Keyword ConsInKeyword;
    internal static readonly Keyword OpKeyword;
    internal static readonly Keyword AssocInKeyword;
    internal static readonly Keyword AssocKeyword;
    internal static readonly Keyword AppendInKeyword;
    internal static readonly Var UpdateAppendVar;
    internal static readonly Var NthVar;
    internal static readonly Var ExInfoVar;
    internal static readonly Var AssocVar;
    internal static readonly Var UpdateConsVar;
    internal static readonly Var AssocInVar;
    internal static readonly Var UpdateInVar;
    static TxOpMapper()
    {
        ConsInKeyword = Keyword.intern("db", "cons-in");
        OpKeyword = Keyword.intern(null, "op");
        AssocInKeyword = Keyword.intern("db", "assoc-in");
        AssocKeyword = Keyword.intern("db", "assoc");
        AppendInKeyword = Keyword.intern("db", "append-in");
        UpdateAppendVar = RT.var("nornerio.client.db-context", "update-append");
        NthVar = RT.var("clojure.core", "nth");
        ExInfoVar = RT.var("clojure.core", "ex-info");
        AssocVar = RT.var("clojure.core", "assoc");
        UpdateConsVar = RT.var("nornerio.client.db-context", "update-cons");
        AssocInVar = RT.var("clojure.core", "assoc-in");
        UpdateInVar = RT.var("clojure.core", "update-in");
    }
    /// <summary>
    /// Runs one key-value op on kvs: [:db/assoc k v], [:db/assoc-in path v], [:db/append-in path v]
    /// (onto the end of a vector) or [:db/cons-in path v] (onto the front); any other op is an
    /// ex-info naming it.
    /// </summary>
    public override object invoke(object kvs,object tx)
    {
        // Uses nth with a nil default, so a short tx yields nil for its missing parts instead of
        // throwing. For example, [:db/assoc :k] sets :k to nil.
        object op = ((IFn)NthVar.getRawRoot()).invoke(tx,(object)0L,null);
        object target = ((IFn)NthVar.getRawRoot()).invoke(tx,(object)1L,null);
        object value = ((IFn)NthVar.getRawRoot()).invoke(tx,(object)2L,null);
        if (Util.equiv(op,AssocKeyword))
            return ((IFn)AssocVar.getRawRoot()).invoke(kvs,target,value);
        if (Util.equiv(op,AssocInKeyword))
            return ((IFn)AssocInVar.getRawRoot()).invoke(kvs,target,value);
        // update-in calls the update-append Var's function with the current value at target and
        // then value, creating nested maps along the path when they are missing.
        if (Util.equiv(op,AppendInKeyword))
            return ((IFn)UpdateInVar.getRawRoot()).invoke(kvs,target,UpdateAppendVar.getRawRoot(),value);
        if (Util.equiv(op,ConsInKeyword))
            return ((IFn)UpdateInVar.getRawRoot()).invoke(kvs,target,UpdateConsVar.getRawRoot(),value);
        // Reached for any op not matched above, including nil from an empty tx. The ex-info data
        // is {:op op}.
        throw (Exception)((IFn)ExInfoVar.getRawRoot()).invoke("unknown db op",RT.mapUniqueKeys(OpKeyword,op));
    }
    public override bool HasArity(int arity)
    {
        return arity == 2;
    }
}
/// <summary>
/// Callback that merge-with invokes for a key present in both maps; Merger must be set before use.
/// </summary>
public sealed class MapMergeFn : AFunction
{
    internal static readonly Var MapPredicateVar;
    internal object Merger;
    static MapMergeFn()
    {
        MapPredicateVar = RT.var("clojure.core", "map?");
    }
    public override object invoke(object old,object @new)
    {
        // Delegates to Merger when either side is a map. If only one side is a map,
        // RecursiveMerger returns new anyway, so old {:x 1} with new 5 gives 5.
        return RT.boolCast(((IFn)MapPredicateVar.getRawRoot()).invoke(old)) || RT.boolCast(((IFn)MapPredicateVar.getRawRoot()).invoke(@new)) ? ((IFn)Merger).invoke(old,@new) : @new;
    }
    public override bool HasArity(int arity)
    {
        return arity == 2;
    }
}
public sealed class RecursiveMerger : AFunction
{
    internal static readonly Keyword StartLineKeyword;
    internal static readonly Keyword SourceSpanKeyword;
    internal static readonly Keyword EndColumnKeyword;
    internal static readonly Keyword ColumnKeyword;
    internal static readonly Keyword LineKeyword;
    internal static readonly Keyword EndLineKeyword;
    internal static readonly Keyword StartColumnKeyword;
    internal static readonly Var MapPredicateVar;
    internal static readonly Var MergeWithVar;
    static RecursiveMerger()
    {
        StartLineKeyword = Keyword.intern(null, "start-line");
        SourceSpanKeyword = Keyword.intern(null, "source-span");
        EndColumnKeyword = Keyword.intern(null, "end-column");
        ColumnKeyword = Keyword.intern(null, "column");
        LineKeyword = Keyword.intern(null, "line");
        EndLineKeyword = Keyword.intern(null, "end-line");
        StartColumnKeyword = Keyword.intern(null, "start-column");
        MapPredicateVar = RT.var("clojure.core", "map?");
        MergeWithVar = RT.var("clojure.core", "merge-with");
    }
    /// <summary>
    /// Two maps merge key by key, maps inside them merged the same way; otherwise new wins. Example:
    /// {:a {:b 1 :c 2}} with {:a {:b 3}} gives {:a {:b 3 :c 2}}.
    /// </summary>
    public override object invoke(object old,object @new)
    {
        // When old is nil, as for an id not stored before, this test fails and the new value is
        // stored as it is.
        if (RT.boolCast(((IFn)MapPredicateVar.getRawRoot()).invoke(old)) && RT.boolCast(((IFn)MapPredicateVar.getRawRoot()).invoke(@new)))
        {
            // Builds a fresh callback that points back at this merger, so values nested at any
            // depth are merged by the same rule.
            MapMergeFn merge = new MapMergeFn();
            merge.Merger = this;
            return ((IFn)MergeWithVar.getRawRoot()).invoke(merge,old,@new);
        }
        return @new;
    }
    public override bool HasArity(int arity)
    {
        return arity == 2;
    }
}
/// <summary>
/// Applies one entity tx to an entities map. key is a zero-argument function that is called only
/// when the tx has no :entity-id.
/// </summary>
public sealed class EntityTxNormalizer : AFunction
{
    internal static readonly Keyword EntityIdKeyword;
    internal static readonly Var NthVar;
    internal static readonly Var UpdateVar;
    internal static readonly Var AssocVar;
    internal static readonly Var SeqVar;
    internal static readonly Var SeqPredicateVar;
    internal static readonly Var RecursivelyMergeVar;
    static EntityTxNormalizer()
    {
        EntityIdKeyword = Keyword.intern(null, "entity-id");
        NthVar = RT.var("clojure.core", "nth");
        UpdateVar = RT.var("clojure.core", "update");
        AssocVar = RT.var("clojure.core", "assoc");
        SeqVar = RT.var("clojure.core", "seq");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        RecursivelyMergeVar = RT.var("nornerio.client.db-context", "recursively-merge");
    }
    public override object invoke(object db,object key,object tx)
    {
        // A seq tx, such as key-value pairs gathered as rest arguments, is turned into a map
        // first; a map tx passes through unchanged.
        object m = RT.boolCast(((IFn)SeqPredicateVar.getRawRoot()).invoke(tx)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((object)(ISeq)tx)) : tx;
        object entityId = RT.get(m,EntityIdKeyword);
        // An existing truthy :entity-id is kept and key is not called. Otherwise key() is called
        // once for a new id.
        object newEntityId = RT.boolCast(entityId) ? null : ((IFn)key).invoke();
        // Pairs the id with the entity to store. A new id is also written into the entity. If
        // key() returns nil or false, the tx is stored under that falsy :entity-id value without
        // the id being added.
        APersistentVector v = RT.boolCast(newEntityId) ? (APersistentVector)RT.vector(new object[]{newEntityId,((IFn)AssocVar.getRawRoot()).invoke(m,(object)EntityIdKeyword,newEntityId)}) : (APersistentVector)RT.vector(new object[]{entityId,m});
        object k = ((IFn)NthVar.getRawRoot()).invoke((object)v,(object)0L,null);
        object newEntity = ((IFn)NthVar.getRawRoot()).invoke((object)v,(object)1L,null);
        // update passes the stored entity, or nil, and newEntity to recursively-merge. Given tx
        // {:name "a"} with key returning 7, entry 7 becomes {:name "a" :entity-id 7}, deep-merged
        // over any earlier value.
        return ((IFn)UpdateVar.getRawRoot()).invoke((object)db,k,RecursivelyMergeVar.getRawRoot(),newEntity);
    }
    public override bool HasArity(int arity)
    {
        return arity == 3;
    }
}
/// <summary>
/// Reducing function over (db, tx); EntityTxFn is the id function passed along to entity txs and
/// must be set before reduce starts.
/// </summary>
public sealed class TransactionRouter : AFunction
{
    internal static readonly Keyword KvsKeyword;
    internal static readonly Keyword EntitiesKeyword;
    internal static readonly Var ExecuteEntityTxVar;
    internal static readonly Var MapCheckVar;
    internal static readonly Var UpdateVar;
    internal static readonly Var ExecuteKvTxVar;
    internal object EntityTxFn;
    static TransactionRouter()
    {
        KvsKeyword = Keyword.intern(null, "kvs");
        EntitiesKeyword = Keyword.intern(null, "entities");
        ExecuteEntityTxVar = RT.var("nornerio.client.db-context", "execute-entity-tx");
        MapCheckVar = RT.var("clojure.core", "map?");
        UpdateVar = RT.var("clojure.core", "update");
        ExecuteKvTxVar = RT.var("nornerio.client.db-context", "execute-kv-tx");
    }
    public override object invoke(object db,object tx)
    {
        // A map tx runs (execute-entity-tx entities EntityTxFn tx) on :entities. Any other tx runs
        // (execute-kv-tx kvs tx) on :kvs. Each tx changes one of the two sections and leaves the
        // other as it is.
        return RT.boolCast(((IFn)MapCheckVar.getRawRoot()).invoke(tx)) ? ((IFn)UpdateVar.getRawRoot()).invoke(db,(object)EntitiesKeyword,ExecuteEntityTxVar.getRawRoot(),EntityTxFn,tx) : ((IFn)UpdateVar.getRawRoot()).invoke(db,(object)KvsKeyword,ExecuteKvTxVar.getRawRoot(),tx);
    }
    public override bool HasArity(int arity)
    {
        return arity == 2;
    }
}
public sealed class EntityTxReducer : AFunction
{
    internal static readonly Keyword StartLineKeyword;
    internal static readonly Keyword SourceSpanKeyword;
    internal static readonly Keyword KvsKeyword;
    internal static readonly Keyword EndColumnKeyword;
    internal static readonly Keyword EntitiesKeyword;
    internal static readonly Keyword ColumnKeyword;
    internal static readonly Keyword LineKeyword;
    internal static readonly Keyword EndLineKeyword;
    internal static readonly Keyword StartColumnKeyword;
    internal static readonly Var ExecuteEntityTxVar;
    internal static readonly Var MapCheckVar;
    internal static readonly Var UpdateVar;
    internal static readonly Var ReduceVar;
    internal static readonly Var ExecuteKvTxVar;
    static EntityTxReducer()
    {
        StartLineKeyword = Keyword.intern(null, "start-line");
        SourceSpanKeyword = Keyword.intern(null, "source-span");
        KvsKeyword = Keyword.intern(null, "kvs");
        EndColumnKeyword = Keyword.intern(null, "end-column");
        EntitiesKeyword = Keyword.intern(null, "entities");
        ColumnKeyword = Keyword.intern(null, "column");
        LineKeyword = Keyword.intern(null, "line");
        EndLineKeyword = Keyword.intern(null, "end-line");
        StartColumnKeyword = Keyword.intern(null, "start-column");
        ExecuteEntityTxVar = RT.var("nornerio.client.db-context", "execute-entity-tx");
        MapCheckVar = RT.var("clojure.core", "map?");
        UpdateVar = RT.var("clojure.core", "update");
        ReduceVar = RT.var("clojure.core", "reduce");
        ExecuteKvTxVar = RT.var("nornerio.client.db-context", "execute-kv-tx");
    }
    /// <summary>
    /// Runs the txs on db in order: a map is an entity tx on :entities (ids from fNewId), anything
    /// else a key-value op on :kvs.
    /// </summary>
    public override object invoke(object db,object fNewId,object txs)
    {
        // A router is built on each call, so calls with different fNewId functions never share its
        // EntityTxFn field.
        TransactionRouter route = new TransactionRouter();
        route.EntityTxFn = fNewId;
        // db is the initial value and each tx sees the result of the ones before it. An empty or
        // nil txs returns db unchanged.
        return ((IFn)ReduceVar.getRawRoot()).invoke(route,db,txs);
    }
    public override bool HasArity(int arity)
    {
        return arity == 3;
    }
}
/// <summary>
/// Applies a tx batch to the :db entry of the system atom.
/// </summary>
public sealed class DbTxSubmitter : AFunction
{
    internal static readonly Keyword NewEntityIdKeyword;
    internal static readonly Keyword DbKeyword;
    internal static readonly Var SwapVar;
    internal static readonly Var UpdateVar;
    internal static readonly Var DerefVar;
    internal static readonly Var ExecuteDbTxsVar;
    internal static readonly Var SeqVar;
    internal static readonly Var SeqPredicateVar;
    static DbTxSubmitter()
    {
        NewEntityIdKeyword = Keyword.intern(null, "db-new-entity-id");
        DbKeyword = Keyword.intern(null, "db");
        SwapVar = RT.var("clojure.core", "swap!");
        UpdateVar = RT.var("clojure.core", "update");
        DerefVar = RT.var("clojure.core", "deref");
        ExecuteDbTxsVar = RT.var("nornerio.client.db-context", "execute-db-txs");
        SeqVar = RT.var("clojure.core", "seq");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
    }
    public override object invoke(object system,object tx)
    {
        object state = ((IFn)DerefVar.getRawRoot()).invoke(system);
        // A seq state is turned into a map, so :db-new-entity-id can be read with get.
        object db = RT.boolCast(((IFn)SeqPredicateVar.getRawRoot()).invoke(state)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((object)(ISeq)state)) : state;
        // The id function is read from the top level of the system state, not from inside :db, and
        // before swap! runs.
        object entityId = RT.get(db,NewEntityIdKeyword);
        // swap! applies (update state :db execute-db-txs entityId tx) and returns the new system
        // state. If swap! retries, it reuses the entityId captured above.
        return ((IFn)SwapVar.getRawRoot()).invoke(system,UpdateVar.getRawRoot(),(object)DbKeyword,ExecuteDbTxsVar.getRawRoot(),entityId,tx);
    }
    public override bool HasArity(int arity)
    {
        return arity == 2;
    }
}
/// <summary>
/// Returns the entity stored under key in db's :entities, or nil if either is missing.
/// </summary>
public sealed class EntitiesLookup : AFunction
{
    internal static readonly Keyword EntitiesKeyword;
    internal static readonly Var SeqVar;
    internal static readonly Var SeqPredicateVar;
    static EntitiesLookup()
    {
        EntitiesKeyword = Keyword.intern(null, "entities");
        SeqVar = RT.var("clojure.core", "seq");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
    }
    public override object invoke(object db,object key)
    {
        // A seq db is turned into a map first.
        object m = RT.boolCast(((IFn)SeqPredicateVar.getRawRoot()).invoke(db)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((object)(ISeq)db)) : db;
        object entities = RT.get(m,EntitiesKeyword);
        return RT.get(entities,key);
    }
    public override bool HasArity(int arity)
    {
        return arity == 2;
    }
}
/// <summary>
/// Looks up values in db's :kvs. With two arguments it does a plain get; with more, the keys form a
/// path.
/// </summary>
public sealed class KvLookupFn : RestFn
{
    internal static readonly Keyword KvsKeyword;
    internal static readonly Var SeqVar;
    internal static readonly Var GetInVar;
    internal static readonly Var SeqPredicateVar;
    internal static readonly Var ConsVar;
    static KvLookupFn()
    {
        KvsKeyword = Keyword.intern(null, "kvs");
        SeqVar = RT.var("clojure.core", "seq");
        GetInVar = RT.var("clojure.core", "get-in");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        ConsVar = RT.var("clojure.core", "cons");
    }
    public override object invoke(object db,object key)
    {
        object m = RT.boolCast(((IFn)SeqPredicateVar.getRawRoot()).invoke(db)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((object)(ISeq)db)) : db;
        object kvs = RT.get(m,KvsKeyword);
        // With two arguments the result is (get kvs key), which is nil when :kvs or key is absent.
        return RT.get(kvs,key);
    }
    public override object doInvoke(object db,object key,object keys)
    {
        // Called with the arguments after db and key already gathered into a seq, because
        // getRequiredArity is 2.
        return invokeTyped(db,key,(ISeq)keys);
    }
    public object invokeTyped(object db,object key,ISeq keys)
    {
        object m = RT.boolCast(((IFn)SeqPredicateVar.getRawRoot()).invoke(db)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((object)(ISeq)db)) : db;
        object kvs = RT.get(m,KvsKeyword);
        // Prepends key to the extra keys to form a path, so calling with db, :a and :b reads
        // (get-in kvs (:a :b)).
        return ((IFn)GetInVar.getRawRoot()).invoke(kvs,(object)((IFn)ConsVar.getRawRoot()).invoke(key,(object)keys));
    }
    public override bool HasArity(int arity)
    {
        return arity >= 2;
    }
    public override int getRequiredArity()
    {
        return 2;
    }
}
/// <summary>
/// Increments the number held in CounterAtom and returns the new value. With the atom at 0, the
/// first call returns 1 and the next returns 2. CounterAtom must be set to an atom holding a number
/// before the first call.
/// </summary>
public sealed class Incrementer : AFunction
{
    internal static readonly Var IncVar;
    internal static readonly Var SwapVar;
    internal object CounterAtom;
    static Incrementer()
    {
        IncVar = RT.var("clojure.core", "inc");
        SwapVar = RT.var("clojure.core", "swap!");
    }
    public override object invoke()
    {
        return ((IFn)SwapVar.getRawRoot()).invoke(CounterAtom,IncVar.getRawRoot());
    }
    public override bool HasArity(int arity)
    {
        return arity == 0;
    }
}
public sealed partial class EntityIdGeneratorFn : AFunction, Magic.Function<IObj>
{
    internal static readonly Keyword StartLineKeyword;
    internal static readonly Keyword SourceSpanKeyword;
    internal static readonly Keyword EndColumnKeyword;
    internal static readonly Keyword ColumnKeyword;
    internal static readonly Keyword LineKeyword;
    internal static readonly Keyword EndLineKeyword;
    internal static readonly Keyword StartColumnKeyword;
    internal static readonly Var IncVar;
    internal static readonly Var SwapVar;
    internal static readonly Var AtomVar;
    static EntityIdGeneratorFn()
    {
        StartLineKeyword = Keyword.intern(null, "start-line");
        SourceSpanKeyword = Keyword.intern(null, "source-span");
        EndColumnKeyword = Keyword.intern(null, "end-column");
        ColumnKeyword = Keyword.intern(null, "column");
        LineKeyword = Keyword.intern(null, "line");
        EndLineKeyword = Keyword.intern(null, "end-line");
        StartColumnKeyword = Keyword.intern(null, "start-column");
        IncVar = RT.var("clojure.core", "inc");
        SwapVar = RT.var("clojure.core", "swap!");
        AtomVar = RT.var("clojure.core", "atom");
    }
    /// <summary>
    /// Zero-argument entry point that returns whatever invokeTyped returns.
    /// </summary>
    public override object invoke()
    {
        return invokeTyped();
    }
    public override bool HasArity(int arity)
    {
        return arity == 0;
    }
}
/// <summary>
/// Returns db-entity partially applied to the :db value of deps. The second argument is ignored.
/// </summary>
public sealed class DbEntityPartial : AFunction
{
    internal static readonly Keyword DbKeyword;
    internal static readonly Var DbEntityVar;
    internal static readonly Var PartialVar;
    static DbEntityPartial()
    {
        DbKeyword = Keyword.intern(null, "db");
        DbEntityVar = RT.var("nornerio.client.db-context", "db-entity");
        PartialVar = RT.var("clojure.core", "partial");
    }
    public override object invoke(object deps,object k)
    {
        // Reads :db from deps directly, without turning a seq deps into a map the way DbExtractor
        // does.
        return ((IFn)PartialVar.getRawRoot()).invoke(DbEntityVar.getRawRoot(),RT.get(deps,DbKeyword));
    }
    public override bool HasArity(int arity)
    {
        return arity == 2;
    }
}
/// <summary>
/// Wraps the :db value of deps in a one-element vector, which is [nil] when deps has no :db.
/// </summary>
public sealed class DbExtractor : AFunction
{
    internal static readonly Keyword DbKeyword;
    internal static readonly Var SeqVar;
    internal static readonly Var SeqPredicateVar;
    static DbExtractor()
    {
        DbKeyword = Keyword.intern(null, "db");
        SeqVar = RT.var("clojure.core", "seq");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
    }
    public APersistentVector invokeTyped(object deps)
    {
        // A seq deps is turned into a map before :db is read.
        object m = RT.boolCast(((IFn)SeqPredicateVar.getRawRoot()).invoke(deps)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((object)(ISeq)deps)) : deps;
        object db = RT.get(m,DbKeyword);
        return (APersistentVector)RT.vector(new object[]{db});
    }
    public override object invoke(object deps)
    {
        return invokeTyped(deps);
    }
    public override bool HasArity(int arity)
    {
        return arity == 1;
    }
}
/// <summary>
/// Returns db-kv partially applied to the :db value of deps, the same way DbEntityPartial does for
/// db-entity. The second argument is ignored.
/// </summary>
public sealed class DbKvPartial : AFunction
{
    internal static readonly Keyword DbKeyword;
    internal static readonly Var DbKvVar;
    internal static readonly Var PartialVar;
    static DbKvPartial()
    {
        DbKeyword = Keyword.intern(null, "db");
        DbKvVar = RT.var("nornerio.client.db-context", "db-kv");
        PartialVar = RT.var("clojure.core", "partial");
    }
    public override object invoke(object deps,object k)
    {
        return ((IFn)PartialVar.getRawRoot()).invoke(DbKvVar.getRawRoot(),RT.get(deps,DbKeyword));
    }
    public override bool HasArity(int arity)
    {
        return arity == 2;
    }
}
/// <summary>
/// Gives the same result as DbExtractor: a one-element vector holding the :db value of deps.
/// </summary>
public sealed class DbKeyExtractor : AFunction
{
    internal static readonly Keyword DbKeyword;
    internal static readonly Var SeqVar;
    internal static readonly Var SeqPredicateVar;
    static DbKeyExtractor()
    {
        DbKeyword = Keyword.intern(null, "db");
        SeqVar = RT.var("clojure.core", "seq");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
    }
    public APersistentVector invokeTyped(object deps)
    {
        object m = RT.boolCast(((IFn)SeqPredicateVar.getRawRoot()).invoke(deps)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((object)(ISeq)deps)) : deps;
        object db = RT.get(m,DbKeyword);
        return (APersistentVector)RT.vector(new object[]{db});
    }
    public override object invoke(object deps)
    {
        return invokeTyped(deps);
    }
    public override bool HasArity(int arity)
    {
        return arity == 1;
    }
}
