/*
 * Sets up a Clojure namespace of card-area helpers and supplies the functions that decide each
 * card's :invalid-for-out entry. CardAreaLoader.Initialize first switches into the namespace,
 * loads its required namespaces and records it in *loaded-libs*, then runs the numbered
 * card_helper_expr steps in order. UpdateAreaInvalidCards picks one card updater per area from the
 * design functions, the game state and the area id, and passes it to update-area-cards.
 * PossibleMovesCalculator returns a MarkImpossibleOut holding the set of card ids that no possible
 * move can take. The other functions test move combinations, compute suit ordering values and add
 * straight-flush outline data to cards. Vars are read through getRawRoot at each call, so they
 * must be bound before any function is invoked.
 */
using clojure.lang;

namespace nornerio.integrated_client.design.game.card
{
	/// <summary>
	/// Runs the namespace setup: it makes the card-helper namespace current, loads that namespace's
	/// requires, then records the namespace as loaded.
	/// </summary>
	public static class card_area_expr_2
	{
		/// <summary>
		/// The order matters: in-ns must run first so that the refer and require calls act on the
		/// new namespace and not on the caller's.
		/// </summary>
		public static void eval()
		{
			object inNs = RT.var("clojure.core", "in-ns").getRawRoot();
			object nsName = Symbol.intern(null, "nornerio.integrated-client.design.game.card.card-area.card-helper");
			((IFn)inNs).invoke(nsName);
			// Calls refer on clojure.core and requires the utils namespace as u and card-logic as
			// move-logic, so that later definitions can use those aliases.
			object requireNamespaces = new RequireCoreNamespaces();
			((IFn)requireNamespaces).invoke();
			Symbol symbol1 = Symbol.intern(null, "nornerio.integrated-client.design.game.card.card-area.card-helper");
			Symbol symbol2 = Symbol.intern(null, "clojure.core");
			// Compares two constant symbols that differ, so the loaded-libs update always runs.
			if (!symbol1.Equals((object)symbol2))
				LockingTransaction.runInTransaction(new MarkLoadedLibs());
		}
	}
}

/// <summary>
/// Entry point that evaluates the namespace's setup and definition steps in a fixed order.
/// </summary>
public static class CardAreaLoader
{
	public static void Initialize()
	{
		// The namespace step runs before expressions 0 through 12, so the namespace exists and its
		// requires are loaded when they run.
		nornerio.integrated_client.design.game.card.card_area_expr_2.eval();
		nornerio.integrated_client.design.game.card.card_area.card_helper_expr_0.eval();
		nornerio.integrated_client.design.game.card.card_area.card_helper_expr_1.eval();
		nornerio.integrated_client.design.game.card.card_area.card_helper_expr_2.eval();
		nornerio.integrated_client.design.game.card.card_area.card_helper_expr_3.eval();
		nornerio.integrated_client.design.game.card.card_area.card_helper_expr_4.eval();
		nornerio.integrated_client.design.game.card.card_area.card_helper_expr_5.eval();
		nornerio.integrated_client.design.game.card.card_area.card_helper_expr_6.eval();
		nornerio.integrated_client.design.game.card.card_area.card_helper_expr_7.eval();
		nornerio.integrated_client.design.game.card.card_area.card_helper_expr_8.eval();
		nornerio.integrated_client.design.game.card.card_area.card_helper_expr_9.eval();
		nornerio.integrated_client.design.game.card.card_area.card_helper_expr_10.eval();
		nornerio.integrated_client.design.game.card.card_area.card_helper_expr_11.eval();
		nornerio.integrated_client.design.game.card.card_area.card_helper_expr_12.eval();
	}
}

/// <summary>
/// Zero-argument function that refers clojure.core into the current namespace and requires the
/// namespace's two dependencies with aliases.
/// </summary>
public class RequireCoreNamespaces : AFunction
{
	internal static Var ReferVar;

	internal static Var RequireVar;

	/// <summary>
	/// Resolves the refer and require vars once per type; their roots are read again on each
	/// invoke.
	/// </summary>
	static RequireCoreNamespaces()
	{
		RequireCoreNamespaces.ReferVar = RT.var("clojure.core", "refer");
		RequireCoreNamespaces.RequireVar = RT.var("clojure.core", "require");
	}

	public override object invoke()
	{
		// An empty binding frame is pushed and popped in finally, so the thread binding stack
		// stays balanced even when require throws.
		Var.pushThreadBindings(PersistentArrayMap.EMPTY);
		try
		{
			((IFn) RequireCoreNamespaces.ReferVar.getRawRoot()).invoke(Symbol.intern(null, "clojure.core"));
			// Each spec is a vector like [ns-symbol :as alias]. require receives both specs in a
			// single call and returns its own result.
			object utilsSpec = RT.vector(Symbol.intern(null, "nornerio.integrated-client.design.game.card.card-area.utils"), Keyword.intern(null, "as"), Symbol.intern(null, "u"));
			object logicSpec = RT.vector(Symbol.intern(null, "nornerio.integrated-client.design.game.card.card-logic"), Keyword.intern(null, "as"), Symbol.intern(null, "move-logic"));
			return ((IFn) RequireCoreNamespaces.RequireVar.getRawRoot()).invoke(utilsSpec, logicSpec);
		}
		finally
		{
			Var.popThreadBindings();
		}
	}

