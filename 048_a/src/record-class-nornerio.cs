using clojure.lang;

/// <summary>
/// Takes two arguments. The cached vars point at namespace-local record caches (namespace, name,
/// symbol, require) and at two ways of building a record: by a custom ctor or by the default one.
/// :ctor and :clojure.datafy/class are the keys it uses.
/// </summary>
public class RecordClassResolver : AFunction
{
	internal static Keyword CtorKeyword;
	internal static Keyword ClassKeyword;
	internal static Var StrVar;
	internal static Var CacheRecordNsVar;
	internal static Var SeqVar;
	internal static Var CacheRecordNameVar;
	internal static Var RecordByCustomCtorVar;
	internal static Var RecordByDefaultCtorVar;
	internal static Var CacheRequireVar;
	internal static Var SeqPredicateVar;
	internal static Var CacheSymbolVar;
	internal static Var NameVar;

	static RecordClassResolver()
	{
		CtorKeyword = Keyword.intern(null, "ctor");
		ClassKeyword = Keyword.intern("clojure.datafy", "class");
		StrVar = RT.var("clojure.core", "str");
		CacheRecordNsVar = RT.var("nornerio.sync-game.impl", "cache-record-ns");
		SeqVar = RT.var("clojure.core", "seq");
		CacheRecordNameVar = RT.var("nornerio.sync-game.impl", "cache-record-name");
		RecordByCustomCtorVar = RT.var("nornerio.sync-game.impl", "record-by-custom-ctor");
		RecordByDefaultCtorVar = RT.var("nornerio.sync-game.impl", "record-by-default-ctor");
		CacheRequireVar = RT.var("nornerio.sync-game.impl", "cache-require");
		SeqPredicateVar = RT.var("clojure.core", "seq?");
		CacheSymbolVar = RT.var("nornerio.sync-game.impl", "cache-symbol");
		NameVar = RT.var("clojure.core", "name");
	}

	public override bool HasArity(int arity)
	{
		return arity == 2;
	}
}
