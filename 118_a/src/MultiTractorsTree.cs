/*
 * Chooses what may or must be played from several tractors held together. It sorts them longest
 * first, then compares the level of the longest with the wanted level n. The result is either
 * {:cards ...} for a forced play or {:children ...} with one option per candidate tractor. Clojure
 * core functions and the nornerio.eqw.core helpers are resolved once as vars and read again on
 * every call, so a new var root changes behaviour without touching this class. Options come from
 * small function objects whose fields are set before map runs them.
 */
#pragma warning disable 109
public class MultiTractorsTree : clojure.lang.AFunction
{
	internal static clojure.lang.Keyword ChildrenKey;
	internal static clojure.lang.Keyword StartLineKey;
	internal static clojure.lang.Keyword SourceSpanKey;
	internal static clojure.lang.Keyword ElseKey;
	internal static clojure.lang.Keyword EndColumnKey;
	internal static clojure.lang.Keyword ColumnKey;
	internal static clojure.lang.Keyword LineKey;
	internal static clojure.lang.Keyword CardsKey;
	internal static clojure.lang.Keyword EndLineKey;
	internal static clojure.lang.Keyword StartColumnKey;
	internal static clojure.lang.Var NthFn;
	internal static clojure.lang.Var IntoFn;
	internal static clojure.lang.Var SortByFn;
	internal static clojure.lang.Var WideTractorTreeVar;
	internal static clojure.lang.Var FirstFn;
	internal static clojure.lang.Var MinusFn;
	internal static clojure.lang.Var NextFn;
	internal static clojure.lang.Var TractorLevelFn;
	internal static clojure.lang.Var ReduceFn;
	internal static clojure.lang.Var GreaterThanFn;
	internal static clojure.lang.Var AppendTractorVar;
	internal static clojure.lang.Var ConcatFn;
	internal static clojure.lang.Var RemoveFn;
	internal static clojure.lang.Var SeqFn;
	internal static clojure.lang.Var MapFn;
	internal static clojure.lang.Var FilterFn;
	internal static clojure.lang.Var AppendPairsVar;
	internal static clojure.lang.Var CountFn;
	internal static clojure.lang.Var EqualsFn;
	internal static clojure.lang.Var LessThanFn;
	/// <summary>
	/// Runs once before the class is first used. Keywords are interned and vars are resolved by
	/// namespace and name, so every later getRawRoot sees whatever root is bound at that moment.
	/// </summary>
	static MultiTractorsTree()
	{
		ChildrenKey = clojure.lang.Keyword.intern((string)null, "children");
		StartLineKey = clojure.lang.Keyword.intern((string)null, "start-line");
		SourceSpanKey = clojure.lang.Keyword.intern((string)null, "source-span");
		ElseKey = clojure.lang.Keyword.intern((string)null, "else");
		EndColumnKey = clojure.lang.Keyword.intern((string)null, "end-column");
		ColumnKey = clojure.lang.Keyword.intern((string)null, "column");
		LineKey = clojure.lang.Keyword.intern((string)null, "line");
		CardsKey = clojure.lang.Keyword.intern((string)null, "cards");
		EndLineKey = clojure.lang.Keyword.intern((string)null, "end-line");
		StartColumnKey = clojure.lang.Keyword.intern((string)null, "start-column");
		NthFn = clojure.lang.RT.var("clojure.core", "nth");
		IntoFn = clojure.lang.RT.var("clojure.core", "into");
		SortByFn = clojure.lang.RT.var("clojure.core", "sort-by");
		WideTractorTreeVar = clojure.lang.RT.var("nornerio.eqw.core", "wide-tractor-tree");
		FirstFn = clojure.lang.RT.var("clojure.core", "first");
		MinusFn = clojure.lang.RT.var("clojure.core", "-");
		NextFn = clojure.lang.RT.var("clojure.core", "next");
		TractorLevelFn = clojure.lang.RT.var("nornerio.eqw.core", "tractor-level");
		ReduceFn = clojure.lang.RT.var("clojure.core", "reduce");
		GreaterThanFn = clojure.lang.RT.var("clojure.core", ">");
		AppendTractorVar = clojure.lang.RT.var("nornerio.eqw.core", "append-tractor");
		ConcatFn = clojure.lang.RT.var("clojure.core", "concat");
		RemoveFn = clojure.lang.RT.var("clojure.core", "remove");
		SeqFn = clojure.lang.RT.var("clojure.core", "seq");
		MapFn = clojure.lang.RT.var("clojure.core", "map");
		FilterFn = clojure.lang.RT.var("clojure.core", "filter");
		AppendPairsVar = clojure.lang.RT.var("nornerio.eqw.core", "append-pairs");
		CountFn = clojure.lang.RT.var("clojure.core", "count");
		EqualsFn = clojure.lang.RT.var("clojure.core", "=");
		LessThanFn = clojure.lang.RT.var("clojure.core", "<");
	}