	/// <summary>
	/// Accepts only zero arguments, matching the single invoke overload. Every function below
	/// applies the same rule for its own argument count.
	/// </summary>
	public override bool HasArity(int arity)
	{
		if (arity != 0)
			return false;
		return true;
	}
}

public class MarkLoadedLibs : AFunction
{
	internal static Var CommuteVar;

	internal static Var ConjVar;

	internal static Var DerefVar;

	static MarkLoadedLibs()
	{
		MarkLoadedLibs.CommuteVar = RT.var("clojure.core", "commute");
		MarkLoadedLibs.ConjVar = RT.var("clojure.core", "conj");
		MarkLoadedLibs.DerefVar = RT.var("clojure.core", "deref");
	}

	/// <summary>
	/// deref of the var yields the ref that the var holds. commute changes that ref, so this
	/// function must run inside a transaction, which is why card_area_expr_2 calls it through
	/// LockingTransaction.runInTransaction. conj on the set means a second run adds no duplicate.
	/// </summary>
	public override object invoke()
	{
		object loadedLibs = ((IFn) MarkLoadedLibs.DerefVar.getRawRoot()).invoke(RT.var("clojure.core", "*loaded-libs*"));
		return ((IFn) MarkLoadedLibs.CommuteVar.getRawRoot()).invoke(loadedLibs, MarkLoadedLibs.ConjVar.getRawRoot(), Symbol.intern(null, "nornerio.integrated-client.design.game.card.card-area.card-helper"));
	}

	public override bool HasArity(int arity)
	{
		if (arity != 0)
			return false;
		return true;
	}
}

/// <summary>
/// Card updater that removes the :invalid-for-out key from a card map. A card without the key comes
/// back equal to its input.
/// </summary>
public class ClearInvalidFlag : AFunction
{
	internal static Keyword InvalidForOutKey;

	internal static Var DissocVar;

	static ClearInvalidFlag()
	{
		ClearInvalidFlag.InvalidForOutKey = Keyword.intern((string) null, "invalid-for-out");
		ClearInvalidFlag.DissocVar = RT.var("clojure.core", "dissoc");
	}

	public override object invoke(object card)
	{
		object dissocFn = ClearInvalidFlag.DissocVar.getRawRoot();
		object obj2 = card;
		Keyword keyword = ClearInvalidFlag.InvalidForOutKey;
		return ((IFn) dissocFn).invoke(obj2, (object) keyword);
	}

	public override bool HasArity(int arity)
	{
		if (arity != 1)
			return false;
		return true;
	}
}

/// <summary>
/// Card updater that sets :invalid-for-out to :from-other, replacing any previous value.
/// </summary>
public class MarkInvalidFromOther : AFunction
{
	internal static Keyword FromOtherKey;

	internal static Keyword InvalidForOutKey;

	internal static Var AssocVar;

	static MarkInvalidFromOther()
	{
		MarkInvalidFromOther.FromOtherKey = Keyword.intern((string) null, "from-other");
		MarkInvalidFromOther.InvalidForOutKey = Keyword.intern((string) null, "invalid-for-out");
		MarkInvalidFromOther.AssocVar = RT.var("clojure.core", "assoc");
	}

	public override object invoke(object card)
	{
		object assocFn = MarkInvalidFromOther.AssocVar.getRawRoot();
		object obj2 = card;
		Keyword keyword1 = MarkInvalidFromOther.InvalidForOutKey;
		Keyword keyword2 = MarkInvalidFromOther.FromOtherKey;
		return ((IFn) assocFn).invoke(obj2, (object) keyword1, (object) keyword2);
	}

	public override bool HasArity(int arity)
	{
		if (arity != 1)
			return false;
		return true;
	}
}

/// <summary>
/// Card updater that marks a card :impossible-out when its id is in the invalid set.
/// </summary>
public class MarkImpossibleOut : AFunction
{
	internal static Keyword ImpossibleOutKey;

	internal static Keyword CardKey;

	internal static Keyword InvalidForOutKey;

	internal static Keyword IdKey;

	internal static Var ContainsVar;

	internal static Var AssocVar;

	/// <summary>
	/// Set of card ids to flag. It must be assigned before invoke, as PossibleMovesCalculator does.
	/// If it is left null, contains? on nil is false and no card is flagged.
	/// </summary>
	internal object invalid;

	static MarkImpossibleOut()
	{
		MarkImpossibleOut.ImpossibleOutKey = Keyword.intern((string) null, "impossible-out");
		MarkImpossibleOut.CardKey = Keyword.intern((string) null, "card");
		MarkImpossibleOut.InvalidForOutKey = Keyword.intern((string) null, "invalid-for-out");
		MarkImpossibleOut.IdKey = Keyword.intern((string) null, "id");
		MarkImpossibleOut.ContainsVar = RT.var("clojure.core", "contains?");
		MarkImpossibleOut.AssocVar = RT.var("clojure.core", "assoc");
	}

