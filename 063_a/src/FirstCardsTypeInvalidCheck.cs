/*
 * Rule check over a game state and a move. When first-in-round? holds for the state's current
 * round and player count, it returns the :first-cards-type-invalid keyword if cards-type yields
 * nil for the move's cards. In every other case it returns nil.
 */
using Magic;
using clojure.lang;
public class FirstCardsTypeInvalidCheck : AFunction {
	internal static Keyword CurrentRoundKey;
	internal static Keyword InvalidFirstTypeKey;
	internal static Keyword CardsKey;
	internal static Keyword PlayersNumKey;
	internal static Var CardsTypeFunc;
	internal static Var SeqFunc;
	internal static Var FirstInRoundFunc;
	internal static Var SeqPredicateFunc;
	static FirstCardsTypeInvalidCheck()
	{
		CurrentRoundKey = Keyword.intern(null, "current-round");
		InvalidFirstTypeKey = Keyword.intern(null, "first-cards-type-invalid");
		CardsKey = Keyword.intern(null, "cards");
		PlayersNumKey = Keyword.intern(null, "players-num");
		CardsTypeFunc = RT.var("nornerio.eqw.core", "cards-type");
		SeqFunc = RT.var("clojure.core", "seq");
		FirstInRoundFunc = RT.var("nornerio.eqw.playing", "first-in-round?");
		SeqPredicateFunc = RT.var("clojure.core", "seq?");
	}
	public FirstCardsTypeInvalidCheck() : base()
	{
	}
	public override object invoke(object p__9370, object p__9371)
	{
		// A seq argument, as keyword-style arguments arrive, is rebuilt into a hash map so that
		// the keyword lookups below work; a map passes through unchanged.
		object state = RT.booleanCast(((IFn)SeqPredicateFunc.getRawRoot()).invoke(p__9370))
			? PersistentHashMap.create((ISeq)((IFn)SeqFunc.getRawRoot()).invoke(p__9370))
			: p__9370;
		object currentRound = RT.get(state, CurrentRoundKey);
		object playersNum = RT.get(state, PlayersNumKey);
		object move = RT.booleanCast(((IFn)SeqPredicateFunc.getRawRoot()).invoke(p__9371))
			? PersistentHashMap.create((ISeq)((IFn)SeqFunc.getRawRoot()).invoke(p__9371))
			: p__9371;
		object cards = RT.get(move, CardsKey);
		object firstInRound = ((IFn)FirstInRoundFunc.getRawRoot()).invoke(currentRound, playersNum);
		// Example: a leader plays cards for which cards-type returns nil, so invalid is true. A
		// non-leader keeps the falsey first-in-round? value and gets nil.
		object invalid = RT.booleanCast(firstInRound)
			? (((IFn)CardsTypeFunc.getRawRoot()).invoke(state, cards) == null ? (object)Constants.True : (object)Constants.False)
			: firstInRound;
		return RT.booleanCast(invalid) ? InvalidFirstTypeKey : null;
	}
	public override bool HasArity(int i)
	{
		if (i != 2)
			return false;
		return true;
	}
}
