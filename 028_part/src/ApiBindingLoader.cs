/// <summary>
/// Builds an app's state from a config given either as a map or as a seq of alternating keys and
/// values. The config's :state-type picks a namespace under nornerio.event.state, which is required
/// so that its mk-store can build the store from the whole config. A SymbolResolver fixed to that
/// namespace is shared with a StoreEntryUpdater. Reducing that updater over the apis vector,
/// starting from a map holding only the store, adds one store-bound fn for each api name.
/// </summary>
public class ApiBindingLoader : clojure.lang.AFunction
{
    static internal readonly clojure.lang.Keyword StartLineKey;
    static internal readonly clojure.lang.Keyword SourceSpanKey;
    static internal readonly clojure.lang.Keyword StateTypeKey;
    static internal readonly clojure.lang.Keyword StoreKey;
    static internal readonly clojure.lang.Keyword EndColumnKey;
    static internal readonly clojure.lang.Keyword ColumnKey;
    static internal readonly clojure.lang.Keyword LineKey;
    static internal readonly clojure.lang.Keyword EndLineKey;
    static internal readonly clojure.lang.Keyword StartColumnKey;
    static internal readonly clojure.lang.Var ResolveVar;
    static internal readonly clojure.lang.Var SymbolVar;
    static internal readonly clojure.lang.Var ApisVar;
    static internal readonly clojure.lang.Var StrVar;
    static internal readonly clojure.lang.Var ReduceVar;
    static internal readonly clojure.lang.Var PartialVar;
    static internal readonly clojure.lang.Var AssocVar;
    static internal readonly clojure.lang.Var SeqVar;
    static internal readonly clojure.lang.Var RequireVar;
    static internal readonly clojure.lang.Var IsSeqVar;
    static internal readonly clojure.lang.Var NameVar;
    static ApiBindingLoader()
    {
        StartLineKey = clojure.lang.Keyword.intern((string)null, "start-line");
        SourceSpanKey = clojure.lang.Keyword.intern((string)null, "source-span");
        StateTypeKey = clojure.lang.Keyword.intern((string)null, "state-type");
        StoreKey = clojure.lang.Keyword.intern((string)null, "store");
        EndColumnKey = clojure.lang.Keyword.intern((string)null, "end-column");
        ColumnKey = clojure.lang.Keyword.intern((string)null, "column");
        LineKey = clojure.lang.Keyword.intern((string)null, "line");
        EndLineKey = clojure.lang.Keyword.intern((string)null, "end-line");
        StartColumnKey = clojure.lang.Keyword.intern((string)null, "start-column");
        ResolveVar = clojure.lang.RT.@var("clojure.core", "resolve");
        SymbolVar = clojure.lang.RT.@var("clojure.core", "symbol");
        ApisVar = clojure.lang.RT.@var("nornerio.event.state", "apis");
        StrVar = clojure.lang.RT.@var("clojure.core", "str");
        ReduceVar = clojure.lang.RT.@var("clojure.core", "reduce");
        PartialVar = clojure.lang.RT.@var("clojure.core", "partial");
        AssocVar = clojure.lang.RT.@var("clojure.core", "assoc");
        SeqVar = clojure.lang.RT.@var("clojure.core", "seq");
        RequireVar = clojure.lang.RT.@var("clojure.core", "require");
        IsSeqVar = clojure.lang.RT.@var("clojure.core", "seq?");
        NameVar = clojure.lang.RT.@var("clojure.core", "name");
    }

    public ApiBindingLoader()
    { }

    /// <summary>
    /// Loads nornerio.event.state.&lt;state-type&gt;, makes its store from the config and binds every
    /// api of apis, by name, to that namespace's fn partially applied to the store:
    /// {:store s :get-state (partial get-state s) ...}.
    /// </summary>
    public override object invoke(object configArg)
    {
        object config = configArg;
        // A config passed as a seq, for example as trailing key/value arguments, is turned into a
        // map. Any other value is used as it is.
        object isSeq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(config);
        // Example: the seq (:state-type :mem :size 10) becomes {:state-type :mem, :size 10}, and a
        // map passes through unchanged.
        object configMap = (isSeq is bool ? (bool)isSeq : isSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((clojure.lang.ISeq)config)) : config;
        object stateType = clojure.lang.RT.@get(configMap, StateTypeKey);
        // The keyword's name is appended to the fixed prefix, so :mem gives
        // "nornerio.event.state.mem". The namespace must be loadable under that name.
        string nsStr = (string)((clojure.lang.IFn)StrVar.getRawRoot()).invoke("nornerio.event.state.", (string)((clojure.lang.IFn)NameVar.getRawRoot()).invoke(stateType));
        ((clojure.lang.IFn)RequireVar.getRawRoot()).invoke((clojure.lang.Symbol)((clojure.lang.IFn)SymbolVar.getRawRoot()).invoke(nsStr));
        // Every later lookup, including mk-store and each api fn, is resolved in the namespace
        // that was just required.
        SymbolResolver resolver = new SymbolResolver();
        resolver.SymbolName = nsStr;
        // mk-store receives the normalized map, not the raw seq. If that namespace has no
        // mk-store, resolve yields nil and this invoke fails.
        object store = ((clojure.lang.IFn)resolver.invoke("mk-store")).invoke(configMap);
        StoreEntryUpdater updater = new StoreEntryUpdater();
        updater.nameResolver = resolver;
        // The reduce starts from {:store store}, so each updater step can read the store back from
        // the accumulated map. It reads the current root of apis at call time, and the finished
        // map is the return value.
        return ((clojure.lang.IFn)ReduceVar.getRawRoot()).invoke(updater, clojure.lang.RT.mapUniqueKeys(StoreKey, store), ApisVar.getRawRoot());
    }

    /// <summary>
    /// Only the single config argument is accepted, matching the arglists recorded on the system
    /// var.
    /// </summary>
    public override bool HasArity(int ap)
    {
        if (ap != 1)
            return false;
        return true;
    }
}
