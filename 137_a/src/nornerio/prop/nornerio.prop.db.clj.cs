/*
 * Defines the database helpers of the nornerio.prop.db namespace as Clojure function objects and
 * binds most of them to vars through the eval classes. Lookups go through entity, which turns a
 * lookup pair such as [:seed/id 7] into a get-in path on a nested map db. cas, buy and the
 * user-field increment reach entity through its var's root at call time, so the eval that binds
 * entity must run before they are invoked. The transaction-style functions return vectors of maps
 * to write rather than changing db, and reject by throwing ex-info with a :reason. The cleanup
 * helpers strip unpersisted prop keys and expired item entries from persistent maps.
 */
using Magic;
using System;
using System.Collections;
using RT = clojure.lang.RT;
using Var = clojure.lang.Var;
using Util = clojure.lang.Util;
using Namespace = clojure.lang.Namespace;
using Symbol = clojure.lang.Symbol;
using ISeq = clojure.lang.ISeq;
using IFn = clojure.lang.IFn;
using IObj = clojure.lang.IObj;
using AFunction = clojure.lang.AFunction;
using IPersistentList = clojure.lang.IPersistentList;
using IPersistentMap = clojure.lang.IPersistentMap;
using IPersistentSet = clojure.lang.IPersistentSet;
using IPersistentVector = clojure.lang.IPersistentVector;
using APersistentVector = clojure.lang.APersistentVector;
using APersistentMap = clojure.lang.APersistentMap;
using PersistentList = clojure.lang.PersistentList;
using PersistentHashMap = clojure.lang.PersistentHashMap;
using ASeq = clojure.lang.ASeq;
using LazySeq = clojure.lang.LazySeq;
using Keyword = clojure.lang.Keyword;


