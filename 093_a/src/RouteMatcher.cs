/// <summary>
/// Matches a URI path against route templates and fills a template's key from the URI. PathSplitter
/// breaks paths into non-empty segments. RouteMatcher requires equal segment counts, then pairs the
/// segments through SegmentMatcher, where a colon-prefixed segment matches anything. On a match it
/// folds PlaceholderReplacer over the colon-prefixed pairs that IsPlaceholder keeps, rewriting the
/// key. FindMatchingApi, through ParseRouteWithUri, asks the nornerio.event/parse-route var about
/// each api in turn and returns the first truthy answer. Only ParseRouteWithUri holds state, the
/// URI.
/// </summary>
public class PathSplitter : clojure.lang.AFunction {
	internal static clojure.lang.Var FilterVar;
	internal static clojure.lang.Var NotEmptyVar;
	internal static clojure.lang.Var SplitVar;

    static PathSplitter() {
		FilterVar = clojure.lang.RT.var("clojure.core","filter");
		NotEmptyVar = clojure.lang.RT.var("clojure.core","not-empty");
		SplitVar = clojure.lang.RT.var("clojure.string","split");
	}

	public PathSplitter() {
	}

	/// <summary>
	/// Empty segments, such as the one before a leading slash or between doubled slashes, are
	/// dropped by not-empty. For example, "/users/42" yields the lazy seq ("users" "42").
	/// </summary>
	public override object invoke(object path) {
		return ((clojure.lang.IFn)FilterVar.getRawRoot()).invoke(NotEmptyVar.getRawRoot(), ((clojure.lang.IFn)SplitVar.getRawRoot()).invoke(path, new System.Text.RegularExpressions.Regex("/")));
	}

	public override bool HasArity(int arity) {
		return arity == 1;
	}

}

public class SegmentMatcher : clojure.lang.AFunction {
	internal static clojure.lang.Var EqualsVar;
	internal static clojure.lang.Var StartsWithVar;

    static SegmentMatcher() {
		EqualsVar = clojure.lang.RT.var("clojure.core","=");
		StartsWithVar = clojure.lang.RT.var("clojure.string","starts-with?");
	}

	public SegmentMatcher() {
	}

	public override object invoke(object routeSegment, object uriSegment) {
		object isPlaceholder = ((clojure.lang.IFn)StartsWithVar.getRawRoot()).invoke(routeSegment, ":");
		// A route segment starting with a colon accepts any URI segment; other segments need exact
		// equality. So ":id" against "42" gives true, and "users" against "orders" gives false.
		return ((isPlaceholder is bool) ? ((bool)isPlaceholder ? (object)Magic.Constants.True : ((clojure.lang.IFn)EqualsVar.getRawRoot()).invoke(routeSegment, uriSegment)) : (isPlaceholder != default(object) ? (object)Magic.Constants.True : ((clojure.lang.IFn)EqualsVar.getRawRoot()).invoke(routeSegment, uriSegment)));
	}

	public override bool HasArity(int arity) {
		return arity == 2;
	}

}

public class PlaceholderReplacer : clojure.lang.AFunction {
	internal static clojure.lang.Var ReplaceVar;
	internal static clojure.lang.Var NthVar;

    static PlaceholderReplacer() {
		ReplaceVar = clojure.lang.RT.var("clojure.string","replace");
		NthVar = clojure.lang.RT.var("clojure.core","nth");
	}

	public PlaceholderReplacer() {
	}

	/// <summary>
	/// Reduce step: entry is a [route-segment uri-segment] pair, and every literal occurrence of
	/// the placeholder in res is replaced. For example, res "user/:id" with [":id" "42"] gives
	/// "user/42".
	/// </summary>
	public override object invoke(object res, object entry) {
		object entryData = entry;
		object placeholder = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(entryData, (long)0, default(object));
		object value = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(entryData, (long)1, default(object));
		return ((clojure.lang.IFn)ReplaceVar.getRawRoot()).invoke(res, placeholder, value);
	}

	public override bool HasArity(int arity) {
		return arity == 2;
	}

}

public class IsPlaceholder : clojure.lang.AFunction {
	internal static clojure.lang.Var NthVar;
	internal static clojure.lang.Var StartsWithVar;

    static IsPlaceholder() {
		NthVar = clojure.lang.RT.var("clojure.core","nth");
		StartsWithVar = clojure.lang.RT.var("clojure.string","starts-with?");
	}

	public IsPlaceholder() {
	}

