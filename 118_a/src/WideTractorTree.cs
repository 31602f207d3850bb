/*
 * Answers a tractor-type demand of level n from one holding of cards. It first splits the cards
 * into tractors, pairs and singles with group-cards-type. Level 1 is met from pairs alone.
 * Otherwise, a truthy result of intersection-tree over several candidate groups wins. After that,
 * the number of tractors routes the call to select-pairs, one-tractor-tree or tractors-tree. Each
 * helper is read from its var at call time.
 */
#pragma warning disable 109
public class WideTractorTree : clojure.lang.AFunction
{
	internal static clojure.lang.Keyword TractorsKey;
	internal static clojure.lang.Keyword ElseKey;
	internal static clojure.lang.Keyword SinglesKey;
	internal static clojure.lang.Keyword PairsKey;
	internal static clojure.lang.Var NthFn;
	internal static clojure.lang.Var PairsVar;
	internal static clojure.lang.Var SelectPairsVar;
	internal static clojure.lang.Var SetFn;
	internal static clojure.lang.Var FirstFn;
	internal static clojure.lang.Var GroupCardsTypeVar;
	internal static clojure.lang.Var NextFn;
	internal static clojure.lang.Var RemoveFn;
	internal static clojure.lang.Var OneTractorTreeVar;
	internal static clojure.lang.Var IntersectionTreeVar;
	internal static clojure.lang.Var SeqFn;
	internal static clojure.lang.Var MapFn;
	internal static clojure.lang.Var CountFn;
	internal static clojure.lang.Var FindCardsVar;
	internal static clojure.lang.Var EqualsFn;
	internal static clojure.lang.Var IsSeqFn;
	internal static clojure.lang.Var IsEmptyFn;
	internal static clojure.lang.Var TractorsTreeVar;
	static WideTractorTree()
	{
		TractorsKey = clojure.lang.Keyword.intern((string)null, "tractors");
		ElseKey = clojure.lang.Keyword.intern((string)null, "else");
		SinglesKey = clojure.lang.Keyword.intern((string)null, "singles");
		PairsKey = clojure.lang.Keyword.intern((string)null, "pairs");
		NthFn = clojure.lang.RT.var("clojure.core", "nth");
		PairsVar = clojure.lang.RT.var("nornerio.eqw.core", "pairs");
		SelectPairsVar = clojure.lang.RT.var("nornerio.eqw.core", "select-pairs");
		SetFn = clojure.lang.RT.var("clojure.core", "set");
		FirstFn = clojure.lang.RT.var("clojure.core", "first");
		GroupCardsTypeVar = clojure.lang.RT.var("nornerio.eqw.core", "group-cards-type");
		NextFn = clojure.lang.RT.var("clojure.core", "next");
		RemoveFn = clojure.lang.RT.var("clojure.core", "remove");
		OneTractorTreeVar = clojure.lang.RT.var("nornerio.eqw.core", "one-tractor-tree");
		IntersectionTreeVar = clojure.lang.RT.var("nornerio.eqw.core", "intersection-tree");
		SeqFn = clojure.lang.RT.var("clojure.core", "seq");
		MapFn = clojure.lang.RT.var("clojure.core", "map");
		CountFn = clojure.lang.RT.var("clojure.core", "count");
		FindCardsVar = clojure.lang.RT.var("nornerio.eqw.core", "find-cards");
		EqualsFn = clojure.lang.RT.var("clojure.core", "=");
		IsSeqFn = clojure.lang.RT.var("clojure.core", "seq?");
		IsEmptyFn = clojure.lang.RT.var("clojure.core", "empty?");
		TractorsTreeVar = clojure.lang.RT.var("nornerio.eqw.core", "tractors-tree");
	}

	/// <summary>
	/// p__52311 is the tractor type, and its second element is n. c is passed unchanged to
	/// find-cards and to the tree helpers.
	/// </summary>
	public override object invoke(object state, object c, object p__52311, object cards)
	{
		object tractor_type = p__52311;
		object n = ((clojure.lang.IFn)NthFn.getRawRoot()).invoke(tractor_type, 1L, null);
		object ms = ((clojure.lang.IFn)GroupCardsTypeVar.getRawRoot()).invoke(state, cards);
		object is_seq = ((clojure.lang.IFn)IsSeqFn.getRawRoot()).invoke(ms);
		// group-cards-type may return a seq of alternating keys and values.
		// PersistentHashMap.create turns that into a map so the :tractors, :pairs and :singles
		// lookups work either way; any other result is used as is.
		object ms2 = (is_seq is bool ? (bool)is_seq : is_seq != null)
			? (object)clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqFn.getRawRoot()).invoke((clojure.lang.ISeq)ms))
			: ms;
		object tractors = clojure.lang.RT.get(ms2, TractorsKey);
		object pairs = clojure.lang.RT.get(ms2, PairsKey);
		object singles = clojure.lang.RT.get(ms2, SinglesKey);

		// A level of 1 asks for plain pairs.
		object pairs_only = ((clojure.lang.IFn)EqualsFn.getRawRoot()).invoke(1L, n);
		if (pairs_only is bool ? (bool)pairs_only : pairs_only != null)
		{
			// singles serves as the predicate of remove, so cards for which it returns truthy are
			// dropped before pairs builds pairs from the rest. select-pairs then gets those pairs,
			// n and singles.
			return ((clojure.lang.IFn)SelectPairsVar.getRawRoot()).invoke(((clojure.lang.IFn)PairsVar.getRawRoot()).invoke(((clojure.lang.IFn)RemoveFn.getRawRoot()).invoke(singles, cards)), n, singles);
		}

		// Each card group from find-cards becomes a set. map is lazy, so the sets are built only
		// as next and intersection-tree consume them.
		object candidates = ((clojure.lang.IFn)MapFn.getRawRoot()).invoke(SetFn.getRawRoot(), ((clojure.lang.IFn)FindCardsVar.getRawRoot()).invoke(c, cards, tractor_type));
		// intersection-tree runs only with two or more candidates. With zero or one, next gives
		// nil, shared stays null and control falls through.
		object shared = ((clojure.lang.IFn)NextFn.getRawRoot()).invoke(candidates) == null
			? null
			: ((clojure.lang.IFn)IntersectionTreeVar.getRawRoot()).invoke(candidates);
		if (shared is bool ? (bool)shared : shared != null)
		{
			return shared;
		}

		// No tractors at all: the demand is met from pairs and singles only.
		object no_tractors = ((clojure.lang.IFn)IsEmptyFn.getRawRoot()).invoke(tractors);
		if (no_tractors is bool ? (bool)no_tractors : no_tractors != null)
		{
			return ((clojure.lang.IFn)SelectPairsVar.getRawRoot()).invoke(pairs, n, singles);
		}
		// RT.count returns an int, compared here with a long literal. Exactly one tractor takes
		// the single-tractor path, with that tractor unwrapped by first.
		if (1L == clojure.lang.RT.count(tractors))
		{
			return ((clojure.lang.IFn)OneTractorTreeVar.getRawRoot()).invoke(state, c, ((clojure.lang.IFn)FirstFn.getRawRoot()).invoke(tractors), tractor_type, pairs, singles);
		}
		// Two or more tractors go to tractors-tree with the same state, cards and groups.
		return ((clojure.lang.IFn)TractorsTreeVar.getRawRoot()).invoke(state, c, tractors, tractor_type, pairs, singles);
	}

	public override bool HasArity(int c)
	{
		return c == 4;
	}
}

#pragma warning restore 109
