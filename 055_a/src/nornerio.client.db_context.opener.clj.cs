/*
 * Sets up the nornerio.client.db-context.opener namespace and adds a handler for db-type
 * hyperlinks to the open-hyperlink multimethod of nornerio.hyperlink. Bootstrap.Initialize runs
 * the namespace step first. That step switches the current namespace, refers clojure.core,
 * requires nornerio.hyperlink and records the namespace in *loaded-libs*. It then adds
 * HyperlinkSpanTransformer as the method for :hyperlink.type/db. That method reads the event's
 * :hyperlink entry, turns each pair of its :db/update map into a [:db/assoc key value] step
 * through AssocPairMapper, and wraps the steps in a {:db-tx ...} map.
 */
namespace nornerio {
    public static class integrated_client_expr_1 {
        /// <summary>
        /// The namespace switch comes first so that the refer and require done by HyperlinkRequirer
        /// act on this namespace, not on whichever one was current.
        /// </summary>
        public static void eval() {
            ((clojure.lang.IFn)(object)clojure.lang.RT.var("clojure.core", "in-ns").getRawRoot()).invoke((object)clojure.lang.Symbol.intern((string)null, "nornerio.client.db-context.opener"));
            ((clojure.lang.IFn)(object)new HyperlinkRequirer()).invoke();
            // The two symbols differ, so this guard passes and the namespace is added to
            // *loaded-libs* on each call of eval.
            if (!((clojure.lang.Symbol)(object)clojure.lang.Symbol.intern((string)null, "nornerio.client.db-context.opener")).Equals((object)(clojure.lang.Symbol)(object)clojure.lang.Symbol.intern((string)null, "clojure.core"))) {
                // The registrar calls commute, which needs a running transaction, so it is wrapped
                // in runInTransaction.
                clojure.lang.LockingTransaction.runInTransaction((clojure.lang.IFn)new LoadedLibsRegistrar());
            }
        }
    }
}
namespace nornerio.client.db_context {
    public static class opener_expr_1 {
        /// <summary>
        /// Each call registers a new instance for :hyperlink.type/db, and it replaces any method
        /// already stored for that dispatch value.
        /// </summary>
        public static void eval() {
            ((clojure.lang.MultiFn)(object)clojure.lang.RT.var("nornerio.hyperlink", "open-hyperlink").getRawRoot()).addMethod((object)clojure.lang.Keyword.intern("hyperlink.type", "db"), (clojure.lang.IFn)new HyperlinkSpanTransformer());
        }
    }
}
public static class Bootstrap {
    /// <summary>
    /// The order matters: the first step switches to the namespace and requires nornerio.hyperlink,
    /// and the second reads that namespace's open-hyperlink var, which has to exist by then.
    /// </summary>
    public static void Initialize() {
        nornerio.integrated_client_expr_1.eval();
        nornerio.client.db_context.opener_expr_1.eval();
    }
}
/// <summary>
/// A zero-argument function that refers clojure.core into the current namespace and then requires
/// nornerio.hyperlink; the two Vars are looked up once and shared by every instance.
/// </summary>
public class HyperlinkRequirer : clojure.lang.AFunction {
    internal static clojure.lang.Var ReferVar;
    internal static clojure.lang.Var RequireVar;
    static HyperlinkRequirer() {
        ReferVar = clojure.lang.RT.var("clojure.core", "refer");
        RequireVar = clojure.lang.RT.var("clojure.core", "require");
    }
    public HyperlinkRequirer() {
    }
    public override object invoke() {
        // An empty binding frame is pushed so that the pop in the finally block always has a
        // matching frame to remove, even when refer or require throws.
        clojure.lang.Var.pushThreadBindings((clojure.lang.IPersistentMap)((clojure.lang.IPersistentMap)(object)clojure.lang.PersistentArrayMap.EMPTY));
        try {
            ((clojure.lang.IFn)ReferVar.getRawRoot()).invoke((object)clojure.lang.Symbol.intern((string)null, "clojure.core"));
            // Loads nornerio.hyperlink under the alias hl; the return value of require is passed
            // back to the caller.
            return ((clojure.lang.IFn)RequireVar.getRawRoot()).invoke((object)((clojure.lang.APersistentVector)(object)clojure.lang.RT.vector((object)clojure.lang.Symbol.intern((string)null, "nornerio.hyperlink"), (object)clojure.lang.Keyword.intern((string)null, "as"), (object)clojure.lang.Symbol.intern((string)null, "hl"))));
        }
        finally {
            clojure.lang.Var.popThreadBindings();
        }
    }
    public override bool HasArity(int arity) {
        if (arity != 0) {
            return false;
        }
        return true;
    }
}
/// <summary>
/// A zero-argument function that adds this namespace's symbol to *loaded-libs*; it must be invoked
/// inside a transaction.
/// </summary>
public class LoadedLibsRegistrar : clojure.lang.AFunction {
    internal static clojure.lang.Var DerefVar;
    internal static clojure.lang.Var CommuteVar;
    internal static clojure.lang.Var ConjVar;
    static LoadedLibsRegistrar() {
        DerefVar = clojure.lang.RT.var("clojure.core", "deref");
        CommuteVar = clojure.lang.RT.var("clojure.core", "commute");
        ConjVar = clojure.lang.RT.var("clojure.core", "conj");
    }
    public LoadedLibsRegistrar() {
    }
    public override object invoke() {
        // Dereferencing the *loaded-libs* var yields the ref it holds, and commute applies conj
        // with the symbol to that ref's set, so adding a symbol already present leaves the set
        // unchanged.
        return ((clojure.lang.IFn)CommuteVar.getRawRoot()).invoke((object)((clojure.lang.IFn)DerefVar.getRawRoot()).invoke((object)clojure.lang.RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), (object)clojure.lang.Symbol.intern((string)null, "nornerio.client.db-context.opener"));
    }
    public override bool HasArity(int arity) {
        if (arity != 0) {
            return false;
        }
        return true;
    }
}
/// <summary>
/// Maps one key/value pair to a db assoc step, for example [:a 1] becomes [:db/assoc :a 1].
/// </summary>
public class AssocPairMapper : clojure.lang.AFunction {
    internal static clojure.lang.Keyword DbAssocKeyword;
    internal static clojure.lang.Var NthVar;
    static AssocPairMapper() {
        DbAssocKeyword = clojure.lang.Keyword.intern("db", "assoc");
        NthVar = clojure.lang.RT.var("clojure.core", "nth");
    }
    public AssocPairMapper() {
    }
    public override object invoke(object pair) {
        return invokeTyped((object)pair);
    }
    public override clojure.lang.APersistentVector invokeTyped(object pair) {
        object entry;
        // nth is given nil as its not-found value, so a pair with fewer than two elements yields
        // nil for the missing key or value instead of throwing.
        return (clojure.lang.APersistentVector)(object)clojure.lang.RT.vector((object)DbAssocKeyword, (object)((clojure.lang.IFn)NthVar.getRawRoot()).invoke((object)(entry = (object)pair), (object)0L, null), (object)((clojure.lang.IFn)NthVar.getRawRoot()).invoke((object)entry, (object)1L, null));
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
/// <summary>
/// The two-argument open-hyperlink method for db hyperlinks; its Keyword and Var fields are
/// resolved once in the static constructor and reused on every call.
/// </summary>
public class HyperlinkSpanTransformer : clojure.lang.AFunction {
    internal static clojure.lang.Keyword StartLineKey;
    internal static clojure.lang.Keyword SourceSpanKey;
    internal static clojure.lang.Keyword DbUpdateKeyword;
    internal static clojure.lang.Keyword EndColumnKey;
    internal static clojure.lang.Keyword ColumnKey;
    internal static clojure.lang.Keyword DbAssocOpKeyword;
    internal static clojure.lang.Keyword LineKey;
    internal static clojure.lang.Keyword EndLineKey;
    internal static clojure.lang.Keyword StartColumnKey;
    internal static clojure.lang.Keyword HyperlinkKey;
    internal static clojure.lang.Keyword DbTxKey;
    internal static clojure.lang.Var NthSpanVar;
    internal static clojure.lang.Var NotEmptyVar;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var MapVar;
    internal static clojure.lang.Var SeqPredicateVar;
    static HyperlinkSpanTransformer() {
        StartLineKey = clojure.lang.Keyword.intern((string)null, "start-line");
        SourceSpanKey = clojure.lang.Keyword.intern((string)null, "source-span");
        DbUpdateKeyword = clojure.lang.Keyword.intern("db", "update");
        EndColumnKey = clojure.lang.Keyword.intern((string)null, "end-column");
        ColumnKey = clojure.lang.Keyword.intern((string)null, "column");
        DbAssocOpKeyword = clojure.lang.Keyword.intern("db", "assoc");
        LineKey = clojure.lang.Keyword.intern((string)null, "line");
        EndLineKey = clojure.lang.Keyword.intern((string)null, "end-line");
        StartColumnKey = clojure.lang.Keyword.intern((string)null, "start-column");
        HyperlinkKey = clojure.lang.Keyword.intern((string)null, "hyperlink");
        DbTxKey = clojure.lang.Keyword.intern((string)null, "db-tx");
        NthSpanVar = clojure.lang.RT.var("clojure.core", "nth");
        NotEmptyVar = clojure.lang.RT.var("clojure.core", "not-empty");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
        MapVar = clojure.lang.RT.var("clojure.core", "map");
        SeqPredicateVar = clojure.lang.RT.var("clojure.core", "seq?");
    }
    public HyperlinkSpanTransformer() {
    }
    /// <summary>
    /// A db hyperlink's :db/update map becomes a :db-tx of one [:db/assoc k v] per entry; an empty
    /// or missing update gives nil.
    /// </summary>
    public override object invoke(object context, object @event) {
        // seq? returns a boxed boolean, and the next line treats false and null as false and any
        // other value as true.
        object isSeq = ((clojure.lang.IFn)SeqPredicateVar.getRawRoot()).invoke(@event);
        // An event given as a seq of alternating keys and values, such as (:hyperlink h :x 1), is
        // rebuilt into the map {:hyperlink h, :x 1}, and any other event is used as it is.
        object eventMap = (isSeq is bool ? (bool)isSeq : isSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke(@event)) : @event;
        object hyperlink = clojure.lang.RT.get(eventMap, HyperlinkKey);
        // RT.get returns nil when the event, its :hyperlink or its :db/update is missing, map over
        // nil gives an empty seq, and not-empty turns that into nil; for example {:a 1 :b 2} gives
        // ([:db/assoc :a 1] [:db/assoc :b 2]).
        object txs = ((clojure.lang.IFn)NotEmptyVar.getRawRoot()).invoke(((clojure.lang.IFn)MapVar.getRawRoot()).invoke(new AssocPairMapper(), clojure.lang.RT.get(hyperlink, DbUpdateKeyword)));
        if (txs == null) {
            return null;
        }
        // The steps stay a lazy seq under the single key :db-tx, so each [:db/assoc k v] vector is
        // built only when the caller walks the seq.
        return clojure.lang.RT.mapUniqueKeys(DbTxKey, txs);
    }
    public override bool HasArity(int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
    }
}
