/// <summary>
/// Wraps a handler in a TopicMatcher that passes on only those messages whose topic is a key of the
/// given topic map. The topic set is built once from the map's keys, so keys added to the map later
/// are not seen. The map's values are never read here. The returned matcher carries fixed line,
/// column and source-span metadata.
/// </summary>
public class TopicHandlerFactory : clojure.lang.AFunction, Magic.Function<clojure.lang.IObj, object, object> {
	internal static clojure.lang.Keyword StartLineKeyword;
	internal static clojure.lang.Keyword SourceSpanKeyword;
	internal static clojure.lang.Keyword EndColumnKeyword;
	internal static clojure.lang.Keyword TopicKeyword;
	internal static clojure.lang.Keyword ColumnKeyword;
	internal static clojure.lang.Keyword LineKeyword;
	internal static clojure.lang.Keyword RecordKeyword;
	internal static clojure.lang.Keyword EndLineKeyword;
	internal static clojure.lang.Keyword StartColumnKeyword;
	internal static clojure.lang.Var ContainsVar;
	internal static clojure.lang.Var SetVar;
	internal static clojure.lang.Var IsSeqVar;
	internal static clojure.lang.Var KeysVar;
	internal static clojure.lang.Var SeqVar;

    static TopicHandlerFactory() {
		StartLineKeyword = clojure.lang.Keyword.intern(default(string),"start-line");
		SourceSpanKeyword = clojure.lang.Keyword.intern(default(string),"source-span");
		EndColumnKeyword = clojure.lang.Keyword.intern(default(string),"end-column");
		TopicKeyword = clojure.lang.Keyword.intern(default(string),"topic");
		ColumnKeyword = clojure.lang.Keyword.intern(default(string),"column");
		LineKeyword = clojure.lang.Keyword.intern(default(string),"line");
		RecordKeyword = clojure.lang.Keyword.intern(default(string),"record");
		EndLineKeyword = clojure.lang.Keyword.intern(default(string),"end-line");
		StartColumnKeyword = clojure.lang.Keyword.intern(default(string),"start-column");
		ContainsVar = clojure.lang.RT.var("clojure.core","contains?");
		SetVar = clojure.lang.RT.var("clojure.core","set");
		IsSeqVar = clojure.lang.RT.var("clojure.core","seq?");
		KeysVar = clojure.lang.RT.var("clojure.core","keys");
		SeqVar = clojure.lang.RT.var("clojure.core","seq");
	}

	public TopicHandlerFactory() {
	}

	public override clojure.lang.IObj invokeTyped(object handler, object topicMap) {
		// keys of an empty or nil map is nil, and set of nil is the empty set, so such a matcher
		// rejects every message. For example, {:login f, :logout g} gives #{:login :logout}.
		object topics = ((clojure.lang.IFn)SetVar.getRawRoot()).invoke(((clojure.lang.IFn)KeysVar.getRawRoot()).invoke(topicMap));
		TopicMatcher matcher = new TopicMatcher();
		matcher.topics = topics;
		matcher.handler = handler;
		return (clojure.lang.IObj)(object)((clojure.lang.IObj)matcher).withMeta(clojure.lang.RT.mapUniqueKeys((clojure.lang.Keyword)(object)LineKeyword, (object)29, (clojure.lang.Keyword)(object)ColumnKeyword, (object)6, (clojure.lang.Keyword)(object)SourceSpanKeyword, clojure.lang.RT.mapUniqueKeys((clojure.lang.Keyword)(object)StartLineKeyword, (object)29, (clojure.lang.Keyword)(object)StartColumnKeyword, (object)6, (clojure.lang.Keyword)(object)EndLineKeyword, (object)31, (clojure.lang.Keyword)(object)EndColumnKeyword, (object)40)));
	}

	public override object invoke(object handler, object topicMap) {
		// The untyped entry point delegates here, so both paths return the same metadata-carrying
		// matcher.
		return invokeTyped(handler, topicMap);
	}

	public override bool HasArity(int arity) {
		return arity == 2;
	}

}
