/// <summary>
/// The context's :prop: the prop of an id as the operations check and answer it, with its status
/// at now and its :prop/seed reference replaced by the seed entity; nil when the db has no such prop.
/// </summary>
public class ContextPropFn : clojure.lang.AFunction {

internal static  clojure.lang.Keyword PropIdKey;
internal static  clojure.lang.Var FillPropVar;
internal static  clojure.lang.Var ExtractPropSeedVar;
internal  object entity = null;
internal  object now = null;

static ContextPropFn () {
PropIdKey = (clojure.lang.Keyword)(clojure.lang.Keyword.intern("prop", "id"));
FillPropVar = (clojure.lang.Var)(clojure.lang.RT.var("nornerio.prop.core", "fill-prop"));
ExtractPropSeedVar = (clojure.lang.Var)(clojure.lang.RT.var("nornerio.prop.operations", "extract-prop-seed"));
}


public ContextPropFn() {
}

public override  object invoke (object id) {
object prop = ((clojure.lang.IFn)entity).invoke((object)clojure.lang.RT.vector(PropIdKey, id));
return (((prop is bool) ? (bool)prop : prop != null))?((clojure.lang.IFn)(object)(ExtractPropSeedVar.getRawRoot())).invoke(((clojure.lang.IFn)(object)(FillPropVar.getRawRoot())).invoke(prop, null, now), entity):null;
}

public override  bool HasArity (int d) {
if (d != 1)
return false;
return true;
}
}

/// <summary>
/// The context's :user/info: the user entity of a name (its balance, gems and stores), which
/// always carries :user/name, also for a user the db holds nothing of yet.
/// </summary>
public class ContextUserInfoFn : clojure.lang.AFunction {

internal static  clojure.lang.Keyword UserNameKey;
internal static  clojure.lang.Var AssocVar;
internal  object entity = null;

static ContextUserInfoFn () {
UserNameKey = (clojure.lang.Keyword)(clojure.lang.Keyword.intern("user", "name"));
AssocVar = (clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "assoc"));
}


public ContextUserInfoFn() {
}

public override  object invoke (object username) {
return ((clojure.lang.IFn)(object)(AssocVar.getRawRoot())).invoke(((clojure.lang.IFn)entity).invoke((object)clojure.lang.RT.vector(UserNameKey, username)), (object)(UserNameKey), username);
}

public override  bool HasArity (int d) {
if (d != 1)
return false;
return true;
}
}

/// <summary>
/// The context's :uuid-f, which seed->prop calls for the id of each prop it builds.
/// </summary>
public class ContextUuidFn : clojure.lang.AFunction {

public ContextUuidFn() {
}

public override  object invoke () {
return (object)System.Guid.NewGuid();
}

public override  bool HasArity (int d) {
if (d != 0)
return false;
return true;
}
}

/// <summary>
/// The system's :context-fn. Each call builds a fresh context over the db atom's current value at
/// the current time (epoch milliseconds, as the props' times and :system/now are kept), and keeps
/// :db-conn and :now in it, which db/effect reads back; it adds what the operations read besides
/// the db lookups: :prop, :user/info and :uuid-f.
/// </summary>
public class SystemContextFn : clojure.lang.AFunction {

internal static  clojure.lang.Keyword NowKey;
internal static  clojure.lang.Keyword DbConnKey;
internal static  clojure.lang.Keyword EntityKey;
internal static  clojure.lang.Keyword PropKey;
internal static  clojure.lang.Keyword UserInfoKey;
internal static  clojure.lang.Keyword UuidFKey;
internal static  clojure.lang.Var ContextVar;
internal static  clojure.lang.Var AssocVar;
internal  object db_conn = null;

static SystemContextFn () {
NowKey = (clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "now"));
DbConnKey = (clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "db-conn"));
EntityKey = (clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "entity"));
PropKey = (clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "prop"));
UserInfoKey = (clojure.lang.Keyword)(clojure.lang.Keyword.intern("user", "info"));
UuidFKey = (clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "uuid-f"));
ContextVar = (clojure.lang.Var)(clojure.lang.RT.var("nornerio.prop.db", "context"));
AssocVar = (clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "assoc"));
}


public SystemContextFn() {
}

public override  object invoke () {
object now = (object)System.DateTimeOffset.Now.ToUnixTimeMilliseconds();
object ctx = ((clojure.lang.IFn)(object)(ContextVar.getRawRoot())).invoke((object)((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(DbConnKey, db_conn, NowKey, now)));
object entity = clojure.lang.RT.get(ctx, (object)(EntityKey));
return ((clojure.lang.IFn)(object)(AssocVar.getRawRoot())).invoke(ctx, (object)(DbConnKey), db_conn, (object)(NowKey), now, (object)(PropKey), (object)new ContextPropFn(){ entity=entity, now=now}, (object)(UserInfoKey), (object)new ContextUserInfoFn(){ entity=entity}, (object)(UuidFKey), (object)new ContextUuidFn());
}

public override  bool HasArity (int d) {
if (d != 0)
return false;
return true;
}
}