	/// <summary>
	/// Filter predicate over the zipped map's entries: it keeps an entry when its key, the route
	/// segment, begins with a colon.
	/// </summary>
	public override object invoke(object entry) {
		object entryData = entry;
		object placeholder = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(entryData, (long)0, default(object));
		return ((clojure.lang.IFn)StartsWithVar.getRawRoot()).invoke(placeholder, ":");
	}

	public override bool HasArity(int arity) {
		return arity == 1;
	}

}

public class RouteMatcher : clojure.lang.AFunction {
	internal static clojure.lang.Keyword StartLineKeyword;
	internal static clojure.lang.Keyword SourceSpanKeyword;
	internal static clojure.lang.Keyword KeyKeyword;
	internal static clojure.lang.Keyword EndColumnKeyword;
	internal static clojure.lang.Keyword RouteKeyword;
	internal static clojure.lang.Keyword ColumnKeyword;
	internal static clojure.lang.Keyword LineKeyword;
	internal static clojure.lang.Keyword EndLineKeyword;
	internal static clojure.lang.Keyword StartColumnKeyword;
	internal static clojure.lang.Var EqualsVar;
	internal static clojure.lang.Var ReplaceVar;
	internal static clojure.lang.Var EveryVar;
	internal static clojure.lang.Var ZipmapVar;
	internal static clojure.lang.Var CountVar;
	internal static clojure.lang.Var NthVar;
	internal static clojure.lang.Var FilterVar;
	internal static clojure.lang.Var IsSeqVar;
	internal static clojure.lang.Var IsTrueVar;
	internal static clojure.lang.Var MapVar;
	internal static clojure.lang.Var ReduceVar;
	internal static clojure.lang.Var StartsWithVar;
	internal static clojure.lang.Var NotEmptyVar;
	internal static clojure.lang.Var SplitVar;
	internal static clojure.lang.Var SeqVar;

    static RouteMatcher() {
		StartLineKeyword = clojure.lang.Keyword.intern(default(string),"start-line");
		SourceSpanKeyword = clojure.lang.Keyword.intern(default(string),"source-span");
		KeyKeyword = clojure.lang.Keyword.intern(default(string),"key");
		EndColumnKeyword = clojure.lang.Keyword.intern(default(string),"end-column");
		RouteKeyword = clojure.lang.Keyword.intern(default(string),"route");
		ColumnKeyword = clojure.lang.Keyword.intern(default(string),"column");
		LineKeyword = clojure.lang.Keyword.intern(default(string),"line");
		EndLineKeyword = clojure.lang.Keyword.intern(default(string),"end-line");
		StartColumnKeyword = clojure.lang.Keyword.intern(default(string),"start-column");
		EqualsVar = clojure.lang.RT.var("clojure.core","=");
		ReplaceVar = clojure.lang.RT.var("clojure.string","replace");
		EveryVar = clojure.lang.RT.var("clojure.core","every?");
		ZipmapVar = clojure.lang.RT.var("clojure.core","zipmap");
		CountVar = clojure.lang.RT.var("clojure.core","count");
		NthVar = clojure.lang.RT.var("clojure.core","nth");
		FilterVar = clojure.lang.RT.var("clojure.core","filter");
		IsSeqVar = clojure.lang.RT.var("clojure.core","seq?");
		IsTrueVar = clojure.lang.RT.var("clojure.core","true?");
		MapVar = clojure.lang.RT.var("clojure.core","map");
		ReduceVar = clojure.lang.RT.var("clojure.core","reduce");
		StartsWithVar = clojure.lang.RT.var("clojure.string","starts-with?");
		NotEmptyVar = clojure.lang.RT.var("clojure.core","not-empty");
		SplitVar = clojure.lang.RT.var("clojure.string","split");
		SeqVar = clojure.lang.RT.var("clojure.core","seq");
	}

	public RouteMatcher() {
	}

