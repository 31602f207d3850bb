/*
 * Rule check over a game state and a move that enforces following the lead suit. It takes the suit
 * of the leader's first card. For a player who is not first in round and whose hand has no unknown
 * cards, the move passes when every played card is of that suit, or when the played cards hold as
 * many lead-suit cards as the whole hand does. A failed move yields :same-suit-not-priority and a
 * passing one nil. LeadSuitCardCounter and LeadSuitComparer carry the state and lead suit into the
 * counting and every? steps.
 */
using Magic;
using clojure.lang;
public class SameSuitNotPriorityCheck : AFunction {
	internal static Keyword SameSuitNotPriorityKey;
	internal static Keyword PosKey;
	internal static Keyword CurrentRoundKey;
	internal static Keyword PlayerCardsKey;
	internal static Keyword CardsKey;
	internal static Keyword PlayersNumKey;
	internal static Var SuitCardsFunc;
	internal static Var FirstFunc;
	internal static Var LeaderMoveFunc;
	internal static Var HasUnknownCardsFunc;
	internal static Var PartialFunc;
	internal static Var SeqFunc;
	internal static Var FirstInRoundFunc;
	internal static Var AppearSuitFunc;
	internal static Var CountFunc;
	internal static Var EveryFunc;
	internal static Var EqualsFunc;
	internal static Var GetInFunc;
	internal static Var SeqPredicateFunc;
	static SameSuitNotPriorityCheck()
	{
		SameSuitNotPriorityKey = Keyword.intern(null, "same-suit-not-priority");
		PosKey = Keyword.intern(null, "pos");
		CurrentRoundKey = Keyword.intern(null, "current-round");
		PlayerCardsKey = Keyword.intern(null, "player-cards");
		CardsKey = Keyword.intern(null, "cards");
		PlayersNumKey = Keyword.intern(null, "players-num");
		SuitCardsFunc = RT.var("nornerio.eqw.core", "suit-cards");
		FirstFunc = RT.var("clojure.core", "first");
		LeaderMoveFunc = RT.var("nornerio.eqw.playing", "leader-move");
		HasUnknownCardsFunc = RT.var("nornerio.eqw.core", "has-unknown-cards?");
		PartialFunc = RT.var("clojure.core", "partial");
		SeqFunc = RT.var("clojure.core", "seq");
		FirstInRoundFunc = RT.var("nornerio.eqw.playing", "first-in-round?");
		AppearSuitFunc = RT.var("nornerio.eqw.core", "appear-suit");
		CountFunc = RT.var("clojure.core", "count");
		EveryFunc = RT.var("clojure.core", "every?");
		EqualsFunc = RT.var("clojure.core", "=");
		GetInFunc = RT.var("clojure.core", "get-in");
		SeqPredicateFunc = RT.var("clojure.core", "seq?");
	}
	public SameSuitNotPriorityCheck() : base()
	{
	}
	public override object invoke(object p__9387, object p__9388)
	{
		object state = RT.booleanCast(((IFn)SeqPredicateFunc.getRawRoot()).invoke(p__9387))
			? PersistentHashMap.create((ISeq)((IFn)SeqFunc.getRawRoot()).invoke(p__9387))
			: p__9387;
		object currentRound = RT.get(state, CurrentRoundKey);
		object playersNum = RT.get(state, PlayersNumKey);
		object move = RT.booleanCast(((IFn)SeqPredicateFunc.getRawRoot()).invoke(p__9388))
			? PersistentHashMap.create((ISeq)((IFn)SeqFunc.getRawRoot()).invoke(p__9388))
			: p__9388;
		object pos = RT.get(move, PosKey);
		object cards = RT.get(move, CardsKey);
		// suitOf is appear-suit with the state fixed, so it maps one card to its suit under that
		// state.
		object suitOf = ((IFn)PartialFunc.getRawRoot()).invoke(AppearSuitFunc.getRawRoot(), state);
		// The lead suit comes from the first card of the leader's move in the current round.
		object leaderCards = ((IFn)CardsKey).invoke(((IFn)LeaderMoveFunc.getRawRoot()).invoke(currentRound));
		object leadSuit = ((IFn)suitOf).invoke(((IFn)FirstFunc.getRawRoot()).invoke(leaderCards));
		LeadSuitCardCounter countSuitCards = new LeadSuitCardCounter();
		countSuitCards.state = state;
		countSuitCards.LeadSuit = leadSuit;
		// The mover's full hand, looked up by the move's position under :player-cards.
		object playerCards = ((IFn)GetInFunc.getRawRoot()).invoke(state, RT.vector(PlayerCardsKey, pos));
		object passed = ((IFn)FirstInRoundFunc.getRawRoot()).invoke(currentRound, playersNum);
		if (!RT.booleanCast(passed))
		{
			object unknown = ((IFn)HasUnknownCardsFunc.getRawRoot()).invoke(playerCards);
			// A hand with unknown cards cannot be counted, so the truthy unknown result is kept
			// and the move passes.
			if (!RT.booleanCast(unknown))
			{
				LeadSuitComparer sameSuit = new LeadSuitComparer();
				sameSuit.LeadSuit = leadSuit;
				sameSuit.SuitMapper = suitOf;
				bool allSameSuit = RT.booleanCast(((IFn)EveryFunc.getRawRoot()).invoke(sameSuit, cards));
				// Example: the lead suit is hearts, the hand holds three hearts, and the move
				// plays one heart and one spade; the counts 1 and 3 differ, so the move fails.
				// With only one heart in hand, 1 equals 1 and it passes.
				passed = allSameSuit
					? (object)Constants.True
					: ((IFn)EqualsFunc.getRawRoot()).invoke(countSuitCards.invoke(cards), countSuitCards.invoke(playerCards));
			}
			else
			{
				passed = unknown;
			}
		}
		return RT.booleanCast(passed) ? null : SameSuitNotPriorityKey;
	}
	public override bool HasArity(int i)
	{
		if (i != 2)
			return false;
		return true;
	}
}