public class PropSystem: clojure.lang.AFunction {

internal static  clojure.lang.Keyword DbKey;
internal static  clojure.lang.Keyword LogHandlerKey;
internal static  clojure.lang.Keyword EffectFnKey;
internal static  clojure.lang.Keyword ContextFnKey;
internal static  clojure.lang.Keyword DbConnKey;
internal static  clojure.lang.Var SystemVar;
internal static  clojure.lang.Var EffectVar;
internal static  clojure.lang.Var AssocVar;
internal static  clojure.lang.Var IsSeqVar;
internal static  clojure.lang.Var SeqVar;

static PropSystem () {
DbKey = (clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "db"));
LogHandlerKey = (clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "log-handler"));
EffectFnKey = (clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "effect-fn"));
ContextFnKey = (clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "context-fn"));
DbConnKey = (clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "db-conn"));
SystemVar = (clojure.lang.Var)(clojure.lang.RT.var("nornerio.prop.db", "system"));
EffectVar = (clojure.lang.Var)(clojure.lang.RT.var("nornerio.prop.db", "effect"));
AssocVar = (clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "assoc"));
IsSeqVar = (clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "seq?"));
SeqVar = (clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "seq"));
}


public PropSystem() {
}

/// <summary>
/// Opens the db system from :db and returns it as the options of ops/common-handler: the db
/// system's :db-conn, the :log-handler, db/effect as :effect-fn and a :context-fn over the db.
/// </summary>
public override  object invoke (object options) {
object isSeq = ((clojure.lang.IFn)(object)(IsSeqVar.getRawRoot())).invoke(options);
object opts = (((isSeq is bool) ? (bool)isSeq : isSeq != null))?clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)(object)(SeqVar.getRawRoot())).invoke(((clojure.lang.ISeq)options))):options;
object db = clojure.lang.RT.get(opts, (object)(DbKey));
object logHandler = clojure.lang.RT.get(opts, (object)(LogHandlerKey));
object sys = ((clojure.lang.IFn)(object)(SystemVar.getRawRoot())).invoke(db);
SystemContextFn contextFn = new SystemContextFn();
contextFn.db_conn = clojure.lang.RT.get(sys, (object)(DbConnKey));
return ((clojure.lang.IFn)(object)(AssocVar.getRawRoot())).invoke(sys, (object)(LogHandlerKey), logHandler, (object)(EffectFnKey), EffectVar.getRawRoot(), (object)(ContextFnKey), (object)contextFn);
}

public override  bool HasArity (int d) {
if (d != 1)
return false;
return true;
}
}
namespace nornerio {
    public static class prop_expr_1 {
        public static void eval () {
clojure.lang.Var systemVar;
systemVar = global::clojure.lang.RT.var ( "nornerio.prop", "system");
systemVar.bindRoot( new PropSystem());
systemVar.setMeta((clojure.lang.IPersistentMap) ((clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys( clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)new object[] {((clojure.lang.APersistentVector)global::clojure.lang.RT.vector( ((clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys( clojure.lang.Keyword.intern(null, "keys"), ((clojure.lang.APersistentVector)global::clojure.lang.RT.vector( clojure.lang.Symbol.intern(null, "db"), clojure.lang.Symbol.intern(null, "log-handler")))))))}), clojure.lang.Keyword.intern(null, "doc"), "Creates the prop system: the db system of :db with the log handler, the db effect and a context function")));
        }
    }
}

public class PropRequest: clojure.lang.AFunction {

internal static  clojure.lang.Keyword ParamsKey;
internal static  clojure.lang.Keyword ContextFnKey;
internal static  clojure.lang.Keyword OpMapKey;
internal static  clojure.lang.Var BatchHandlerVar;
internal static  clojure.lang.Var WithContextVar;
internal static  clojure.lang.Var OperationsVar;
internal static  clojure.lang.Var AssocVar;

static PropRequest () {
ParamsKey = (clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "params"));
ContextFnKey = (clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "context-fn"));
OpMapKey = (clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "op-map"));
BatchHandlerVar = (clojure.lang.Var)(clojure.lang.RT.var("nornerio.prop.operations", "batch-handler"));
WithContextVar = (clojure.lang.Var)(clojure.lang.RT.var("nornerio.prop.operations", "with-context"));
OperationsVar = (clojure.lang.Var)(clojure.lang.RT.var("nornerio.prop.operations", "operations"));
AssocVar = (clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "assoc"));
}


public PropRequest() {
}

/// <summary>
/// Answers one request: ps, the request's params with its :op/name, go in as :params of a request
/// that holds the system's current context, and the handler ops/batch-handler makes runs it through the
/// operations map (each op of an :op/batch in turn, any other request through ops/common-handler) and gives back
/// the response.
/// </summary>
public override  object invoke (object sys, object ps) {
object req = ((clojure.lang.IFn)(object)(WithContextVar.getRawRoot())).invoke((object)((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(ParamsKey, ps)), clojure.lang.RT.get(sys, (object)(ContextFnKey)));
object handler = ((clojure.lang.IFn)(object)(BatchHandlerVar.getRawRoot())).invoke(((clojure.lang.IFn)(object)(AssocVar.getRawRoot())).invoke(sys, (object)(OpMapKey), OperationsVar.getRawRoot()));
return ((clojure.lang.IFn)handler).invoke(req);
}

public override  bool HasArity (int d) {
if (d != 2)
return false;
return true;
}
}
namespace nornerio {
    public static class prop_expr_2 {
        public static void eval () {
clojure.lang.Var requestVar;
requestVar = global::clojure.lang.RT.var ( "nornerio.prop", "request");
requestVar.bindRoot( new PropRequest());
requestVar.setMeta((clojure.lang.IPersistentMap) ((clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys( clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)new object[] {((clojure.lang.APersistentVector)global::clojure.lang.RT.vector( clojure.lang.Symbol.intern(null, "sys"), clojure.lang.Symbol.intern(null, "ps")))}), clojure.lang.Keyword.intern(null, "doc"), "Answers a prop API request ps ({:op/name ... :op/pull ...}) through the operations of nornerio.prop.operations")));
        }
    }
}
