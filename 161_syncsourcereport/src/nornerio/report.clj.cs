/// <summary>
/// Runs every top-level form of the nornerio.data-sync.sync-source.report namespace in order: the
/// ns form, then sync-source.
/// </summary>
public static class ReportSourceBootstrap {
    /// <summary>
    /// report_expr_0 must run first to make the namespace current and load zalnotia.fun-map.
    /// report_expr_1 looks up fun-wrapper, trace-wrapper and cache-wrapper by var, so those vars
    /// must already be bound when it runs.
    /// </summary>
    public static void Initialize() {
        nornerio.data_sync.sync_source.report_expr_0.eval();
        nornerio.data_sync.sync_source.report_expr_1.eval();
    }
}
/// <summary>
/// Equivalent of the namespace's :require clause: refers clojure.core and fnk from zalnotia.fun-map.
/// </summary>
public class RequireReportDependencies : clojure.lang.AFunction {
    internal static clojure.lang.Var ReferVar;
    internal static clojure.lang.Var RequireVar;
    static RequireReportDependencies() {
        ReferVar = clojure.lang.RT.var("clojure.core", "refer");
        RequireVar = clojure.lang.RT.var("clojure.core", "require");
    }
    public override object invoke() {
        clojure.lang.Var.pushThreadBindings((clojure.lang.Associative)(object)clojure.lang.PersistentArrayMap.EMPTY);
        try {
            ((clojure.lang.IFn)ReferVar.getRawRoot()).invoke(clojure.lang.Symbol.intern((string)null, "clojure.core"));
            // Loads zalnotia.fun-map and refers only fnk into this namespace; the wrapper vars
            // used below are reached through RT.var instead.
            return ((clojure.lang.IFn)RequireVar.getRawRoot()).invoke((clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern((string)null, "zalnotia.fun-map"), clojure.lang.Keyword.intern((string)null, "refer"), clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern((string)null, "fnk")})}));
        } finally {
            clojure.lang.Var.popThreadBindings();
        }
    }
    public override bool HasArity(int arity) {
        return arity == 0;
    }
}
/// <summary>
/// Adds the namespace symbol to *loaded-libs*; run through LockingTransaction.runInTransaction.
/// </summary>
public class RegisterReportLibrary : clojure.lang.AFunction {
    internal static clojure.lang.Var CommuteVar;
    internal static clojure.lang.Var ConjVar;
    internal static clojure.lang.Var DerefVar;
    static RegisterReportLibrary() {
        CommuteVar = clojure.lang.RT.var("clojure.core", "commute");
        ConjVar = clojure.lang.RT.var("clojure.core", "conj");
        DerefVar = clojure.lang.RT.var("clojure.core", "deref");
    }
    public override object invoke() {
        // commute with conj adds the symbol to the *loaded-libs* set. This is legal only inside
        // the transaction that report_expr_0 opens.
        return ((clojure.lang.IFn)CommuteVar.getRawRoot()).invoke(((clojure.lang.IFn)DerefVar.getRawRoot()).invoke(clojure.lang.RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), clojure.lang.Symbol.intern((string)null, "nornerio.data-sync.sync-source.report"));
    }
    public override bool HasArity(int arity) {
        return arity == 0;
    }
}
/// <summary>
/// (fnk [db-kv] ..): the report servers the db keeps under [:data-sync-source :report-source
/// :servers], as the game server list keeps its own; while it holds none, the client event collector's host.
/// </summary>
public class ReportServers : clojure.lang.AFunction {
    internal static clojure.lang.Keyword DbKvKeyword;
    internal static clojure.lang.Keyword DataSyncSourceKeyword;
    internal static clojure.lang.Keyword ReportSourceKeyword;
    internal static clojure.lang.Keyword ServersKeyword;
    static ReportServers() {
        DbKvKeyword = clojure.lang.Keyword.intern(null, "db-kv");
        DataSyncSourceKeyword = clojure.lang.Keyword.intern(null, "data-sync-source");
        ReportSourceKeyword = clojure.lang.Keyword.intern(null, "report-source");
        ServersKeyword = clojure.lang.Keyword.intern(null, "servers");
    }
    /// <summary>
    /// k, the key being read, is not used. db-kv is called as a function with the three keywords,
    /// and only a nil answer picks the fallback. An empty server vector is kept as it is; the
    /// fallback is a one-element vector holding a map keyed :server/url.
    /// </summary>
    public override object invoke(object deps, object k) {
        // If the deps map has no :db-kv, this gives null and the invoke below fails.
        object dbKv = clojure.lang.RT.get(deps, DbKvKeyword);
        return ((clojure.lang.IFn)dbKv).invoke(DataSyncSourceKeyword, ReportSourceKeyword, ServersKeyword)
            ?? clojure.lang.RT.vector(new object[]{clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern("server", "url"), "https://app.example"})});
    }
    public override bool HasArity(int arity) {
        return arity == 2;
    }
}
/// <summary>
/// The dependencies of ReportServers: [db-kv].
/// </summary>
public class ReportServersDeps : clojure.lang.AFunction {
    internal static clojure.lang.Keyword DbKvKeyword;
    internal static clojure.lang.Var IsSeqVar;
    internal static clojure.lang.Var SeqVar;
    static ReportServersDeps() {
        DbKvKeyword = clojure.lang.Keyword.intern(null, "db-kv");
        IsSeqVar = clojure.lang.RT.var("clojure.core", "seq?");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
    }
    /// <summary>
    /// The focus function for the cache. It takes the whole fun-map, the same m that ReportServers
    /// receives as deps.
    /// </summary>
    public override object invoke(object m) {
        object isSeq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(m);
        // A seq argument is turned into a hash map from its alternating keys and values, as
        // keyword-argument destructuring does; any other value is used as the map directly.
        object map = (isSeq is bool ? (bool)isSeq : isSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke(m)) : m;
        // The focus is [db-kv]. Example: two reads whose maps hold the same db-kv give = foci, so
        // the second read returns the cached servers without calling db-kv. A map holding a db-kv
        // that is not = to the kept one recomputes them.
        return clojure.lang.RT.vector(new object[]{clojure.lang.RT.get(map, DbKvKeyword)});
    }
    public override bool HasArity(int arity) {
        return arity == 1;
    }
}
/// <summary>
/// The source's :get-server: the first of its servers.
/// </summary>
public class FirstReportServer : clojure.lang.AFunction {
    internal static clojure.lang.Var FirstVar;
    static FirstReportServer() {
        FirstVar = clojure.lang.RT.var("clojure.core", "first");
    }
    /// <summary>
    /// effect is ignored, and an empty server list gives nil.
    /// </summary>
    public override object invoke(object servers, object effect) {
        return ((clojure.lang.IFn)FirstVar.getRawRoot()).invoke(servers);
    }
    public override bool HasArity(int arity) {
        return arity == 2;
    }
}
namespace nornerio.data_sync.sync_source {
    public static class report_expr_0 {
        public static void eval() {
            ((clojure.lang.IFn)(object)clojure.lang.RT.var("clojure.core", "in-ns").getRawRoot()).invoke(clojure.lang.Symbol.intern((string)null, "nornerio.data-sync.sync-source.report"));
            ((clojure.lang.IFn)(object)new RequireReportDependencies()).invoke();
            clojure.lang.LockingTransaction.runInTransaction((clojure.lang.IFn)new RegisterReportLibrary());
        }
    }
    /// <summary>
    /// (def sync-source ..): :op-id/report posts {:event/content ..} as EDN text (the event the
    /// report hyperlink built, as the C# report effect sends it) to the client-event-collector of
    /// the report server the db holds; the answer is kept as text.
    /// </summary>
    public static class report_expr_1 {
        public static void eval() {
            clojure.lang.Var v = clojure.lang.RT.var("nornerio.data-sync.sync-source.report", "sync-source");
            // Built once, when the var is bound, so a single cache atom serves every read of this
            // source. Reading :servers goes to the cache first, then to the trace wrapper, which
            // is a pass-through because its tracer is nil, then to ReportServers.
            object servers = ((clojure.lang.IFn)clojure.lang.RT.var("zalnotia.fun-map.wrapper", "cache-wrapper").getRawRoot()).invoke(((clojure.lang.IFn)clojure.lang.RT.var("zalnotia.fun-map.wrapper", "trace-wrapper").getRawRoot()).invoke(((clojure.lang.IFn)clojure.lang.RT.var("zalnotia.fun-map.wrapper", "fun-wrapper").getRawRoot()).invoke(new ReportServers()), null), new ReportServersDeps());
            // The op description: :pull-api/args names :event/content as the one argument, and the
            // body, result and error all use the :string coder.
            object report = clojure.lang.RT.mapUniqueKeys(new object[]{
                clojure.lang.Keyword.intern((string)null, "api"), "client-event-collector",
                clojure.lang.Keyword.intern("pull-api", "args"), clojure.lang.RT.vector(new object[]{clojure.lang.Keyword.intern("event", "content")}),
                clojure.lang.Keyword.intern((string)null, "body-encoder"), clojure.lang.Keyword.intern((string)null, "string"),
                clojure.lang.Keyword.intern((string)null, "result-decoder"), clojure.lang.Keyword.intern((string)null, "string"),
                clojure.lang.Keyword.intern((string)null, "error-decoder"), clojure.lang.Keyword.intern((string)null, "string")});
            // :support-op maps the op id :op-id/report to that description. :get-server is handed
            // the servers value and an effect.
            v.bindRoot(clojure.lang.RT.mapUniqueKeys(new object[]{
                clojure.lang.Keyword.intern((string)null, "support-op"), clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern("op-id", "report"), report}),
                clojure.lang.Keyword.intern((string)null, "servers"), servers,
                clojure.lang.Keyword.intern((string)null, "get-server"), new FirstReportServer()}));
            // setMeta replaces the var's metadata. There is no :arglists because the value is a
            // map, not a function.
            v.setMeta((clojure.lang.IPersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "doc"), "The report sync source: :op-id/report to the report server kept in the db"}));
        }
    }
}
