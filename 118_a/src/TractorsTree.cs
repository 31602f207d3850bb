/*
 * Decides how several tractors answer a demand of n levels by comparing their total card count
 * with 2n. Above it, the work goes to multi-tractors-tree. Equal means every tractor is played.
 * Below means every tractor is played plus pairs chosen by select-pairs. Both helpers are read
 * through vars on each call, so their roots must be bound first.
 */
#pragma warning disable 109
public class TractorsTree : clojure.lang.AFunction
{
	internal static clojure.lang.Keyword TractorChildrenKey;
	internal static clojure.lang.Keyword TractorCardsKey;
	internal static clojure.lang.Var MultiTractorsTreeVar;
	internal static clojure.lang.Var NthFn;
	internal static clojure.lang.Var SelectPairsVar;
	internal static clojure.lang.Var IntoFn;
	internal static clojure.lang.Var MinusFn;
	internal static clojure.lang.Var ApplyFn;
	internal static clojure.lang.Var ReduceFn;
	internal static clojure.lang.Var GreaterThanFn;
	internal static clojure.lang.Var DivideFn;
	internal static clojure.lang.Var AssocFn;
	internal static clojure.lang.Var MapFn;
	internal static clojure.lang.Var CountFn;
	internal static clojure.lang.Var AddFn;
	internal static clojure.lang.Var MultiplyFn;
	internal static clojure.lang.Var LessThanFn;
	static TractorsTree()
	{
		TractorChildrenKey = clojure.lang.Keyword.intern((string)null, "children");
		TractorCardsKey = clojure.lang.Keyword.intern((string)null, "cards");
		MultiTractorsTreeVar = clojure.lang.RT.var("nornerio.eqw.core", "multi-tractors-tree");
		NthFn = clojure.lang.RT.var("clojure.core", "nth");
		SelectPairsVar = clojure.lang.RT.var("nornerio.eqw.core", "select-pairs");
		IntoFn = clojure.lang.RT.var("clojure.core", "into");
		MinusFn = clojure.lang.RT.var("clojure.core", "-");
		ApplyFn = clojure.lang.RT.var("clojure.core", "apply");
		ReduceFn = clojure.lang.RT.var("clojure.core", "reduce");
		GreaterThanFn = clojure.lang.RT.var("clojure.core", ">");
		DivideFn = clojure.lang.RT.var("clojure.core", "/");
		AssocFn = clojure.lang.RT.var("clojure.core", "assoc");
		MapFn = clojure.lang.RT.var("clojure.core", "map");
		CountFn = clojure.lang.RT.var("clojure.core", "count");
		AddFn = clojure.lang.RT.var("clojure.core", "+");
		MultiplyFn = clojure.lang.RT.var("clojure.core", "*");
		LessThanFn = clojure.lang.RT.var("clojure.core", "<");
	}

	/// <summary>
	/// p__52281 is the tractor type, and its second element is n. Example: n = 3 gives a target of
	/// 6. Tractor counts 4 and 4 total 8 and delegate, 6 alone returns the card set, and 4 alone
	/// gives missing_pairs 1.
	/// </summary>
	public override object invoke(object state, object c, object tractors, object p__52281, object pairs, object singles)
	{
		object tractor_type = p__52281;
		object n = ((clojure.lang.IFn)NthFn.getRawRoot()).invoke(tractor_type, 1L, null);
		// Total cards across all tractors. With no tractors, apply + over an empty seq yields 0.
		object tractors_count = ((clojure.lang.IFn)ApplyFn.getRawRoot()).invoke(AddFn.getRawRoot(), ((clojure.lang.IFn)MapFn.getRawRoot()).invoke(CountFn.getRawRoot(), tractors));
		object target_count = ((clojure.lang.IFn)MultiplyFn.getRawRoot()).invoke(2L, n);
		object more = ((clojure.lang.IFn)GreaterThanFn.getRawRoot()).invoke(tractors_count, target_count);
		if (more is bool ? (bool)more : more != null)
		{
			// singles is not passed on, because multi-tractors-tree takes five arguments.
			return ((clojure.lang.IFn)MultiTractorsTreeVar.getRawRoot()).invoke(state, c, tractors, tractor_type, pairs);
		}
		// Built before the equality test because both remaining branches return these cards.
		// Reducing with into over an empty set merges every tractor's cards.
		clojure.lang.APersistentMap all_cards = (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[] { TractorCardsKey, ((clojure.lang.IFn)ReduceFn.getRawRoot()).invoke(IntoFn.getRawRoot(), clojure.lang.PersistentHashSet.EMPTY, tractors) });
		object fewer = ((clojure.lang.IFn)LessThanFn.getRawRoot()).invoke(tractors_count, target_count);
		if (!(fewer is bool ? (bool)fewer : fewer != null))
		{
			return all_cards;
		}
		// Half the card shortfall, since a pair supplies two cards: (6 - 4) / 2 = 1 in the example
		// above.
		object missing_pairs = ((clojure.lang.IFn)DivideFn.getRawRoot()).invoke(((clojure.lang.IFn)MinusFn.getRawRoot()).invoke(target_count, tractors_count), 2L);
		// The select-pairs result becomes the only child under :children, next to the :cards of
		// all tractors.
		return ((clojure.lang.IFn)AssocFn.getRawRoot()).invoke(all_cards, TractorChildrenKey, (clojure.lang.APersistentVector)clojure.lang.RT.vector(new object[] { ((clojure.lang.IFn)SelectPairsVar.getRawRoot()).invoke(pairs, missing_pairs, singles) }));
	}

	/// <summary>
	/// Only the six-argument call is supported.
	/// </summary>
	public override bool HasArity(int c)
	{
		return c == 6;
	}
}

#pragma warning restore 109
