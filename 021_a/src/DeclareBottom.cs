/*
 * Advance step registered under :declare-bottom in ending-advance. It returns the state with
 * :bottom-cards-revealed? set to true, :next-pos set to its :admin-pos value and a new :next-act.
 * The next act is :declare-dig only when :last-round is truthy and :boss-give-up? is not; every
 * other combination gives :declare-result. The move contributes only its :cards.
 */
using clojure.lang;
using Magic;

public class DeclareBottom : AFunction {
	internal static Keyword DeclareDigKey;

	internal static Keyword DeclareResultKey;

	internal static Keyword BossGiveUpKey;

	internal static Keyword BottomCardsKey;

	internal static Keyword NextPosKey;

	internal static Keyword AdminPosKey;

	internal static Keyword BottomCardsRevealedKey;

	internal static Keyword NextActKey;

	internal static Keyword CardsKey;

	internal static Keyword LastRoundKey;

	internal static Var SetVar;

	internal static Var NotVar;

	internal static Var AssocVar;

	internal static Var SeqVar;

	internal static Var SeqPredVar;

	static DeclareBottom() {
		DeclareDigKey = Keyword.intern((string)null, (string)"declare-dig");
		DeclareResultKey = Keyword.intern((string)null, (string)"declare-result");
		BossGiveUpKey = Keyword.intern((string)null, (string)"boss-give-up?");
		BottomCardsKey = Keyword.intern((string)null, (string)"bottom-cards");
		NextPosKey = Keyword.intern((string)null, (string)"next-pos");
		AdminPosKey = Keyword.intern((string)null, (string)"admin-pos");
		BottomCardsRevealedKey = Keyword.intern((string)null, (string)"bottom-cards-revealed?");
		NextActKey = Keyword.intern((string)null, (string)"next-act");
		CardsKey = Keyword.intern((string)null, (string)"cards");
		LastRoundKey = Keyword.intern((string)null, (string)"last-round");
		SetVar = RT.var((string)"clojure.core", (string)"set");
		NotVar = RT.var((string)"clojure.core", (string)"not");
		AssocVar = RT.var((string)"clojure.core", (string)"assoc");
		SeqVar = RT.var((string)"clojure.core", (string)"seq");
		SeqPredVar = RT.var((string)"clojure.core", (string)"seq?");
	}

	public override object invoke(object state, object move) {
		object stateIsSeq = ((IFn)SeqPredVar.getRawRoot()).invoke(state);
		// A state passed as a seq of alternating keys and values, such as (:admin-pos 1
		// :last-round true), is first turned into a hash map; any other state, including a map, is
		// used as it is.
		object stateMap = ((stateIsSeq is bool) ? ((bool)stateIsSeq) : (stateIsSeq != null)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((object)(ISeq)state)) : state;
		object bossGiveUp = RT.get(stateMap, BossGiveUpKey);
		object lastRound = RT.get(stateMap, LastRoundKey);
		object admin = RT.get(stateMap, AdminPosKey);
		object moveIsSeq = ((IFn)SeqPredVar.getRawRoot()).invoke(move);
		object moveMap = ((moveIsSeq is bool) ? ((bool)moveIsSeq) : (moveIsSeq != null)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((object)(ISeq)move)) : move;
		object cards = RT.get(moveMap, CardsKey);
		object result;
		// Truthiness here and below follows Clojure, where only nil and false count as false.
		// Example: last-round true and boss-give-up? nil give result True and :declare-dig;
		// last-round nil gives :declare-result whatever boss-give-up? holds.
		if (!((lastRound is bool) ? ((bool)lastRound) : (lastRound != null))) {
			result = lastRound;
		} else {
			result = (!((bossGiveUp is bool) ? ((bool)bossGiveUp) : (bossGiveUp != null))) ? (object)Magic.Constants.True : (object)Magic.Constants.False;
		}
		Keyword keyword = ((result is bool) ? ((bool)result) : (result != null)) ? DeclareDigKey : DeclareResultKey;
		object value = ((IFn)AssocVar.getRawRoot()).invoke(stateMap, BottomCardsRevealedKey, Magic.Constants.True, NextActKey, keyword, NextPosKey, admin);
		// Bottom cards are stored as a set, so a move with :cards [4 4 9] stores #{4 9}; a nil or
		// false :cards leaves :bottom-cards untouched.
		return ((cards is bool) ? ((bool)cards) : (cards != null)) ? ((IFn)AssocVar.getRawRoot()).invoke(value, BottomCardsKey, ((IFn)SetVar.getRawRoot()).invoke(cards)) : value;
	}

	public override bool HasArity(int n) {
		if (n != 2) {
			return false;
		}
		return true;
	}

	public DeclareBottom() {
	}
}