	/// <summary>
	/// Unlike ClearInvalidFlag, a card whose id is not in the set keeps the key with a nil value
	/// rather than losing it. Example: with invalid #{7}, a card whose :card has :id 7 gets
	/// :impossible-out, and a card with :id 8 gets nil.
	/// </summary>
	public override object invoke(object card)
	{
		object assocFn = MarkImpossibleOut.AssocVar.getRawRoot();
		object obj2 = card;
		Keyword keyword1 = MarkImpossibleOut.InvalidForOutKey;
		// The id is read from the nested :card map, not from the outer card entry.
		object cardId = MarkImpossibleOut.IdKey.invoke(MarkImpossibleOut.CardKey.invoke(card));
		object contained = ((IFn) MarkImpossibleOut.ContainsVar.getRawRoot()).invoke(this.invalid, cardId);
		object flagValue = RT.booleanCast(contained) ? MarkImpossibleOut.ImpossibleOutKey : null;
		return ((IFn) assocFn).invoke(obj2, (object) keyword1, flagValue);
	}

	public override bool HasArity(int arity)
	{
		if (arity != 1)
			return false;
		return true;
	}
}

public partial class PossibleMovesCalculator : AFunction, Magic.Function<IObj, object, object, object>
{
	internal static Keyword StartLineKey;

	internal static Keyword SourceSpanKey;

	internal static Keyword ImpossibleOutKey;

	internal static Keyword EndColumnKey;

	internal static Keyword PosKey;

	internal static Keyword FCntPossiMovesKey;

	internal static Keyword StateKey;

	internal static Keyword ColumnKey;

	internal static Keyword CardKey;

	internal static Keyword InvalidForOutKey;

	internal static Keyword LineKey;

	internal static Keyword IdKey;

	internal static Keyword EndLineKey;

	internal static Keyword StartColumnKey;

	internal static Keyword CardsEntityKey;

	internal static Var ContainsVar;

	internal static Var MapcatVar;

	internal static Var SortByVar;

	internal static Var ValVar;

	internal static Var KeyVar;

	internal static Var FilterVar;

	internal static Var HashSetVar;

	internal static Var IsSeqVar;

	internal static Var MapVar;

	internal static Var CompVar;

	internal static Var ApplyVar;

	internal static Var InvalidCardsForMovesVar;

	internal static Var AssocVar;

	internal static Var IsPosVar;

	internal static Var SeqVar;

	/// <summary>
	/// The untyped three-argument entry forwards to invokeTyped, which returns the typed IObj.
	/// </summary>
	public override object invoke(object design, object context, object area)
	{
		return this.invokeTyped(design, context, area);
	}

	static PossibleMovesCalculator()
	{
		PossibleMovesCalculator.StartLineKey = Keyword.intern((string) null, "start-line");
		PossibleMovesCalculator.SourceSpanKey = Keyword.intern((string) null, "source-span");
		PossibleMovesCalculator.ImpossibleOutKey = Keyword.intern((string) null, "impossible-out");
		PossibleMovesCalculator.EndColumnKey = Keyword.intern((string) null, "end-column");
		PossibleMovesCalculator.PosKey = Keyword.intern((string) null, "pos");
		PossibleMovesCalculator.FCntPossiMovesKey = Keyword.intern("design", "f-cnt->possi-moves");
		PossibleMovesCalculator.StateKey = Keyword.intern((string) null, "state");
		PossibleMovesCalculator.ColumnKey = Keyword.intern((string) null, "column");
		PossibleMovesCalculator.CardKey = Keyword.intern((string) null, "card");
		PossibleMovesCalculator.InvalidForOutKey = Keyword.intern((string) null, "invalid-for-out");
		PossibleMovesCalculator.LineKey = Keyword.intern((string) null, "line");
		PossibleMovesCalculator.IdKey = Keyword.intern((string) null, "id");
		PossibleMovesCalculator.EndLineKey = Keyword.intern((string) null, "end-line");
		PossibleMovesCalculator.StartColumnKey = Keyword.intern((string) null, "start-column");
		PossibleMovesCalculator.CardsEntityKey = Keyword.intern((string) null, "cards-entity");
		PossibleMovesCalculator.ContainsVar = RT.var("clojure.core", "contains?");
		PossibleMovesCalculator.MapcatVar = RT.var("clojure.core", "mapcat");
		PossibleMovesCalculator.SortByVar = RT.var("clojure.core", "sort-by");
		PossibleMovesCalculator.ValVar = RT.var("clojure.core", "val");
		PossibleMovesCalculator.KeyVar = RT.var("clojure.core", "key");
		PossibleMovesCalculator.FilterVar = RT.var("clojure.core", "filter");
		PossibleMovesCalculator.HashSetVar = RT.var("clojure.core", "hash-set");
		PossibleMovesCalculator.IsSeqVar = RT.var("clojure.core", "seq?");
		PossibleMovesCalculator.MapVar = RT.var("clojure.core", "map");
		PossibleMovesCalculator.CompVar = RT.var("clojure.core", "comp");
		PossibleMovesCalculator.ApplyVar = RT.var("clojure.core", "apply");
		PossibleMovesCalculator.InvalidCardsForMovesVar = RT.var("nornerio.integrated-client.design.game.card.card-logic", "invalid-cards-for-moves");
		PossibleMovesCalculator.AssocVar = RT.var("clojure.core", "assoc");
		PossibleMovesCalculator.IsPosVar = RT.var("clojure.core", "pos?");
		PossibleMovesCalculator.SeqVar = RT.var("clojure.core", "seq");
	}

