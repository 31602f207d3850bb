/*
 * Rebuilds a record from plain data and a description of it. meta is used as a map, or built into
 * one when it arrives as a seq of alternating keys and values. Its clojure.datafy/class entry goes
 * to cached helpers that give the record's namespace and name. That namespace is required first.
 * Then a ctor taken from meta is used if present; otherwise the map-> factory for the record name
 * is used.
 */
using clojure.lang;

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

	public override object invoke(object data, object meta)
	{
		object isSeq = ((IFn) SeqPredicateVar.getRawRoot()).invoke(meta);
		// A seq such as (:ctor c :clojure.datafy/class k) becomes a hash map. Any other value,
		// whether a map or null, is used as it is, and RT.get on null gives null.
		object m = RT.booleanCast(isSeq) ? PersistentHashMap.create((ISeq) ((IFn) SeqVar.getRawRoot()).invoke(meta)) : meta;
		object ctor = RT.get(m, (object) CtorKeyword);
		object cls = RT.get(m, (object) ClassKeyword);
		object ns = ((IFn) CacheRecordNsVar.getRawRoot()).invoke(cls);
		object recordName = ((IFn) CacheRecordNameVar.getRawRoot()).invoke(cls);
		// The record's namespace is loaded first, so its constructors are there to resolve.
		((IFn) CacheRequireVar.getRawRoot()).invoke(RT.vector(((IFn) CacheSymbolVar.getRawRoot()).invoke(ns)));
		// Only a truthy ctor is used, so a null or false ctor falls through to the default
		// factory.
		if (RT.booleanCast(ctor))
		{
			return ((IFn) RecordByCustomCtorVar.getRawRoot()).invoke(ctor, data);
		}
		// The namespace's name and the string map-> joined with the record name are passed to
		// cache-symbol, so a record named Player gives map->Player.
		object factory = ((IFn) CacheSymbolVar.getRawRoot()).invoke(((IFn) NameVar.getRawRoot()).invoke(ns), ((IFn) StrVar.getRawRoot()).invoke((object) "map->", recordName));
		return ((IFn) RecordByDefaultCtorVar.getRawRoot()).invoke(factory, data);
	}

	public override bool HasArity(int arity)
	{
		return arity == 2;
	}
}
