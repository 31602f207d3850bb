/// <summary>
/// For one app: the key its :query-state :apis give for the URI, read through the app's :get-state;
/// null when no route matches.
/// </summary>
public class RoutesForUri : clojure.lang.AFunction {
	internal static clojure.lang.Keyword ConfigKeyword;
	internal static clojure.lang.Keyword QueryStateKeyword;
	internal static clojure.lang.Keyword GetStateKeyword;
	internal static clojure.lang.Keyword ApisKeyword;
	internal static clojure.lang.Var ParseRoutesVar;
	internal static clojure.lang.Var IsSeqVar;
	internal static clojure.lang.Var GetInVar;
	internal static clojure.lang.Var SeqVar;
	/// <summary>
	/// This is the uri to route. FindRouteInApps sets it through an object initializer when it
	/// builds a fresh instance for one query; an instance made any other way has null here.
	/// </summary>
	internal object uri;

    static RoutesForUri() {
		ConfigKeyword = clojure.lang.Keyword.intern(default(string),"config");
		QueryStateKeyword = clojure.lang.Keyword.intern(default(string),"query-state");
		GetStateKeyword = clojure.lang.Keyword.intern(default(string),"get-state");
		ApisKeyword = clojure.lang.Keyword.intern(default(string),"apis");
		ParseRoutesVar = clojure.lang.RT.var("nornerio.event","parse-routes");
		IsSeqVar = clojure.lang.RT.var("clojure.core","seq?");
		GetInVar = clojure.lang.RT.var("clojure.core","get-in");
		SeqVar = clojure.lang.RT.var("clojure.core","seq");
	}

	public RoutesForUri() {
	}

	public override object invoke(object app) {
		object appData = app;
		object isSeq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(appData);
		// An app given as a seq of alternating keys and values is first turned into a hash map. A
		// map, or anything else that is not a seq, is used as it is.
		object appMap = (((isSeq is bool) ? (bool)isSeq : isSeq != default(object)) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke(appData)) : appData);
		// :get-state is read before routing but is called only when a key is found.
		object getState = clojure.lang.RT.get(appMap, GetStateKeyword);
		// parse-routes receives the value at [:config :query-state :apis], which is nil when any
		// step is missing, together with the captured uri.
		object key = ((clojure.lang.IFn)ParseRoutesVar.getRawRoot()).invoke(((clojure.lang.IFn)GetInVar.getRawRoot()).invoke(appMap, clojure.lang.RT.vector(ConfigKeyword, QueryStateKeyword, ApisKeyword)), this.uri);
		// This uses Clojure truth: nil and false mean no match and give null. Any other key, even
		// 0 or an empty string, goes to :get-state, which must then be a fn. Because some skips
		// nil and false, a :get-state that returns either of them also lets the next app be tried.
		return ((key is bool) ? ((bool)key ? ((clojure.lang.IFn)getState).invoke(key) : default(object)) : (key != default(object) ? ((clojure.lang.IFn)getState).invoke(key) : default(object)));
	}

	public override bool HasArity(int arity) {
		return arity == 1;
	}

}

public class FindRouteInApps : clojure.lang.AFunction {
	internal static clojure.lang.Keyword StartLineKeyword;
	internal static clojure.lang.Keyword SourceSpanKeyword;
	internal static clojure.lang.Keyword ConfigKeyword;
	internal static clojure.lang.Keyword QueryStateKeyword;
	internal static clojure.lang.Keyword GetStateKeyword;
	internal static clojure.lang.Keyword EndColumnKeyword;
	internal static clojure.lang.Keyword ColumnKeyword;
	internal static clojure.lang.Keyword LineKeyword;
	internal static clojure.lang.Keyword EndLineKeyword;
	internal static clojure.lang.Keyword StartColumnKeyword;
	internal static clojure.lang.Keyword ApisKeyword;
	internal static clojure.lang.Var ParseRoutesVar;
	internal static clojure.lang.Var IsSeqVar;
	internal static clojure.lang.Var GetInVar;
	internal static clojure.lang.Var SomeVar;
	internal static clojure.lang.Var SeqVar;