	/// <summary>
	/// mk-set-invalid-impossible-out: the card updater that marks :invalid-for-out :impossible-out on
	/// the hand cards no possible move of the seat can take.
	/// </summary>
	public IObj invokeTyped(object design, object context, object area)
	{
		// Each argument that is a seq is turned into a hash map from its alternating keys and
		// values; any other argument, including a map, is used as it is.
		object designMap = RT.booleanCast(((IFn) IsSeqVar.getRawRoot()).invoke(design)) ? PersistentHashMap.create((ISeq) ((IFn) SeqVar.getRawRoot()).invoke(design)) : design;
		object contextMap = RT.booleanCast(((IFn) IsSeqVar.getRawRoot()).invoke(context)) ? PersistentHashMap.create((ISeq) ((IFn) SeqVar.getRawRoot()).invoke(context)) : context;
		object areaMap = RT.booleanCast(((IFn) IsSeqVar.getRawRoot()).invoke(area)) ? PersistentHashMap.create((ISeq) ((IFn) SeqVar.getRawRoot()).invoke(area)) : area;
		// The design's :design/f-cnt->possi-moves function is called with the context's :state and
		// the area's :pos. The rest of the pipeline treats the result as map entries keyed by
		// count.
		object cntToMoves = ((IFn) RT.get(designMap, FCntPossiMovesKey)).invoke(RT.get(contextMap, StateKey), RT.get(areaMap, PosKey));
		// Keeps only entries with a positive key, sorts them by key in ascending order and
		// concatenates their values. Example: {0 [a], 2 [b c], 1 [d]} gives the moves (d b c); the
		// entry with key 0 is dropped.
		object moves = ((IFn) MapcatVar.getRawRoot()).invoke(ValVar.getRawRoot(), ((IFn) SortByVar.getRawRoot()).invoke(KeyVar.getRawRoot(), ((IFn) FilterVar.getRawRoot()).invoke(((IFn) CompVar.getRawRoot()).invoke(IsPosVar.getRawRoot(), KeyVar.getRawRoot()), cntToMoves)));
		// The seq is lazy and is only realised when invalid-cards-for-moves walks it.
		object cards = ((IFn) MapVar.getRawRoot()).invoke(CardKey, RT.get(areaMap, CardsEntityKey));
		// apply hash-set turns the ids of the returned cards into a set, which removes duplicate
		// ids. An empty result gives an empty set, so no card will be flagged.
		object invalid = ((IFn) ApplyVar.getRawRoot()).invoke(HashSetVar.getRawRoot(), ((IFn) MapVar.getRawRoot()).invoke(IdKey, ((IFn) InvalidCardsForMovesVar.getRawRoot()).invoke(moves, cards)));
		// A new MarkImpossibleOut is made per call, so each area's updater keeps its own invalid
		// set.
		MarkImpossibleOut marker = new MarkImpossibleOut();
		marker.invalid = invalid;
		return marker;
	}
	public override bool HasArity(int arity)
	{
		if (arity != 3)
			return false;
		return true;
	}
}

/// <summary>
/// Chooses the card updater for one area and applies it with update-area-cards. Each area gets
/// exactly one of three updaters.
/// </summary>
public class UpdateAreaInvalidCards : AFunction
{
	internal static Keyword HandAreaTypeKey;

	internal static Keyword UsernameKey;

	internal static Keyword PosKey;

	internal static Keyword NextActsKey;

	internal static Keyword StateKey;

	internal static Keyword AreaIdKey;

	internal static Keyword UserInvalidGrayKey;

	internal static Keyword HandForShareKey;

	internal static Keyword PlayKey;

	internal static Var EqualsVar;

	internal static Var UpdateAreaCardsVar;

	internal static Var MkSetInvalidImpossibleOutVar;

	internal static Var SetInvalidFromOtherVar;

	internal static Var ResetInvalidVar;

	internal static Var IsSeqVar;

	internal static Var PartialVar;

	internal static Var FirstVar;

	internal static Var SomeVar;

	internal static Var SeqVar;

	static UpdateAreaInvalidCards()
	{
		UpdateAreaInvalidCards.HandAreaTypeKey = Keyword.intern("card-area-type", "hand");
		UpdateAreaInvalidCards.UsernameKey = Keyword.intern((string) null, "username");
		UpdateAreaInvalidCards.PosKey = Keyword.intern((string) null, "pos");
		UpdateAreaInvalidCards.NextActsKey = Keyword.intern("design", "f-next-acts");
		UpdateAreaInvalidCards.StateKey = Keyword.intern((string) null, "state");
		UpdateAreaInvalidCards.AreaIdKey = Keyword.intern((string) null, "area-id");
		UpdateAreaInvalidCards.UserInvalidGrayKey = Keyword.intern("design", "f-user-invalid-card-gray");
		UpdateAreaInvalidCards.HandForShareKey = Keyword.intern("card-area-type", "hand-for-share");
		UpdateAreaInvalidCards.PlayKey = Keyword.intern((string) null, "play");
		UpdateAreaInvalidCards.EqualsVar = RT.var("clojure.core", "=");
		UpdateAreaInvalidCards.UpdateAreaCardsVar = RT.var("nornerio.integrated-client.design.game.card.card-area.utils", "update-area-cards");
		UpdateAreaInvalidCards.MkSetInvalidImpossibleOutVar = RT.var("nornerio.integrated-client.design.game.card.card-area.card-helper", "mk-set-invalid-impossible-out");
		UpdateAreaInvalidCards.SetInvalidFromOtherVar = RT.var("nornerio.integrated-client.design.game.card.card-area.card-helper", "set-invalid-from-other");
		UpdateAreaInvalidCards.ResetInvalidVar = RT.var("nornerio.integrated-client.design.game.card.card-area.card-helper", "reset-invalid");
		UpdateAreaInvalidCards.IsSeqVar = RT.var("clojure.core", "seq?");
		UpdateAreaInvalidCards.PartialVar = RT.var("clojure.core", "partial");
		UpdateAreaInvalidCards.FirstVar = RT.var("clojure.core", "first");
		UpdateAreaInvalidCards.SomeVar = RT.var("clojure.core", "some");
		UpdateAreaInvalidCards.SeqVar = RT.var("clojure.core", "seq");
	}

