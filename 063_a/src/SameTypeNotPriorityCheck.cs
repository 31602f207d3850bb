/*
 * Rule check over a game state and a move that enforces matching the leader's card type.
 * first-data supplies the leading suit and type. A player who is not first in round, has no
 * unknown cards and faces a lead type other than :throw must play cards whose cards-type equals
 * that type. On failure, :same-type-not-priority is returned when find-cards can still form the
 * lead type from the player's lead-suit cards; otherwise a vector lead type may yield
 * :no-pair-priority-without-tractor. A passing move, and every other failure, yields nil.
 */
using Magic;
using clojure.lang;
public class SameTypeNotPriorityCheck : AFunction {
	internal static Keyword ElseKey;
	internal static Keyword SameTypeNotPriorityKey;
	internal static Keyword PosKey;
	internal static Keyword CurrentRoundKey;
	internal static Keyword PlayerCardsKey;
	internal static Keyword CardsKey;
	internal static Keyword ThrowKey;
	internal static Keyword TractorKey;
	internal static Keyword NoPairPriorityWithoutTractorKey;
	internal static Keyword PlayersNumKey;
	internal static Var CardRankFunc;
	internal static Var NthFunc;
	internal static Var SuitCardsFunc;
	internal static Var FirstDataFunc;
	internal static Var SecondFunc;
	internal static Var HasUnknownCardsFunc;
	internal static Var CardsTypeFunc;
	internal static Var GreaterFunc;
	internal static Var VectorPredicateFunc;
	internal static Var PartialFunc;
	internal static Var SeqFunc;
	internal static Var FirstInRoundFunc;
	internal static Var CountFunc;
	internal static Var FindCardsFunc;
	internal static Var EqualsFunc;
	internal static Var GetInFunc;
	internal static Var SeqPredicateFunc;
	internal static Var NotEqualsFunc;
	static SameTypeNotPriorityCheck()
	{
		ElseKey = Keyword.intern(null, "else");
		SameTypeNotPriorityKey = Keyword.intern(null, "same-type-not-priority");
		PosKey = Keyword.intern(null, "pos");
		CurrentRoundKey = Keyword.intern(null, "current-round");
		PlayerCardsKey = Keyword.intern(null, "player-cards");
		CardsKey = Keyword.intern(null, "cards");
		ThrowKey = Keyword.intern(null, "throw");
		TractorKey = Keyword.intern(null, "tractor");
		NoPairPriorityWithoutTractorKey = Keyword.intern(null, "no-pair-priority-without-tractor");
		PlayersNumKey = Keyword.intern(null, "players-num");
		CardRankFunc = RT.var("nornerio.eqw.core", "card-rank");
		NthFunc = RT.var("clojure.core", "nth");
		SuitCardsFunc = RT.var("nornerio.eqw.core", "suit-cards");
		FirstDataFunc = RT.var("nornerio.eqw.playing", "first-data");
		SecondFunc = RT.var("clojure.core", "second");
		HasUnknownCardsFunc = RT.var("nornerio.eqw.core", "has-unknown-cards?");
		CardsTypeFunc = RT.var("nornerio.eqw.core", "cards-type");
		GreaterFunc = RT.var("clojure.core", ">");
		VectorPredicateFunc = RT.var("clojure.core", "vector?");
		PartialFunc = RT.var("clojure.core", "partial");
		SeqFunc = RT.var("clojure.core", "seq");
		FirstInRoundFunc = RT.var("nornerio.eqw.playing", "first-in-round?");
		CountFunc = RT.var("clojure.core", "count");
		FindCardsFunc = RT.var("nornerio.eqw.core", "find-cards");
		EqualsFunc = RT.var("clojure.core", "=");
		GetInFunc = RT.var("clojure.core", "get-in");
		SeqPredicateFunc = RT.var("clojure.core", "seq?");
		NotEqualsFunc = RT.var("clojure.core", "not=");
	}
	public SameTypeNotPriorityCheck() : base()
	{
	}
	public override object invoke(object p__9399, object p__9400)
	{
		object state = RT.booleanCast(((IFn)SeqPredicateFunc.getRawRoot()).invoke(p__9399))
			? PersistentHashMap.create((ISeq)((IFn)SeqFunc.getRawRoot()).invoke(p__9399))
			: p__9399;
		object currentRound = RT.get(state, CurrentRoundKey);
		object playersNum = RT.get(state, PlayersNumKey);
		object move = RT.booleanCast(((IFn)SeqPredicateFunc.getRawRoot()).invoke(p__9400))
			? PersistentHashMap.create((ISeq)((IFn)SeqFunc.getRawRoot()).invoke(p__9400))
			: p__9400;
		object pos = RT.get(move, PosKey);
		object cards = RT.get(move, CardsKey);
		object firstData = ((IFn)FirstDataFunc.getRawRoot()).invoke(state);
		// nth with a nil default gives a nil suit and type when first-data is nil or too short,
		// instead of throwing.
		object firstSuit = ((IFn)NthFunc.getRawRoot()).invoke(firstData, 0L, null);
		object firstType = ((IFn)NthFunc.getRawRoot()).invoke(firstData, 1L, null);
		object rankOf = ((IFn)PartialFunc.getRawRoot()).invoke(CardRankFunc.getRawRoot(), state);
		object playerCards = ((IFn)GetInFunc.getRawRoot()).invoke(state, RT.vector(PlayerCardsKey, pos));
		// Only the hand's cards of the lead suit are searched for the required type and for
		// tractors below.
		object suitCards = ((IFn)SuitCardsFunc.getRawRoot()).invoke(state, playerCards, firstSuit);
		// TractorFinder counts tractors using card-rank bound to this state.
		TractorFinder findTractors = new TractorFinder();
		findTractors.RankFunction = rankOf;
		object passed = ((IFn)FirstInRoundFunc.getRawRoot()).invoke(currentRound, playersNum);
		if (!RT.booleanCast(passed))
		{
			object unknown = ((IFn)HasUnknownCardsFunc.getRawRoot()).invoke(playerCards);
			if (!RT.booleanCast(unknown))
			{
				object isThrow = ((IFn)EqualsFunc.getRawRoot()).invoke(ThrowKey, firstType);
				// A :throw lead accepts any type; otherwise the played cards' type must equal the
				// lead type exactly.
				passed = RT.booleanCast(isThrow)
					? isThrow
					: ((IFn)EqualsFunc.getRawRoot()).invoke(((IFn)CardsTypeFunc.getRawRoot()).invoke(state, cards), firstType);
			}
			else
			{
				passed = unknown;
			}
		}
		Keyword result;
		if (!RT.booleanCast(passed))
		{
			// seq turns an empty find-cards result into nil, so this branch means the lead-suit
			// cards cannot form the lead type and the player is not faulted for the type itself.
			if (((IFn)SeqFunc.getRawRoot()).invoke(((IFn)FindCardsFunc.getRawRoot()).invoke(rankOf, suitCards, firstType)) == null)
			{
				object noPairPriority;
				// A non-vector lead type has nothing more to check, so the result is nil.
				if (!RT.booleanCast(((IFn)VectorPredicateFunc.getRawRoot()).invoke(firstType)))
				{
					noPairPriority = null;
				}
				else
				{
					int playedTractors = RT.count(findTractors.invoke(cards));
					bool tractorsDiffer = RT.booleanCast(((IFn)NotEqualsFunc.getRawRoot()).invoke(playedTractors, ((IFn)SecondFunc.getRawRoot()).invoke(firstType)));
					// Example: the lead type's second element is 2, the played cards hold 1
					// tractor and the lead-suit cards hold 2. Because 1 differs from 2 and 2
					// exceeds 1, the tractor keyword is returned.
					noPairPriority = (tractorsDiffer && RT.count(findTractors.invoke(suitCards)) > playedTractors)
						? (object)Constants.True
						: (object)Constants.False;
				}
				result = RT.booleanCast(noPairPriority) ? NoPairPriorityWithoutTractorKey : null;
			}
			else
			{
				// Cards of the lead type exist among the player's lead-suit cards, yet a different
				// type was played.
				result = SameTypeNotPriorityKey;
			}
		}
		else
		{
			result = null;
		}
		return result;
	}
	public override bool HasArity(int i)
	{
		if (i != 2)
			return false;
		return true;
	}
}