	/// <summary>
	/// Attaches :line, :column and a :source-span map built from the four arguments, then returns
	/// what withMeta gives back. fn must implement IObj or the cast throws.
	/// </summary>
	private static object WithSourceMeta(object fn, int line, int column, int endLine, int endColumn)
	{
		return ((clojure.lang.IObj)fn).withMeta((clojure.lang.IPersistentMap)clojure.lang.RT.mapUniqueKeys(new object[] { LineKey, (object)line, ColumnKey, (object)column, SourceSpanKey, (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[] { StartLineKey, (object)line, StartColumnKey, (object)column, EndLineKey, (object)endLine, EndColumnKey, (object)endColumn }) }));
	}

	/// <summary>
	/// Wraps a sequence of options as {:children children}. The sequence is passed through
	/// unchanged, so a lazy map result stays lazy.
	/// </summary>
	private static clojure.lang.APersistentMap ChildrenOf(object children)
	{
		return (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[] { ChildrenKey, children });
	}

	/// <summary>
	/// tractors is a collection of card collections. p__52170 is the tractor type, and its second
	/// element (nth 1, nil if absent) is the wanted level n. Worked case: with n = 3 and a longest
	/// tractor of level 2, missing is 1 and the one-pair branch below runs.
	/// </summary>
	public override object invoke(object state, object c, object tractors, object p__52170, object pairs)
	{
		object tractor_type = p__52170;
		object n = ((clojure.lang.IFn)NthFn.getRawRoot()).invoke(tractor_type, 1L, null);
		object tractors_sorted = ((clojure.lang.IFn)SortByFn.getRawRoot()).invoke(CountFn.getRawRoot(), GreaterThanFn.getRawRoot(), tractors);
		clojure.lang.ISeq sorted_seq = (clojure.lang.ISeq)((clojure.lang.IFn)SeqFn.getRawRoot()).invoke(tractors_sorted);
		object tractors_first = ((clojure.lang.IFn)FirstFn.getRawRoot()).invoke(sorted_seq);
		clojure.lang.ISeq tractors_rest = (clojure.lang.ISeq)((clojure.lang.IFn)NextFn.getRawRoot()).invoke(sorted_seq);
		object highest_level = ((clojure.lang.IFn)TractorLevelFn.getRawRoot()).invoke(tractors_first);
		// True when the longest tractor has strictly more cards than the next one: counts 6 and 4
		// give true, 4 and 4 give false. With a single tractor, next yields nil, first of nil is
		// nil and RT.count(nil) is 0, so a lone non-empty tractor counts as the single longest.
		bool single_longest = clojure.lang.RT.count(tractors_first) > clojure.lang.RT.count(((clojure.lang.IFn)FirstFn.getRawRoot()).invoke(tractors_rest));
		clojure.lang.IFn map = (clojure.lang.IFn)MapFn.getRawRoot();
		clojure.lang.IFn filter = (clojure.lang.IFn)FilterFn.getRawRoot();

		object same_level = ((clojure.lang.IFn)EqualsFn.getRawRoot()).invoke(highest_level, n);
		// Clojure truthiness: only false and nil are false, so a non-bool result counts as true
		// unless it is null. Every branch test below uses the same form.
		if (same_level is bool ? (bool)same_level : same_level != null)
		{
			// A unique longest tractor at exactly the wanted level is forced, so the result is
			// just its cards.
			if (single_longest)
			{
				return (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[] { CardsKey, tractors_first });
			}
			// Several tractors share the top length. Each tractor kept by the filter built with
			// highest_level becomes one child through CardsWrapFn.
			TractorLevelEqualsFn level_equals = new TractorLevelEqualsFn();
			level_equals.Level = highest_level;
			return ChildrenOf(map.invoke(WithSourceMeta(new CardsWrapFn(), 1168, 35, 1168, 61), filter.invoke(level_equals, tractors_sorted)));
		}

		object shorter = ((clojure.lang.IFn)LessThanFn.getRawRoot()).invoke(highest_level, n);
		// Reached only when highest_level differs from n. The negated less-than means the longest
		// tractor is above the wanted level, so each tractor passing the filter built with n is
		// offered through WideTractorPartialFn, which carries the same state, cards and tractor
		// type.
		if (!(shorter is bool ? (bool)shorter : shorter != null))
		{
			WideTractorPartialFn partial = new WideTractorPartialFn();
			partial.state = state;
			partial.Cards = c;
			partial.Tractor = tractor_type;
			LevelAtLeastFn at_least = new LevelAtLeastFn();
			at_least.level = n;
			return ChildrenOf(map.invoke(partial, filter.invoke(at_least, tractors_sorted)));
		}

		// How many levels the longest tractor falls short. This is positive here because
		// highest_level < n, e.g. n = 4 with highest 2 gives 2.
		object missing = ((clojure.lang.IFn)MinusFn.getRawRoot()).invoke(n, highest_level);
		// Unites the cards of every tractor except the longest into one set. An empty or nil rest
		// gives the empty set.
		object rest_cards = ((clojure.lang.IFn)ReduceFn.getRawRoot()).invoke(IntoFn.getRawRoot(), clojure.lang.PersistentHashSet.EMPTY, tractors_rest);
		object one_missing = ((clojure.lang.IFn)EqualsFn.getRawRoot()).invoke(1L, missing);
		if (one_missing is bool ? (bool)one_missing : one_missing != null)
		{
			if (single_longest)
			{
				// Pair cards are poured into the same set, so the pool holds both rest-tractor
				// cards and pair cards, and append-pairs is asked for 1 pair. deref rather than
				// getRawRoot means a thread binding of that var would be used.
				object pair_pool = ((clojure.lang.IFn)ReduceFn.getRawRoot()).invoke(IntoFn.getRawRoot(), rest_cards, pairs);
				return ((clojure.lang.IFn)AppendPairsVar.deref()).invoke((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[] { CardsKey, tractors_first }), pair_pool, 1L);
			}
			// Tied longest tractors, one level short: each top-level tractor becomes a child via
			// PairsWithTractorsFn, which is given the pairs and the whole sorted list.
			PairsWithTractorsFn with_pairs = new PairsWithTractorsFn();
			with_pairs.pairs = pairs;
			with_pairs.tractors = tractors_sorted;
			LevelEqualsFn level_equals = new LevelEqualsFn();
			level_equals.Level = highest_level;
			return ChildrenOf(map.invoke(WithSourceMeta(with_pairs, 1176, 29, 1178, 88), filter.invoke(level_equals, tractors_sorted)));
		}

		// Two or more levels short with a unique longest tractor: append-tractor receives state,
		// the forced cards, rest_cards and missing.
		if (single_longest)
		{
			return ((clojure.lang.IFn)AppendTractorVar.deref()).invoke(state, (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[] { CardsKey, tractors_first }), rest_cards, missing);
		}
		// Tied longest tractors, two or more levels short: one child per top-level tractor, built
		// by AppendTractorFn carrying state, all sorted tractors and missing in Extra.
		AppendTractorFn append = new AppendTractorFn();
		append.state = state;
		append.tractors = tractors_sorted;
		append.Extra = missing;
		LevelMatchFn level_match = new LevelMatchFn();
		level_match.Level = highest_level;
		return ChildrenOf(map.invoke(WithSourceMeta(append, 1184, 29, 1185, 105), filter.invoke(level_match, tractors_sorted)));
	}

	/// <summary>
	/// Only the five-argument call is supported.
	/// </summary>
	public override bool HasArity(int c)
	{
		return c == 5;
	}
}

#pragma warning restore 109