	public override object invoke(object design, object context, object area)
	{
		object obj1 = design;
		object obj2 = UpdateAreaInvalidCards.IsSeqVar.getRawRoot();
		object obj3 = obj1;
		object obj4;
		// Arguments are normalised the same way as in PossibleMovesCalculator: a seq becomes a
		// hash map, any other value is used unchanged.
		if (RT.booleanCast(((IFn) obj2).invoke(obj3)))
		{
			object obj5 = UpdateAreaInvalidCards.SeqVar.getRawRoot();
			object obj6 = obj1;
			obj4 = PersistentHashMap.create((ISeq) ((IFn) obj5).invoke(obj6));
		}
		else
			obj4 = obj1;
		object designMap = obj4;
		// Both design functions are only looked up here. They are called further down, and only
		// when the earlier checks pass.
		object nextActsFn = RT.get(designMap, UpdateAreaInvalidCards.NextActsKey);
		object userInvalidGrayFn = RT.get(designMap, UpdateAreaInvalidCards.UserInvalidGrayKey);
		object obj14 = context;
		object obj15 = UpdateAreaInvalidCards.IsSeqVar.getRawRoot();
		object obj16 = obj14;
		object obj17;
		if (RT.booleanCast(((IFn) obj15).invoke(obj16)))
		{
			object obj18 = UpdateAreaInvalidCards.SeqVar.getRawRoot();
			object obj19 = obj14;
			obj17 = PersistentHashMap.create((ISeq) ((IFn) obj18).invoke(obj19));
		}
		else
			obj17 = obj14;
		object contextMap = obj17;
		object state = RT.get(contextMap, UpdateAreaInvalidCards.StateKey);
		object obj24 = area;
		object obj25 = UpdateAreaInvalidCards.IsSeqVar.getRawRoot();
		object obj26 = obj24;
		object obj27;
		if (RT.booleanCast(((IFn) obj25).invoke(obj26)))
		{
			object obj28 = UpdateAreaInvalidCards.SeqVar.getRawRoot();
			object obj29 = obj24;
			obj27 = PersistentHashMap.create((ISeq) ((IFn) obj28).invoke(obj29));
		}
		else
			obj27 = obj24;
		object areaMap = obj27;
		object areaId = RT.get(areaMap, UpdateAreaInvalidCards.AreaIdKey);
		object pos = RT.get(areaMap, UpdateAreaInvalidCards.PosKey);
		object username = RT.get(areaMap, UpdateAreaInvalidCards.UsernameKey);
		object updateAreaCards = UpdateAreaInvalidCards.UpdateAreaCardsVar.getRawRoot();
		object equalsFn = UpdateAreaInvalidCards.EqualsVar.getRawRoot();
		// Only an area id equal to the vector [:card-area-type/hand 0] qualifies. Example:
		// [:card-area-type/hand 1] fails this test and goes on to the share check below.
		object isHandArea = ((IFn) equalsFn).invoke(areaId, RT.vector(UpdateAreaInvalidCards.HandAreaTypeKey, 0L));
		object obj49;
		if (!RT.booleanCast(isHandArea))
			obj49 = isHandArea;
		else
		{
			// The predicate tests whether an act equals :play. some stops at the first match and
			// returns nil when the position has no acts.
			object canPlay = ((IFn) UpdateAreaInvalidCards.PartialVar.getRawRoot()).invoke(UpdateAreaInvalidCards.EqualsVar.getRawRoot(), UpdateAreaInvalidCards.PlayKey);
			// The :f-next-acts result is indexed by the area's :pos, so the position key must
			// match what that function returns.
			object obj50 = ((IFn) UpdateAreaInvalidCards.SomeVar.getRawRoot()).invoke(canPlay, RT.get(((IFn) nextActsFn).invoke(state), pos));
			object obj51;
			// The user gray check runs only when a :play act was found, and its truthy result lets
			// the impossible-out updater be built.
			if (RT.booleanCast(obj50))
				obj51 = ((IFn) userInvalidGrayFn).invoke(username);
			else
				obj51 = obj50;
			obj49 = obj51;
		}
		object impossibleOutUpdater;
		// Calls the var mk-set-invalid-impossible-out with the already normalised maps, not the
		// raw arguments.
		if (RT.booleanCast(obj49))
			impossibleOutUpdater = ((IFn) UpdateAreaInvalidCards.MkSetInvalidImpossibleOutVar.getRawRoot()).invoke(designMap, contextMap, areaMap);
		else
			impossibleOutUpdater = null;
		object cardUpdater;
		// If that updater is falsy, either because a check above failed or because the builder
		// returned nil, the choice moves on to the share and reset branches.
		if (RT.booleanCast(impossibleOutUpdater))
			cardUpdater = impossibleOutUpdater;
		else
		{
			// Only the first element of the area id is compared, so any index under
			// :card-area-type/hand-for-share selects set-invalid-from-other.
			object isShareArea = ((IFn) UpdateAreaInvalidCards.EqualsVar.getRawRoot()).invoke(UpdateAreaInvalidCards.HandForShareKey, ((IFn) UpdateAreaInvalidCards.FirstVar.getRawRoot()).invoke(areaId));
			object fromOtherUpdater;
			if (RT.booleanCast(isShareArea))
				fromOtherUpdater = UpdateAreaInvalidCards.SetInvalidFromOtherVar.getRawRoot();
			else
				fromOtherUpdater = null;
			if (RT.booleanCast(fromOtherUpdater))
				cardUpdater = fromOtherUpdater;
			else
				cardUpdater = UpdateAreaInvalidCards.ResetInvalidVar.getRawRoot();
		}
		// Returns whatever update-area-cards produces for the area map and the chosen updater.
		return ((IFn) updateAreaCards).invoke(areaMap, cardUpdater);
	}

