/// <summary>
/// Builds an event handler from an options map. It reads :config, :ex-handler and :context-fn, and
/// creates a processor by passing the config's :app-type to the nornerio.event.processor/mk-process
/// var. It packs these, with the whole options map, into an EffectInvoker and returns that invoker
/// with fixed line, column and source-span metadata. Each call creates a new processor and a new
/// invoker. Calls share only the keywords and Vars interned once in the static constructor.
/// </summary>
public class EffectHandlerFactory : clojure.lang.AFunction, Magic.Function<clojure.lang.IObj, object> {
	internal static clojure.lang.Keyword StartLineKeyword;
	internal static clojure.lang.Keyword SourceSpanKeyword;
	internal static clojure.lang.Keyword ContextFnKeyword;
	internal static clojure.lang.Keyword ConfigKeyword;
	internal static clojure.lang.Keyword EndColumnKeyword;
	internal static clojure.lang.Keyword ExHandlerKeyword;
	internal static clojure.lang.Keyword ColumnKeyword;
	internal static clojure.lang.Keyword LineKeyword;
	internal static clojure.lang.Keyword AppTypeKeyword;
	internal static clojure.lang.Keyword EndLineKeyword;
	internal static clojure.lang.Keyword StartColumnKeyword;
	internal static clojure.lang.Var EffectVar;
	internal static clojure.lang.Var IsSeqVar;
	internal static clojure.lang.Var SeqVar;
	internal static clojure.lang.Var MkProcessVar;
	internal static clojure.lang.Var MergeVar;

    /// <summary>
    /// The Vars are resolved by name once per type. Each call reads their current root through
    /// getRawRoot, so a later redefinition of seq?, seq or mk-process is seen by the next call.
    /// </summary>
    static EffectHandlerFactory() {
		StartLineKeyword = clojure.lang.Keyword.intern(default(string),"start-line");
		SourceSpanKeyword = clojure.lang.Keyword.intern(default(string),"source-span");
		ContextFnKeyword = clojure.lang.Keyword.intern(default(string),"context-fn");
		ConfigKeyword = clojure.lang.Keyword.intern(default(string),"config");
		EndColumnKeyword = clojure.lang.Keyword.intern(default(string),"end-column");
		ExHandlerKeyword = clojure.lang.Keyword.intern(default(string),"ex-handler");
		ColumnKeyword = clojure.lang.Keyword.intern(default(string),"column");
		LineKeyword = clojure.lang.Keyword.intern(default(string),"line");
		AppTypeKeyword = clojure.lang.Keyword.intern(default(string),"app-type");
		EndLineKeyword = clojure.lang.Keyword.intern(default(string),"end-line");
		StartColumnKeyword = clojure.lang.Keyword.intern(default(string),"start-column");
		EffectVar = clojure.lang.RT.var("nornerio.event.effect","effect");
		IsSeqVar = clojure.lang.RT.var("clojure.core","seq?");
		SeqVar = clojure.lang.RT.var("clojure.core","seq");
		MkProcessVar = clojure.lang.RT.var("nornerio.event.processor","mk-process");
		MergeVar = clojure.lang.RT.var("clojure.core","merge");
	}

	public EffectHandlerFactory() {
	}

	public override clojure.lang.IObj invokeTyped(object options) {
		object optionsData = options;
		object isSeq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(optionsData);
		// A seq of keyword arguments such as (:config c :ex-handler h) becomes the map {:config c,
		// :ex-handler h}. A map or nil passes through unchanged, and with nil every lookup below
		// yields nil.
		object optionsMap = (((isSeq is bool) ? (bool)isSeq : isSeq != default(object)) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke(optionsData)) : optionsData);
		// The whole options map, including :config, :ex-handler and :context-fn, becomes the base
		// of the context that EffectInvoker merges on each call.
		object app = optionsMap;
		object config = clojure.lang.RT.get(optionsMap, ConfigKeyword);
		object exHandler = clojure.lang.RT.get(optionsMap, ExHandlerKeyword);
		object contextFn = clojure.lang.RT.get(optionsMap, ContextFnKeyword);
		// The keyword is called as a function on config, so a nil config, or one without
		// :app-type, hands nil to mk-process.
		object process = ((clojure.lang.IFn)MkProcessVar.getRawRoot()).invoke(((clojure.lang.IFn)AppTypeKeyword).invoke(config));
		EffectInvoker invoker = new EffectInvoker();
		invoker.app = app;
		// EffectInvoker calls contextFn with no arguments on every event, outside its try block,
		// so it must be a function and its exceptions reach the caller.
		invoker.stateFn = contextFn;
		invoker.process = process;
		invoker.errorHandler = exHandler;
		return (clojure.lang.IObj)(object)((clojure.lang.IObj)invoker).withMeta(clojure.lang.RT.mapUniqueKeys((clojure.lang.Keyword)(object)LineKeyword, (object)15, (clojure.lang.Keyword)(object)ColumnKeyword, (object)6, (clojure.lang.Keyword)(object)SourceSpanKeyword, clojure.lang.RT.mapUniqueKeys((clojure.lang.Keyword)(object)StartLineKeyword, (object)15, (clojure.lang.Keyword)(object)StartColumnKeyword, (object)6, (clojure.lang.Keyword)(object)EndLineKeyword, (object)23, (clojure.lang.Keyword)(object)EndColumnKeyword, (object)60)));
	}

	public override object invoke(object options) {
		return invokeTyped(options);
	}

	public override bool HasArity(int arity) {
		return arity == 1;
	}

}