	/// <summary>
	/// api is a map, or a seq of key/value pairs, holding :route, the template path, and :key, the
	/// string whose placeholders get filled. The method returns nil when the URI does not match.
	/// </summary>
	public override object invoke(object api, object uri) {
		object apiData = api;
		object isSeq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(apiData);
		object apiMap = (((isSeq is bool) ? (bool)isSeq : isSeq != default(object)) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke(apiData)) : apiData);
		object route = clojure.lang.RT.get(apiMap, RouteKeyword);
		object key = clojure.lang.RT.get(apiMap, KeyKeyword);
		PathSplitter splitter = new PathSplitter();
		object routeSegments = ((clojure.lang.IFn)splitter).invoke(route);
		object uriSegments = ((clojure.lang.IFn)splitter).invoke(uri);
		// The count check must come first, because map stops at the shorter seq; without it, route
		// "/users" would match "/users/42". Counting also realizes both lazy segment seqs.
		bool sameLength = clojure.lang.RT.count(routeSegments) == clojure.lang.RT.count(uriSegments);
		bool matches;
		if (!sameLength) {
			matches = sameLength;
		} else {
			// every? true? needs each SegmentMatcher result to be exactly true. Two empty segment
			// lists, as for route "/" and URI "/", pass vacuously.
			object allMatch = ((clojure.lang.IFn)EveryVar.getRawRoot()).invoke(IsTrueVar.getRawRoot(), ((clojure.lang.IFn)MapVar.getRawRoot()).invoke(new SegmentMatcher(), routeSegments, uriSegments));
			matches = allMatch is bool ? (bool)allMatch : allMatch != default(object);
		}
		// Take route "/users/:id", key "user/:id" and URI "/users/42". zipmap gives {"users"
		// "users", ":id" "42"}, the filter keeps [":id" "42"], and the reduce starting from the
		// key gives "user/42". zipmap keeps only the last URI value for a repeated route segment.
		// With no placeholders, the key comes back unchanged.
		return (matches ? ((clojure.lang.IFn)ReduceVar.getRawRoot()).invoke((clojure.lang.IFn)(object)((clojure.lang.IObj)(object)(clojure.lang.IObj)new PlaceholderReplacer()).withMeta(clojure.lang.RT.mapUniqueKeys((clojure.lang.Keyword)(object)LineKeyword, (object)44, (clojure.lang.Keyword)(object)ColumnKeyword, (object)21, (clojure.lang.Keyword)(object)SourceSpanKeyword, clojure.lang.RT.mapUniqueKeys((clojure.lang.Keyword)(object)StartLineKeyword, (object)44, (clojure.lang.Keyword)(object)StartColumnKeyword, (object)21, (clojure.lang.Keyword)(object)EndLineKeyword, (object)44, (clojure.lang.Keyword)(object)EndColumnKeyword, (object)58))), key, ((clojure.lang.IFn)FilterVar.getRawRoot()).invoke((clojure.lang.IFn)(object)((clojure.lang.IObj)(object)(clojure.lang.IObj)new IsPlaceholder()).withMeta(clojure.lang.RT.mapUniqueKeys((clojure.lang.Keyword)(object)LineKeyword, (object)43, (clojure.lang.Keyword)(object)ColumnKeyword, (object)21, (clojure.lang.Keyword)(object)SourceSpanKeyword, clojure.lang.RT.mapUniqueKeys((clojure.lang.Keyword)(object)StartLineKeyword, (object)43, (clojure.lang.Keyword)(object)StartColumnKeyword, (object)21, (clojure.lang.Keyword)(object)EndLineKeyword, (object)43, (clojure.lang.Keyword)(object)EndColumnKeyword, (object)57))), ((clojure.lang.IFn)ZipmapVar.getRawRoot()).invoke(routeSegments, uriSegments))) : default(object));
	}

	public override bool HasArity(int arity) {
		return arity == 2;
	}

}

/// <summary>
/// Closure that FindMatchingApi builds with uri already set. Each call forwards (api, uri) to the
/// parse-route var.
/// </summary>
public class ParseRouteWithUri : clojure.lang.AFunction {
	internal static clojure.lang.Var ParseRouteVar;
	internal object uri;

    static ParseRouteWithUri() {
		ParseRouteVar = clojure.lang.RT.var("nornerio.event","parse-route");
	}

	public ParseRouteWithUri() {
	}

	public override object invoke(object api) {
		return ((clojure.lang.IFn)ParseRouteVar.getRawRoot()).invoke(api, this.uri);
	}

	public override bool HasArity(int arity) {
		return arity == 1;
	}

}

public class FindMatchingApi : clojure.lang.AFunction {
	internal static clojure.lang.Var ParseRouteVar;
	internal static clojure.lang.Var SomeVar;

    static FindMatchingApi() {
		ParseRouteVar = clojure.lang.RT.var("nornerio.event","parse-route");
		SomeVar = clojure.lang.RT.var("clojure.core","some");
	}

	public FindMatchingApi() {
	}

	/// <summary>
	/// some tries the apis in their given order and returns the first truthy parse-route result, so
	/// earlier apis win when several match. Empty apis, or no match, yields nil.
	/// </summary>
	public override object invoke(object apis, object uri) {
		return ((clojure.lang.IFn)SomeVar.getRawRoot()).invoke((clojure.lang.IFn)new ParseRouteWithUri(){uri = uri}, apis);
	}

	public override bool HasArity(int arity) {
		return arity == 2;
	}

}