	public override bool HasArity(int arity)
	{
		if (arity != 3)
			return false;
		return true;
	}
}

/// <summary>
/// Predicate that tests whether the :combi-type inside a move's :combi equals :straight-flush. A
/// missing :combi yields nil, which is not equal, so the result is false.
/// </summary>
public class IsStraightFlush : AFunction
{
	internal static Keyword CombiKey;

	internal static Keyword StraightFlushKey;

	internal static Keyword CombiTypeKey;

	internal static Var EqualsVar;

	public override object invoke(object move)
	{
		object obj1 = IsStraightFlush.CombiTypeKey;
		object moveCombi = ((IFn) IsStraightFlush.CombiKey).invoke(move);
		object obj4 = moveCombi;
		object combiType = ((IFn) obj1).invoke(obj4);
		object equalsFn = IsStraightFlush.EqualsVar.getRawRoot();
		object obj7 = combiType;
		Keyword keyword = IsStraightFlush.StraightFlushKey;
		object obj8 = keyword;
		return ((IFn) equalsFn).invoke(obj7, obj8);
	}

	static IsStraightFlush()
	{
		IsStraightFlush.CombiKey = Keyword.intern((string) null, "combi");
		IsStraightFlush.StraightFlushKey = Keyword.intern((string) null, "straight-flush");
		IsStraightFlush.CombiTypeKey = Keyword.intern((string) null, "combi-type");
		IsStraightFlush.EqualsVar = RT.var("clojure.core", "=");
	}

	public override bool HasArity(int arity)
	{
		if (arity != 1)
			return false;
		return true;
	}
}

public class IsStraightFlushNested : AFunction
{
	internal static Keyword StraightFlushKey;

	internal static Keyword CombiTypeKey;

	internal static Var EqualsVar;

	/// <summary>
	/// :combi-type is looked up on the argument and then again on that result, and the final value
	/// is compared with :straight-flush.
	/// </summary>
	public override object invoke(object combi)
	{
		object obj1 = IsStraightFlushNested.CombiTypeKey;
		object obj2 = ((IFn) obj1).invoke((object) combi);
		object combiType = ((IFn) obj1).invoke(obj2);
		object equalsFn = IsStraightFlushNested.EqualsVar.getRawRoot();
		object obj5 = combiType;
		Keyword keyword = IsStraightFlushNested.StraightFlushKey;
		object obj6 = keyword;
		return ((IFn) equalsFn).invoke(obj5, obj6);
	}

	static IsStraightFlushNested()
	{
		IsStraightFlushNested.StraightFlushKey = Keyword.intern((string) null, "straight-flush");
		IsStraightFlushNested.CombiTypeKey = Keyword.intern((string) null, "combi-type");
		IsStraightFlushNested.EqualsVar = RT.var("clojure.core", "=");
	}

	public override bool HasArity(int arity)
	{
		if (arity != 1)
			return false;
		return true;
	}
}

/// <summary>
/// Maps a [suit cards] pair to a number computed as 0 minus ten times the card count minus the
/// suit's default rank.
/// </summary>
public class ComputeSuitRankOffset : AFunction
{
	internal static Var MinusVar;

	internal static Var CountVar;

	internal static Var MultiplyVar;

	internal static Var NthVar;

	internal static Var SuitRankDefaultVar;

	static ComputeSuitRankOffset()
	{
		ComputeSuitRankOffset.MinusVar = RT.var("clojure.core", "-");
		ComputeSuitRankOffset.CountVar = RT.var("clojure.core", "count");
		ComputeSuitRankOffset.MultiplyVar = RT.var("clojure.core", "*");
		ComputeSuitRankOffset.NthVar = RT.var("clojure.core", "nth");
		ComputeSuitRankOffset.SuitRankDefaultVar = RT.var("nornerio.integrated-client.design.game.card.card-area.utils", "suit-rank-default");
	}