    static FindRouteInApps() {
		StartLineKeyword = clojure.lang.Keyword.intern(default(string),"start-line");
		SourceSpanKeyword = clojure.lang.Keyword.intern(default(string),"source-span");
		ConfigKeyword = clojure.lang.Keyword.intern(default(string),"config");
		QueryStateKeyword = clojure.lang.Keyword.intern(default(string),"query-state");
		GetStateKeyword = clojure.lang.Keyword.intern(default(string),"get-state");
		EndColumnKeyword = clojure.lang.Keyword.intern(default(string),"end-column");
		ColumnKeyword = clojure.lang.Keyword.intern(default(string),"column");
		LineKeyword = clojure.lang.Keyword.intern(default(string),"line");
		EndLineKeyword = clojure.lang.Keyword.intern(default(string),"end-line");
		StartColumnKeyword = clojure.lang.Keyword.intern(default(string),"start-column");
		ApisKeyword = clojure.lang.Keyword.intern(default(string),"apis");
		ParseRoutesVar = clojure.lang.RT.var("nornerio.event","parse-routes");
		IsSeqVar = clojure.lang.RT.var("clojure.core","seq?");
		GetInVar = clojure.lang.RT.var("clojure.core","get-in");
		SomeVar = clojure.lang.RT.var("clojure.core","some");
		SeqVar = clojure.lang.RT.var("clojure.core","seq");
	}

	public FindRouteInApps() {
	}

	/// <summary>
	/// Returns the first non-null result of RoutesForUri across apps in order; null if none
	/// matches.
	/// </summary>
	public override object invoke(object apps, object uri) {
		// Each call makes a new RoutesForUri that holds this uri, so calls with different uris
		// share no state. The attached map of position keys is only metadata and plays no part in
		// the lookup. some stops at the first logically true result, so apps after a match are
		// never asked, and an empty or nil apps gives nil.
		return ((clojure.lang.IFn)SomeVar.getRawRoot()).invoke((clojure.lang.IFn)(object)((clojure.lang.IObj)(object)(clojure.lang.IObj)new RoutesForUri(){uri = uri}).withMeta(clojure.lang.RT.mapUniqueKeys((clojure.lang.Keyword)(object)LineKeyword, (object)54, (clojure.lang.Keyword)(object)ColumnKeyword, (object)10, (clojure.lang.Keyword)(object)SourceSpanKeyword, clojure.lang.RT.mapUniqueKeys((clojure.lang.Keyword)(object)StartLineKeyword, (object)54, (clojure.lang.Keyword)(object)StartColumnKeyword, (object)10, (clojure.lang.Keyword)(object)EndLineKeyword, (object)57, (clojure.lang.Keyword)(object)EndColumnKeyword, (object)32))), apps);
	}

	public override bool HasArity(int arity) {
		return arity == 2;
	}

}

/// <summary>
/// Builds a keyword with the name of :app-type as namespace and :app-name as name, e.g. :web and
/// "main" give :web/main.
/// </summary>
public class AppKeyOf : clojure.lang.AFunction, Magic.Function<clojure.lang.Keyword, object> {
	internal static clojure.lang.Keyword AppNameKeyword;
	internal static clojure.lang.Keyword AppTypeKeyword;
	internal static clojure.lang.Var NameVar;
	internal static clojure.lang.Var IsSeqVar;
	internal static clojure.lang.Var KeywordVar;
	internal static clojure.lang.Var SeqVar;

    static AppKeyOf() {
		AppNameKeyword = clojure.lang.Keyword.intern(default(string),"app-name");
		AppTypeKeyword = clojure.lang.Keyword.intern(default(string),"app-type");
		NameVar = clojure.lang.RT.var("clojure.core","name");
		IsSeqVar = clojure.lang.RT.var("clojure.core","seq?");
		KeywordVar = clojure.lang.RT.var("clojure.core","keyword");
		SeqVar = clojure.lang.RT.var("clojure.core","seq");
	}

	public AppKeyOf() {
	}

	public override clojure.lang.Keyword invokeTyped(object app) {
		object appData = app;
		object isSeq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(appData);
		// This is the same seq-to-map step as in RoutesForUri, so app may be a map or a flat seq
		// of keys and values.
		object appMap = (((isSeq is bool) ? (bool)isSeq : isSeq != default(object)) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke(appData)) : appData);
		// name accepts a keyword, symbol or string, so :web and "web" given as :app-type both
		// yield the namespace web.
		object appType = clojure.lang.RT.get(appMap, AppTypeKeyword);
		object appName = clojure.lang.RT.get(appMap, AppNameKeyword);
		// The cast requires :app-name to be a string; name also fails on a nil :app-type.
		return (clojure.lang.Keyword)((clojure.lang.IFn)KeywordVar.getRawRoot()).invoke((string)((clojure.lang.IFn)NameVar.getRawRoot()).invoke(appType), appName);
	}

	public override object invoke(object app) {
		// The untyped invoke delegates to invokeTyped, so both call paths build the same keyword.
		return invokeTyped(app);
	}

	public override bool HasArity(int arity) {
		return arity == 1;
	}

}