/// <summary>
/// Three-argument function bound to user-items: takes an options map (or a key/value seq), the
/// current time and a username, and returns a lazy sequence of the values of the :item map that
/// pass an OwnedUnexpiredItem predicate carrying now and username.
/// </summary>
public class ActiveUserItems : AFunction {
    internal static Keyword StartLineKeyword = Keyword.intern((string)null, "start-line");
    internal static Keyword SourceSpanKeyword = Keyword.intern((string)null, "source-span");
    internal static Keyword ItemKeyword = Keyword.intern((string)null, "item");
    internal static Keyword EndColumnKeyword = Keyword.intern((string)null, "end-column");
    internal static Keyword OwnerKeyword = Keyword.intern("item", "owner");
    internal static Keyword ColumnKeyword = Keyword.intern((string)null, "column");
    internal static Keyword LineKeyword = Keyword.intern((string)null, "line");
    internal static Keyword EndLineKeyword = Keyword.intern((string)null, "end-line");
    internal static Keyword StartColumnKeyword = Keyword.intern((string)null, "start-column");
    internal static Keyword ExpiredAtKeyword = Keyword.intern("item", "expired-at");
    internal static Var EqualsVar = RT.var("clojure.core", "=");
    internal static Var FilterVar = RT.var("clojure.core", "filter");
    internal static Var ValsVar = RT.var("clojure.core", "vals");
    internal static Var IsSeqVar = RT.var("clojure.core", "seq?");
    internal static Var SeqVar = RT.var("clojure.core", "seq");
    public override object invoke(object options, object now, object username)
    {
        object isSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(options);
        // When options arrives as a seq of alternating keys and values, it is first turned into a
        // hash map so the :item lookup works either way; a map passes through unchanged.
        object optionsMap = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(options)) : options;
        object items = RT.get(optionsMap, ItemKeyword);
        IFn filter = (IFn)FilterVar.getRawRoot();
        // A fresh predicate is built on every call and given now and username as fields before
        // filter runs, so separate calls never share those values.
        OwnedUnexpiredItem predicate = new OwnedUnexpiredItem();
        predicate.username = username;
        predicate.now = now;
        // filter receives only the values of the items map, so the keys are dropped; a nil or
        // empty :item gives an empty sequence. The metadata on the predicate records only its
        // source position.
        return filter.invoke(((IObj)predicate).withMeta((IPersistentMap)RT.mapUniqueKeys(new object[] {LineKeyword, 44, ColumnKeyword, 17, SourceSpanKeyword, RT.mapUniqueKeys(new object[] {StartLineKeyword, 44, StartColumnKeyword, 17, EndLineKeyword, 44, EndColumnKeyword, 99})})), ((IFn)ValsVar.getRawRoot()).invoke(items));
    }
    /// <summary>
    /// Only three arguments are accepted, matching invoke; every other count reports false.
    /// </summary>
    public override bool HasArity(int arity)
    {
        if(arity != 3) 
            return false;
        return true;
    }
}
namespace nornerio.prop {
    public static class db_expr_4 {
        public static void eval() {
            // Binds user-items to a new ActiveUserItems and records its arglists, doc and source
            // position as var metadata.
            Var v = RT.var("nornerio.prop.db", "user-items");
            v.bindRoot(new ActiveUserItems());
            v.setMeta((IPersistentMap)RT.mapUniqueKeys(new object[] {Keyword.intern((string)null, "arglists"), PersistentList.create((IList)new object[] {RT.vector(new object[] {RT.mapUniqueKeys(new object[] {Keyword.intern((string)null, "keys"), RT.vector(new object[] {Symbol.intern((string)null, "item")})}), Symbol.intern((string)null, "now"), Symbol.intern((string)null, "username")})}), Keyword.intern((string)null, "doc"), "查询 db 中未过期的 items", Keyword.intern((string)null, "source-span"), RT.mapUniqueKeys(new object[] {Keyword.intern((string)null, "start-line"), 40, Keyword.intern((string)null, "start-column"), 2, Keyword.intern((string)null, "end-line"), 44, Keyword.intern((string)null, "end-column"), 102}), Keyword.intern((string)null, "column"), 2, Keyword.intern((string)null, "line"), 40, Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/prop-logic-master/src/nornerio/prop/db.cljc"}));
        }
    }
}
/// <summary>
/// Two-argument function bound to entity: reads a lookup pair [attribute-keyword value] and fetches
/// the entity stored under the keyword's namespace and the value in a nested map db.
/// </summary>
public class EntityLookup : AFunction {
    internal static Var NamespaceVar = RT.var("clojure.core", "namespace");
    internal static Var NthVar = RT.var("clojure.core", "nth");
    internal static Var GetInVar = RT.var("clojure.core", "get-in");
    internal static Var KeywordVar = RT.var("clojure.core", "keyword");
    public override object invoke(object db, object lookupRef)
    {
        // nth is called with a nil default, so a lookup pair shorter than two elements yields nil
        // parts instead of throwing.
        object id = ((IFn)NthVar.getRawRoot()).invoke(lookupRef, 0L, null);
        object value = ((IFn)NthVar.getRawRoot()).invoke(lookupRef, 1L, null);
        // Only the namespace of the attribute is kept: for [:user/name "bob"] the namespace "user"
        // becomes the keyword :user.
        Keyword k = (Keyword)((IFn)KeywordVar.getRawRoot()).invoke((string)((IFn)NamespaceVar.getRawRoot()).invoke(id));
        // Continuing the example, this reads (get-in db [:user "bob"]), so db must be a map from
        // entity type to a map keyed by the lookup value; a missing entry gives nil.
        return ((IFn)GetInVar.getRawRoot()).invoke(db, RT.vector(new object[] {k, value}));
    }
    public override bool HasArity(int arity)
    {
        if(arity != 2) 
            return false;
        return true;
    }
}
namespace nornerio.prop {
    public static class db_expr_5 {
        public static void eval() {
            // cas, buy and the user-field increment read this var's root when they run, so this
            // binding must be in place before any of them is called.
            Var v = RT.var("nornerio.prop.db", "entity");
            v.bindRoot(new EntityLookup());
            v.setMeta((IPersistentMap)RT.mapUniqueKeys(new object[] {Keyword.intern((string)null, "arglists"), PersistentList.create((IList)new object[] {RT.vector(new object[] {Symbol.intern((string)null, "db"), RT.vector(new object[] {Symbol.intern((string)null, "k"), Symbol.intern((string)null, "v")})})}), Keyword.intern((string)null, "doc"), "查询 db 中的实体", Keyword.intern((string)null, "source-span"), RT.mapUniqueKeys(new object[] {Keyword.intern((string)null, "start-line"), 46, Keyword.intern((string)null, "start-column"), 2, Keyword.intern((string)null, "end-line"), 50, Keyword.intern((string)null, "end-column"), 24}), Keyword.intern((string)null, "column"), 2, Keyword.intern((string)null, "line"), 46, Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/prop-logic-master/src/nornerio/prop/db.cljc"}));
        }
    }
    public static class db_expr_6 {
        public static void eval()
        {
            // Only marks new-db as declared in its metadata; this step binds no root value.
            RT.var("nornerio.prop.db", "new-db").setMeta((IPersistentMap)RT.mapUniqueKeys(new object[] {Keyword.intern((string)null, "declared"), Constants.True, Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/prop-logic-master/src/nornerio/prop/db.cljc"}));
        }
    }
}
/// <summary>
/// Node function for the prewalk in CleanPropFields: removes :prop/created-at and :prop/status from
/// any map that holds :prop/id.
/// </summary>
public class PropCleaner : AFunction {
    internal static Keyword StatusKeyword = Keyword.intern("prop", "status");
    internal static Keyword IdKeyword = Keyword.intern("prop", "id");
    internal static Keyword CreatedAtKeyword = Keyword.intern("prop", "created-at");
    internal static Var ContainsVar = RT.var("clojure.core", "contains?");
    internal static Var DissocVar = RT.var("clojure.core", "dissoc");
    internal static Var IsMapVar = RT.var("clojure.core", "map?");
    public override object invoke(object prop)
    {
        object p = prop;
        object isMap = ((IFn)IsMapVar.getRawRoot()).invoke(prop);
        // contains? runs only for maps; for anything else hasId takes isMap's falsy value, so
        // strings, vectors and keywords are returned untouched.
        object hasId = (isMap is bool ? (bool)isMap : isMap != null) ? ((IFn)ContainsVar.getRawRoot()).invoke(prop, IdKeyword) : isMap;
        // Example: {:prop/id 1 :prop/status :new :prop/created-at 5 :x 2} becomes {:prop/id 1 :x
        // 2}, while a map without :prop/id keeps its status and creation time.
        return (hasId is bool ? (bool)hasId : hasId != null) ? ((IFn)DissocVar.getRawRoot()).invoke(p, CreatedAtKeyword, StatusKeyword) : p;
    }
    public override bool HasArity(int arity)
    {
        if(arity != 1) 
            return false;
        return true;
    }
}
/// <summary>
/// One-argument function bound to clean-prop-fields: applies PropCleaner to every node of a
/// possibly nested structure and returns the rebuilt value.
/// </summary>
public class CleanPropFields : AFunction {
    internal static Keyword StartLineKeyword = Keyword.intern((string)null, "start-line");
    internal static Keyword SourceSpanKeyword = Keyword.intern((string)null, "source-span");
    internal static Keyword StatusKeyword = Keyword.intern("prop", "status");
    internal static Keyword IdKeyword = Keyword.intern("prop", "id");
    internal static Keyword EndColumnKeyword = Keyword.intern((string)null, "end-column");
    internal static Keyword CreatedAtKeyword = Keyword.intern("prop", "created-at");
    internal static Keyword ColumnKeyword = Keyword.intern((string)null, "column");
    internal static Keyword LineKeyword = Keyword.intern((string)null, "line");
    internal static Keyword EndLineKeyword = Keyword.intern((string)null, "end-line");
    internal static Keyword StartColumnKeyword = Keyword.intern((string)null, "start-column");
    internal static Var ContainsVar = RT.var("clojure.core", "contains?");
    internal static Var PrewalkVar = RT.var("clojure.walk", "prewalk");
    internal static Var DissocVar = RT.var("clojure.core", "dissoc");
    internal static Var IsMapVar = RT.var("clojure.core", "map?");
    public override object invoke(object prop)
    {
        // prewalk replaces each node before descending into it, so the children of a cleaned prop,
        // and props nested in vectors or other maps, are also visited.
        return ((IFn)PrewalkVar.getRawRoot()).invoke(((IObj)new PropCleaner()).withMeta((IPersistentMap)RT.mapUniqueKeys(new object[] {LineKeyword, 58, ColumnKeyword, 6, SourceSpanKeyword, RT.mapUniqueKeys(new object[] {StartLineKeyword, 58, StartColumnKeyword, 6, EndLineKeyword, 61, EndColumnKeyword, 55})})), prop);
    }
    public override bool HasArity(int arity)
    {
        if(arity != 1) 
            return false;
        return true;
    }
}
namespace nornerio.prop {
    public static class db_expr_7 {
        public static void eval() {
            Var v = RT.var("nornerio.prop.db", "clean-prop-fields");
            v.bindRoot(new CleanPropFields());
            v.setMeta((IPersistentMap)RT.mapUniqueKeys(new object[] {Keyword.intern((string)null, "arglists"), PersistentList.create((IList)new object[] {RT.vector(new object[] {Symbol.intern((string)null, "prop")})}), Keyword.intern((string)null, "doc"), "清理道具不需要持久化的属性", Keyword.intern((string)null, "source-span"), RT.mapUniqueKeys(new object[] {Keyword.intern((string)null, "start-line"), 54, Keyword.intern((string)null, "start-column"), 2, Keyword.intern((string)null, "end-line"), 62, Keyword.intern((string)null, "end-column"), 11}), Keyword.intern((string)null, "column"), 2, Keyword.intern((string)null, "line"), 54, Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/prop-logic-master/src/nornerio/prop/db.cljc"}));
        }
    }
}
/// <summary>
/// reduce-kv step used by CleanExpiredItems: receives the accumulated map, one key and its value,
/// and drops that key when the value's :item/expired-at is strictly earlier than now.
/// </summary>
public class ExpiredItemFilter : AFunction {
    internal static Keyword ExpiredAtKeyword = Keyword.intern("item", "expired-at");
    internal static Var LessThanVar = RT.var("clojure.core", "<");
    internal static Var IsSeqVar = RT.var("clojure.core", "seq?");
    internal static Var DissocVar = RT.var("clojure.core", "dissoc");
    internal static Var SeqVar = RT.var("clojure.core", "seq");
    /// <summary>
    /// Set by CleanExpiredItems before the reduction starts; every step compares against this same
    /// instant.
    /// </summary>
    internal object now;
    public override object invoke(object item, object key, object value)
    {
        object isSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(value);
        // A value given as a key/value seq is turned into a map so :item/expired-at can be read
        // from it.
        object valueMap = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(value)) : value;
        object expiredAt = RT.get(valueMap, ExpiredAtKeyword);
        // The accumulator is returned as is whenever the entry is not expired.
        object result = item;
        // The comparison is strict: with now 100, expired-at 90 removes the key, while 100 or 150
        // keeps it.
        object expired = ((IFn)LessThanVar.getRawRoot()).invoke(expiredAt, now);
        return (expired is bool ? (bool)expired : expired != null) ? ((IFn)DissocVar.getRawRoot()).invoke(result, key) : result;
    }
    public override bool HasArity(int arity)
    {
        if(arity != 3) 
            return false;
        return true;
    }
}
/// <summary>
/// Two-argument function bound to clean-expired-items: takes a map of item entries and the current
/// time and returns the map without the entries whose :item/expired-at is before now.
/// </summary>
public class CleanExpiredItems : AFunction {
    internal static Keyword StartLineKeyword = Keyword.intern((string)null, "start-line");
    internal static Keyword SourceSpanKeyword = Keyword.intern((string)null, "source-span");
    internal static Keyword EndColumnKeyword = Keyword.intern((string)null, "end-column");
    internal static Keyword ColumnKeyword = Keyword.intern((string)null, "column");
    internal static Keyword LineKeyword = Keyword.intern((string)null, "line");
    internal static Keyword EndLineKeyword = Keyword.intern((string)null, "end-line");
    internal static Keyword StartColumnKeyword = Keyword.intern((string)null, "start-column");
    internal static Keyword ExpiredAtKeyword = Keyword.intern("item", "expired-at");
    internal static Var ReduceKvVar = RT.var("clojure.core", "reduce-kv");
    internal static Var LessThanVar = RT.var("clojure.core", "<");
    internal static Var IsSeqVar = RT.var("clojure.core", "seq?");
    internal static Var DissocVar = RT.var("clojure.core", "dissoc");
    internal static Var SeqVar = RT.var("clojure.core", "seq");
    public override object invoke(object item, object now)
    {
        IFn reduceKv = (IFn)ReduceKvVar.getRawRoot();
        ExpiredItemFilter filter = new ExpiredItemFilter();
        filter.now = now;
        // item is both the map walked and the initial accumulator, so expired keys are dissoc'd
        // from a map that starts with every entry; being persistent, the caller's map stays
        // unchanged and the walk still sees all original entries.
        return
            reduceKv.invoke(((IObj)filter).withMeta((IPersistentMap)RT.mapUniqueKeys(new object[] {LineKeyword, 67, ColumnKeyword, 15, SourceSpanKeyword, RT.mapUniqueKeys(new object[] {StartLineKeyword, 67, StartColumnKeyword, 15, EndLineKeyword, 70, EndColumnKeyword, 42})})), item, item);
    }
    public override bool HasArity(int arity)
    {
        if(arity != 2) 
            return false;
        return true;
    }
}
namespace nornerio.prop {
    public static class db_expr_8 {
        public static void eval() {
            Var v = RT.var("nornerio.prop.db", "clean-expired-items");
            v.bindRoot(new CleanExpiredItems());
            v.setMeta((IPersistentMap)RT.mapUniqueKeys(new object[] {Keyword.intern((string)null, "arglists"), PersistentList.create((IList)new object[] {RT.vector(new object[] {Symbol.intern((string)null, "item"), Symbol.intern((string)null, "now")})}), Keyword.intern((string)null, "doc"), "移除过期的奖项", Keyword.intern((string)null, "source-span"), RT.mapUniqueKeys(new object[] {Keyword.intern((string)null, "start-line"), 64, Keyword.intern((string)null, "start-column"), 2, Keyword.intern((string)null, "end-line"), 71, Keyword.intern((string)null, "end-column"), 25}), Keyword.intern((string)null, "column"), 2, Keyword.intern((string)null, "line"), 64, Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/prop-logic-master/src/nornerio/prop/db.cljc"}));
        }
    }
}
/// <summary>
/// Five-argument function bound to cas: checks that an entity attribute still holds the expected
/// old value and returns a one-element vector holding the entity with the new value.
/// </summary>
public class CompareAndSwap : AFunction {
    internal static Keyword NewKeyword = Keyword.intern((string)null, "new");
    internal static Keyword ReasonKeyword = Keyword.intern((string)null, "reason");
    internal static Keyword NotFoundKeyword = Keyword.intern((string)null, "not-found");
    internal static Keyword ExpectedKeyword = Keyword.intern((string)null, "expected");
    internal static Keyword EidKeyword = Keyword.intern((string)null, "eid");
    internal static Keyword CasFailedKeyword = Keyword.intern((string)null, "cas-failed");
    internal static Keyword ActualKeyword = Keyword.intern((string)null, "actual");
    internal static Keyword AttrKeyword = Keyword.intern((string)null, "attr");
    internal static Var EqualsVar = RT.var("clojure.core", "=");
    internal static Var EntityVar = RT.var("nornerio.prop.db", "entity");
    internal static Var ExInfoVar = RT.var("clojure.core", "ex-info");
    internal static Var AssocVar = RT.var("clojure.core", "assoc");
    public override APersistentVector invokeTyped(object db, object eid, object attr, object old, object @new)
    {
        object entity = ((IFn)EntityVar.getRawRoot()).invoke(db, eid);
        // The attribute is read before the existence check; getting from a nil entity yields nil,
        // so this line does not fail when the entity is missing.
        object current_value = RT.get(entity, attr);
        // A missing entity is rejected with :reason :not-found and the eid, before any value
        // comparison.
        if(!(entity is bool ? (bool)entity : entity != null)) 
            throw (Exception)((IFn)ExInfoVar.getRawRoot()).invoke("entity does not exists.", RT.mapUniqueKeys(new object[] {ReasonKeyword, NotFoundKeyword, EidKeyword, eid}));
        // Values are compared with Clojure =, so an absent attribute matches an old of nil: with
        // the attribute unset, (cas db eid :a nil 1) succeeds.
        object matches = ((IFn)EqualsVar.getRawRoot()).invoke(old, current_value);
        // The error data carries expected, actual and new so a caller can tell why the swap was
        // refused.
        if(!(matches is bool ? (bool)matches : matches != null)) 
            throw (Exception)((IFn)ExInfoVar.getRawRoot()).invoke("db/cas failed.", RT.mapUniqueKeys(new object[] {ReasonKeyword, CasFailedKeyword, EidKeyword, eid, AttrKeyword, attr, ExpectedKeyword, old, ActualKeyword, current_value, NewKeyword, @new}));
        // Example: with :balance 10, old 10 and new 7, the result is [entity-with-:balance-7]; db
        // itself is not modified.
        return (APersistentVector)RT.vector(new object[] {((IFn)AssocVar.getRawRoot()).invoke(entity, attr, @new)});
    }
    /// <summary>
    /// The untyped entry point forwards to invokeTyped so both call paths share one implementation.
    /// </summary>
    public override object invoke(object db, object eid, object attr, object old, object @new)
    {
        return invokeTyped(db, eid, attr, old, @new);
    }
    public override bool HasArity(int arity)
    {
        if(arity != 5) 
            return false;
        return true;
    }
}
namespace nornerio.prop {
    public static class db_expr_9 {
        public static void eval() {
            Var v = RT.var("nornerio.prop.db", "cas");
            v.bindRoot(new CompareAndSwap());
            v.setMeta((IPersistentMap)RT.mapUniqueKeys(new object[] {Keyword.intern((string)null, "arglists"), PersistentList.create((IList)new object[] {RT.vector(new object[] {Symbol.intern((string)null, "db"), Symbol.intern((string)null, "eid"), Symbol.intern((string)null, "attr"), Symbol.intern((string)null, "old"), Symbol.intern((string)null, "new")})}), Keyword.intern((string)null, "doc"), "cas 事务函数实现，当 old 不匹配时，抛出异常，匹配时更新", Keyword.intern((string)null, "source-span"), RT.mapUniqueKeys(new object[] {Keyword.intern((string)null, "start-line"), 73, Keyword.intern((string)null, "start-column"), 2, Keyword.intern((string)null, "end-line"), 87, Keyword.intern((string)null, "end-column"), 36}), Keyword.intern((string)null, "column"), 2, Keyword.intern((string)null, "line"), 73, Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/prop-logic-master/src/nornerio/prop/db.cljc"}));
        }
    }
}
/// <summary>
/// Three-argument function bound to buy: checks a seed's sale limit and returns a vector holding
/// the prop and an updated seed map with its generated count raised by one.
/// </summary>
public class BuyProp : AFunction {
    internal static Keyword SaleOutKeyword = Keyword.intern((string)null, "sale-out");
    internal static Keyword SeedSaleKeyword = Keyword.intern("seed", "sale?");
    internal static Keyword ElseKeyword = Keyword.intern((string)null, "else");
    internal static Keyword SeedGeneratedKeyword = Keyword.intern("seed", "generated");
    internal static Keyword SeedIdKeyword = Keyword.intern("seed", "id");
    internal static Keyword SeedCountKeyword = Keyword.intern("seed", "count");
    internal static Keyword ReasonKeyword = Keyword.intern((string)null, "reason");
    internal static Var EntityVar = RT.var("nornerio.prop.db", "entity");
    internal static Var IncVar = RT.var("clojure.core", "inc");
    internal static Var LessThanVar = RT.var("clojure.core", "<");
    internal static Var IsSeqVar = RT.var("clojure.core", "seq?");
    internal static Var ExInfoVar = RT.var("clojure.core", "ex-info");
    internal static Var SeqVar = RT.var("clojure.core", "seq");
    public override object invoke(object db, object prop, object seed_id)
    {
        // The seed is looked up by [:seed/id seed_id], which entity resolves to (get-in db [:seed
        // seed_id]).
        object seed = ((IFn)EntityVar.getRawRoot()).invoke(db, RT.vector(new object[] {SeedIdKeyword, seed_id}));
        object isSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(seed);
        object x = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(seed)) : seed;
        // :seed/count is the limit and may be absent; :seed/generated defaults to 0, so a seed
        // that has never been bought starts from zero.
        object time = RT.get(x, SeedCountKeyword);
        object count = RT.get(x, SeedGeneratedKeyword, 0L);
        APersistentVector result;
        // With no limit the purchase always goes through; an unknown seed id also takes this path,
        // because both reads then return nil and 0.
        if(!Util.identical(time, null)) 
        {
            object available = ((IFn)LessThanVar.getRawRoot()).invoke(count, time);
            // A purchase is refused with :reason :sale-out once the generated count has reached
            // the limit.
            if(!(available is bool ? (bool)available : available != null)) 
                throw (Exception)((IFn)ExInfoVar.getRawRoot()).invoke("seed sale out.", RT.mapUniqueKeys(new object[] {ReasonKeyword, SaleOutKeyword, SeedIdKeyword, seed_id}));
            object next_seq = ((IFn)IncVar.getRawRoot()).invoke(count);
            object remaining = ((IFn)LessThanVar.getRawRoot()).invoke(next_seq, time);
            // Example: limit 3 and generated 2 passes the check, next_seq is 3, and since 3 < 3 is
            // false the seed map also gets :seed/sale? false; with generated 1 only the count
            // moves to 2.
            result = (remaining is bool ? (bool)remaining : remaining != null) ? (APersistentVector)RT.vector(new object[] {prop, RT.mapUniqueKeys(new object[] {SeedIdKeyword, seed_id, SeedGeneratedKeyword, next_seq})}) : (APersistentVector)RT.vector(new object[] {prop, RT.mapUniqueKeys(new object[] {SeedIdKeyword, seed_id, SeedGeneratedKeyword, next_seq, SeedSaleKeyword, Constants.False})});
        }
        else 
            result = (APersistentVector)RT.vector(new object[] {prop, RT.mapUniqueKeys(new object[] {SeedIdKeyword, seed_id, SeedGeneratedKeyword, ((IFn)IncVar.getRawRoot()).invoke(count)})});
        return result;
    }
    public override bool HasArity(int arity)
    {
        if(arity != 3) 
            return false;
        return true;
    }
}
namespace nornerio.prop {
    public static class db_expr_10 {
        public static void eval() {
            Var v = RT.var("nornerio.prop.db", "buy");
            v.bindRoot(new BuyProp());
            v.setMeta((IPersistentMap)RT.mapUniqueKeys(new object[] {Keyword.intern((string)null, "arglists"), PersistentList.create((IList)new object[] {RT.vector(new object[] {Symbol.intern((string)null, "db"), Symbol.intern((string)null, "prop"), Symbol.intern((string)null, "seed-id")})}), Keyword.intern((string)null, "doc"), "买道具事务函数实现", Keyword.intern((string)null, "source-span"), RT.mapUniqueKeys(new object[] {Keyword.intern((string)null, "start-line"), 89, Keyword.intern((string)null, "start-column"), 2, Keyword.intern((string)null, "end-line"), 100, Keyword.intern((string)null, "end-column"), 87}), Keyword.intern((string)null, "column"), 2, Keyword.intern((string)null, "line"), 89, Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/prop-logic-master/src/nornerio/prop/db.cljc"}));
        }
    }
}
/// <summary>
/// Four-argument function that adds value to a numeric field of the user found by name and returns
/// the new field as a one-element vector of maps to write.
/// </summary>
public class IncrementUserField : AFunction {
    internal static Keyword UserNameKeyword = Keyword.intern("user", "name");
    internal static Var EntityVar = RT.var("nornerio.prop.db", "entity");
    internal static Var AddVar = RT.var("clojure.core", "+");
    public override APersistentVector invokeTyped(object db, object username, object field, object value)
    {
        // A missing user or missing field counts as 0, so the first increment of 5 stores 5.
        object old_val = RT.get(((IFn)EntityVar.getRawRoot()).invoke(db, RT.vector(new object[] {UserNameKeyword, username})), field, 0L);
        // The returned map holds only :user/name and the updated field, not the rest of the user
        // entity.
        return (APersistentVector)RT.vector(new object[] {RT.mapUniqueKeys(new object[] {UserNameKeyword, username, field, ((IFn)AddVar.getRawRoot()).invoke(old_val, value)})});
    }
    public override object invoke(object db, object username, object field, object value)
    {
        return invokeTyped(db, username, field, value);
    }
    public override bool HasArity(int arity)
    {
        if(arity != 4) 
            return false;
        return true;
    }
}