	public override object invoke(object pair)
	{
		object obj1 = pair;
		object obj2 = ComputeSuitRankOffset.NthVar.getRawRoot();
		object obj3 = obj1;
		object obj4 = (object) 0L;
		object obj5 = (object) null;
		// nth with a nil default makes a missing element nil and avoids an exception. A nil cards
		// value then counts as 0.
		object suit = ((IFn) obj2).invoke(obj3, obj4, obj5);
		object obj7 = ComputeSuitRankOffset.NthVar.getRawRoot();
		object obj8 = obj1;
		object obj9 = (object) 1L;
		object obj10 = (object) null;
		object cards = ((IFn) obj7).invoke(obj8, obj9, obj10);
		object minusFn = ComputeSuitRankOffset.MinusVar.getRawRoot();
		long num1 = 0L;
		checked
		{
			// checked makes a product beyond the long range throw OverflowException instead of
			// wrapping around.
			long countPart = 10L * RT.count(cards);
			object obj13 = (object) ComputeSuitRankOffset.SuitRankDefaultVar.getRawRoot();
			object obj14 = suit;
			object obj15 = (object) 0L;
			// A suit missing from suit-rank-default contributes 0. Example: 3 cards and a default
			// rank of 2 give 0 - 30 - 2 = -32. More cards give a lower value, so an ascending sort
			// by this result puts larger groups first.
			object defaultRank = RT.get(obj13, obj14, obj15);
			return ((IFn) minusFn).invoke((object) num1, (object) countPart, defaultRank);
		}
	}

	public override bool HasArity(int arity)
	{
		if (arity != 1)
			return false;
		return true;
	}
}

/// <summary>
/// One-argument predicate that compares its argument with the stored Target using clojure.core/=.
/// </summary>
public class MatchesTarget : AFunction
{
	internal static Var EqualsVar;

	/// <summary>
	/// Must be set before invoke. If it is left null, the predicate matches only nil.
	/// </summary>
	internal object Target;

	static MatchesTarget()
	{
		MatchesTarget.EqualsVar = RT.var("clojure.core", "=");
	}

	public override object invoke(object value)
	{
		object equalsFn = MatchesTarget.EqualsVar.getRawRoot();
		object obj2 = this.Target;
		object obj3 = value;
		return ((IFn) equalsFn).invoke(obj2, obj3);
	}

	public override bool HasArity(int arity)
	{
		if (arity != 1)
			return false;
		return true;
	}
}

/// <summary>
/// Returns a lazy seq of the :id of each entry's :card in the entity's :cards. A missing :cards
/// gives an empty seq.
/// </summary>
public class CardIdsOf : AFunction
{
	internal static Keyword CardKey;

	internal static Keyword IdKey;

	internal static Keyword CardsKey;

	internal static Var MapVar;

	internal static Var CompVar;

	static CardIdsOf()
	{
		CardIdsOf.CardKey = Keyword.intern((string) null, "card");
		CardIdsOf.IdKey = Keyword.intern((string) null, "id");
		CardIdsOf.CardsKey = Keyword.intern((string) null, "cards");
		CardIdsOf.MapVar = RT.var("clojure.core", "map");
		CardIdsOf.CompVar = RT.var("clojure.core", "comp");
	}

	public override object invoke(object entity)
	{
		return ((IFn) CardIdsOf.MapVar.getRawRoot()).invoke((object) ((IFn) CardIdsOf.CompVar.getRawRoot()).invoke((object) CardIdsOf.IdKey, (object) CardIdsOf.CardKey), (object) ((IFn) CardIdsOf.CardsKey).invoke(entity));
	}

	public override bool HasArity(int arity)
	{
		if (arity != 1)
			return false;
		return true;
	}
}

public class SuitIndexPair : AFunction
{
	internal static Var MinusVar;

	static SuitIndexPair()
	{
		SuitIndexPair.MinusVar = RT.var("clojure.core", "-");
	}

	/// <summary>
	/// Builds [suit (- 4 idx)], taking the index as the first argument. Example: idx 0 gives [suit
	/// 4] and idx 3 gives [suit 1].
	/// </summary>
	public virtual APersistentVector invokeTyped(object idx, object suit)
	{
		object obj1 = (object) PersistentVector.create(new object[2]{
			suit,
			((IFn) SuitIndexPair.MinusVar.getRawRoot()).invoke((object) 4L, idx)
		});
		return (APersistentVector) obj1;
	}

	public override object invoke(object idx, object suit)
	{
		return this.invokeTyped(idx, suit);
	}

	public override bool HasArity(int arity)
	{
		if (arity != 2)
			return false;
		return true;
	}
}

/// <summary>
/// Card updater that sets :card-effect/outline-suit and :possible-straight-flush-rank from which id
/// set the card's id belongs to.
/// </summary>
public class OutlineSuitStyle : AFunction
{
	internal static Keyword SuitKey;

	internal static Keyword ElseKey;

	internal static Keyword CardKey;

	internal static Keyword PossibleStraightFlushRankKey;

	internal static Keyword IdKey;

	internal static Keyword ReplaceableCardKey;

