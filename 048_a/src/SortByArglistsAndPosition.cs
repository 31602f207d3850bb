/*
 * Builds a value by calling a constructor, found through cache-resolve, with arguments taken from
 * a map. The constructor's arglists metadata is read. AllKeysPresent drops any arglist that names
 * a key data lacks. CompareByCount sorts the rest longest first. KeyLookup then fetches, in order,
 * the values for the names in the chosen arglist.
 */
using clojure.lang;

public class SortByArglistsAndPosition : AFunction
{
	internal static Keyword StartLineKeyword;
	internal static Keyword SourceSpanKeyword;
	internal static Keyword EndColumnKeyword;
	internal static Keyword ColumnKeyword;
	internal static Keyword LineKeyword;
	internal static Keyword EndLineKeyword;
	internal static Keyword StartColumnKeyword;
	internal static Keyword ArglistsKeyword;
	internal static Var KeywordVar;
	internal static Var MetaVar;
	internal static Var FirstVar;
	internal static Var ContainsVar;
	internal static Var ApplyVar;
	internal static Var SortVar;
	internal static Var CacheResolveVar;
	internal static Var MapVar;
	internal static Var FilterVar;
	internal static Var CountVar;
	internal static Var EveryVar;

	static SortByArglistsAndPosition()
	{
		StartLineKeyword = Keyword.intern(null, "start-line");
		SourceSpanKeyword = Keyword.intern(null, "source-span");
		EndColumnKeyword = Keyword.intern(null, "end-column");
		ColumnKeyword = Keyword.intern(null, "column");
		LineKeyword = Keyword.intern(null, "line");
		EndLineKeyword = Keyword.intern(null, "end-line");
		StartColumnKeyword = Keyword.intern(null, "start-column");
		ArglistsKeyword = Keyword.intern(null, "arglists");
		KeywordVar = RT.var("clojure.core", "keyword");
		MetaVar = RT.var("clojure.core", "meta");
		FirstVar = RT.var("clojure.core", "first");
		ContainsVar = RT.var("clojure.core", "contains?");
		ApplyVar = RT.var("clojure.core", "apply");
		SortVar = RT.var("clojure.core", "sort");
		CacheResolveVar = RT.var("nornerio.sync-game.impl", "cache-resolve");
		MapVar = RT.var("clojure.core", "map");
		FilterVar = RT.var("clojure.core", "filter");
		CountVar = RT.var("clojure.core", "count");
		EveryVar = RT.var("clojure.core", "every?");
	}

	public override object invoke(object ctor, object data)
	{
		object f = ((IFn) CacheResolveVar.getRawRoot()).invoke(ctor);
		// If the function has no arglists metadata, filter gives an empty seq and args is null, so
		// the function is applied to no arguments.
		object arglists = RT.get(((IFn) MetaVar.getRawRoot()).invoke(f), (object) ArglistsKeyword);
		// Only arglists whose every name is a key of data can be filled; of those the longest is
		// taken, so the constructor gets as much of the data as it accepts.
		AllKeysPresent fits = new AllKeysPresent();
		fits.Keys = data;
		// For arglists ([a] [a b] [a b c]) and data {:a 1 :b 2}, the filter keeps [a] and [a b],
		// the sort puts [a b] first, and first takes it.
		object args = ((IFn) FirstVar.getRawRoot()).invoke(((IFn) SortVar.getRawRoot()).invoke((object) new CompareByCount(), ((IFn) FilterVar.getRawRoot()).invoke((object) fits, arglists)));
		KeyLookup lookup = new KeyLookup();
		lookup.Source = data;
		// Each name in args becomes a keyword and is looked up in data, so for [a b] with that
		// data the call is (f 1 2).
		return ((IFn) ApplyVar.getRawRoot()).invoke(f, ((IFn) MapVar.getRawRoot()).invoke((object) lookup, ((IFn) MapVar.getRawRoot()).invoke(KeywordVar.getRawRoot(), args)));
	}

	public override bool HasArity(int arity)
	{
		return arity == 2;
	}
}
