/*
 * Chooses a default play for a position: it takes the first move that possible-moves yields for
 * the state and position, adds the top-ranked cards from that move's pool, and returns an :act
 * :play map. Keywords and vars are resolved once in the static constructor and shared by all
 * instances, and each call reads the vars' root values, so later redefinitions are seen.
 */
using clojure.lang;

public class DefaultRobotMove : AFunction
{
	internal static Keyword PosKey;

	internal static Keyword ActKey;

	internal static Keyword LabelKey;

	internal static Keyword CardsKey;

	internal static Keyword CardsPoolKey;

	internal static Keyword PlayKey;

	internal static Keyword AutoKey;

	internal static Keyword PossibleKey;

	internal static Keyword SelectCountKey;

	internal static Var CardRankVar;

	internal static Var SetVar;

	internal static Var SortByVar;

	internal static Var FirstVar;

	internal static Var PossibleMovesVar;

	internal static Var GreaterVar;

	internal static Var ConcatVar;

	internal static Var AssocVar;

	internal static Var SeqVar;

	internal static Var IsSeqVar;

	internal static Var TakeVar;

	internal static Var IsLastHandVar;

	static DefaultRobotMove()
	{
		PosKey = Keyword.intern(null, "pos");
		ActKey = Keyword.intern(null, "act");
		LabelKey = Keyword.intern(null, "label");
		CardsKey = Keyword.intern(null, "cards");
		CardsPoolKey = Keyword.intern(null, "cards-pool");
		PlayKey = Keyword.intern(null, "play");
		AutoKey = Keyword.intern(null, "auto");
		PossibleKey = Keyword.intern(null, "possible");
		SelectCountKey = Keyword.intern(null, "select-count");
		CardRankVar = RT.var("nornerio.eqw.core", "card-rank");
		SetVar = RT.var("clojure.core", "set");
		SortByVar = RT.var("clojure.core", "sort-by");
		FirstVar = RT.var("clojure.core", "first");
		PossibleMovesVar = RT.var("nornerio.eqw.playing", "possible-moves");
		GreaterVar = RT.var("clojure.core", ">");
		ConcatVar = RT.var("clojure.core", "concat");
		AssocVar = RT.var("clojure.core", "assoc");
		SeqVar = RT.var("clojure.core", "seq");
		IsSeqVar = RT.var("clojure.core", "seq?");
		TakeVar = RT.var("clojure.core", "take");
		IsLastHandVar = RT.var("nornerio.eqw.playing", "last-hand?");
	}

	public DefaultRobotMove()
	{
	}

	public override object invoke(object state, object pos)
	{
		// Computed first but used only at the end to decide whether the result gets :label :auto;
		// Clojure truthiness applies, so only nil and false count as no.
		object isLastHand = ((IFn)IsLastHandVar.getRawRoot()).invoke(state);
		object move = ((IFn)FirstVar.getRawRoot()).invoke(((IFn)PossibleMovesVar.getRawRoot()).invoke(state, pos));
		object moveIsSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(move);
		// A move given as a seq of alternating keys and values becomes a hash map so the lookups
		// below work, while a map passes through unchanged; with no possible moves, move is nil
		// and every lookup yields nil.
		object moveMap = ((moveIsSeq is bool) ? ((bool)moveIsSeq) : (moveIsSeq != null)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)move)) : move;
		object cards = RT.get(moveMap, CardsKey);
		object possible = RT.get(moveMap, PossibleKey);
		object possibleValue = possible;
		object possibleIsSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(possibleValue);
		object possibleMap = ((possibleIsSeq is bool) ? ((bool)possibleIsSeq) : (possibleIsSeq != null)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)possibleValue)) : possibleValue;
		object cardsPool = RT.get(possibleMap, CardsPoolKey);
		// Defaults to 1 when :select-count is absent, so a pool of five cards with no count yields
		// only its top card.
		object selectCount = RT.get(possibleMap, SelectCountKey, 1L);
		IFn sortBy = (IFn)SortByVar.getRawRoot();
		CardRankFunction rankFunction = new CardRankFunction();
		rankFunction.state = state;
		// Sorts the pool by the key rankFunction computes from the state, in descending order, so
		// take picks the highest-ranked cards.
		object sortedPool = sortBy.invoke(rankFunction, GreaterVar.getRawRoot(), cardsPool);
		object selected = ((IFn)TakeVar.getRawRoot()).invoke(selectCount, sortedPool);
		// The move's own cards and the selected ones are merged into a set, so a card in both
		// appears once.
		APersistentMap result = (APersistentMap)RT.mapUniqueKeys(ActKey, PlayKey, PosKey, pos, CardsKey, ((IFn)SetVar.getRawRoot()).invoke(((IFn)ConcatVar.getRawRoot()).invoke(cards, selected)));
		return ((isLastHand is bool) ? ((bool)isLastHand) : (isLastHand != null)) ? ((IFn)AssocVar.getRawRoot()).invoke((object)result, (object)LabelKey, (object)AutoKey) : result;
	}

	/// <summary>
	/// Only arity two is reported, matching the single invoke overload.
	/// </summary>
	public override bool HasArity(int i)
	{
		if (i != 2)
		{
			return false;
		}
		return true;
	}
}