	internal static Keyword OutlineSuitKey;

	internal static Var SfColor0Var;

	internal static Var MultiplyVar;

	internal static Var NthVar;

	internal static Var SfSuitRankMulVar;

	internal static Var IsSeqVar;

	internal static Var FirstVar;

	internal static Var AssocVar;

	internal static Var SeqVar;

	/// <summary>
	/// IsFirstSetMember and IsSecondSetMember are called as functions on the card id, so both must
	/// hold callables before invoke. The other three fields supply the color list and the per-suit
	/// lookups.
	/// </summary>
	internal object IsFirstSetMember;

	internal object IsSecondSetMember;

	internal object colors;

	internal object SuitColors;

	internal object SuitRanks;

	static OutlineSuitStyle()
	{
		OutlineSuitStyle.SuitKey = Keyword.intern((string) null, "suit");
		OutlineSuitStyle.ElseKey = Keyword.intern((string) null, "else");
		OutlineSuitStyle.CardKey = Keyword.intern((string) null, "card");
		OutlineSuitStyle.PossibleStraightFlushRankKey = Keyword.intern((string) null, "possible-straight-flush-rank");
		OutlineSuitStyle.IdKey = Keyword.intern((string) null, "id");
		OutlineSuitStyle.ReplaceableCardKey = Keyword.intern((string) null, "replaceable-card?");
		OutlineSuitStyle.OutlineSuitKey = Keyword.intern("card-effect", "outline-suit");
		OutlineSuitStyle.SfColor0Var = RT.var("nornerio.integrated-client.design.game.card.card-area.card-helper", "sf-color-0");
		OutlineSuitStyle.MultiplyVar = RT.var("clojure.core", "*");
		OutlineSuitStyle.NthVar = RT.var("clojure.core", "nth");
		OutlineSuitStyle.SfSuitRankMulVar = RT.var("nornerio.integrated-client.design.game.card.card-area.card-helper", "sf-suit-rank-mul");
		OutlineSuitStyle.IsSeqVar = RT.var("clojure.core", "seq?");
		OutlineSuitStyle.FirstVar = RT.var("clojure.core", "first");
		OutlineSuitStyle.AssocVar = RT.var("clojure.core", "assoc");
		OutlineSuitStyle.SeqVar = RT.var("clojure.core", "seq");
	}

	public override object invoke(object card)
	{
		object cardInfo = OutlineSuitStyle.CardKey.invoke(card);
		object cardMap;
		// The nested :card value is normalised like the other arguments: a seq becomes a hash map.
		if (RT.booleanCast(((IFn) OutlineSuitStyle.IsSeqVar.getRawRoot()).invoke(cardInfo)))
			cardMap = PersistentHashMap.create((ISeq) ((IFn) OutlineSuitStyle.SeqVar.getRawRoot()).invoke(cardInfo));
		else
			cardMap = cardInfo;
		object id = RT.get(cardMap, OutlineSuitStyle.IdKey);
		object suit = RT.get(cardMap, OutlineSuitStyle.SuitKey);
		APersistentVector colorAndRank;
		// The first membership test wins: an id in both sets gets sf-color-0 with a nil rank.
		if (RT.booleanCast(((IFn) this.IsFirstSetMember).invoke(id)))
		{
			colorAndRank = (APersistentVector) RT.vector(OutlineSuitStyle.SfColor0Var.getRawRoot(), null);
		}
		else if (RT.booleanCast(((IFn) this.IsSecondSetMember).invoke(id)))
		{
			object multiplyFn = OutlineSuitStyle.MultiplyVar.getRawRoot();
			object rankMul = OutlineSuitStyle.SfSuitRankMulVar.getRawRoot();
			// A card marked :replaceable-card? takes the first entry of colors and rank 5 times
			// sf-suit-rank-mul, whatever its suit. Otherwise the rank is the suit's entry in
			// SuitRanks, or 0 if the suit is absent, times the multiplier. Example: suit rank 2
			// and multiplier 10 give 20.
			if (RT.booleanCast(OutlineSuitStyle.ReplaceableCardKey.invoke(card)))
				colorAndRank = (APersistentVector) RT.vector(((IFn) OutlineSuitStyle.FirstVar.getRawRoot()).invoke(this.colors), ((IFn) multiplyFn).invoke(5L, rankMul));
			else
				colorAndRank = (APersistentVector) RT.vector(RT.get(this.SuitColors, suit), ((IFn) multiplyFn).invoke(RT.get(this.SuitRanks, suit, 0L), rankMul));
		}
		else
			colorAndRank = null;
		object color = ((IFn) OutlineSuitStyle.NthVar.getRawRoot()).invoke(colorAndRank, 0L, null);
		object rank = ((IFn) OutlineSuitStyle.NthVar.getRawRoot()).invoke(colorAndRank, 1L, null);
		// Both keys are always written. For a card in neither set they hold nil, which replaces
		// any earlier outline values.
		return ((IFn) OutlineSuitStyle.AssocVar.getRawRoot()).invoke(card, OutlineSuitStyle.OutlineSuitKey, color, OutlineSuitStyle.PossibleStraightFlushRankKey, rank);
	}

	public override bool HasArity(int arity)
	{
		if (arity != 1)
			return false;
		return true;
	}
}
