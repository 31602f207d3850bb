/*
 * Advance step registered under :declare-take-bottom. It returns the state with :next-act set to
 * :declare-result and :next-pos set to the :admin-pos value. When the move carries truthy :cards,
 * it also sets :dealt-bottom-cards to those cards as a set. Unlike DeclareBottom, it leaves
 * :bottom-cards-revealed? and :bottom-cards alone and never picks :declare-dig.
 */
using clojure.lang;
using Magic;

public class DeclareTakeBottom : AFunction {
	internal static Keyword DeclareResultKey;

	internal static Keyword NextPosKey;

	internal static Keyword AdminPosKey;

	internal static Keyword NextActKey;

	internal static Keyword CardsKey;

	internal static Keyword DealtBottomCardsKey;

	internal static Var SetVar;

	internal static Var AssocVar;

	internal static Var SeqVar;

	internal static Var SeqPredVar;

	static DeclareTakeBottom() {
		DeclareResultKey = Keyword.intern((string)null, (string)"declare-result");
		NextPosKey = Keyword.intern((string)null, (string)"next-pos");
		AdminPosKey = Keyword.intern((string)null, (string)"admin-pos");
		NextActKey = Keyword.intern((string)null, (string)"next-act");
		CardsKey = Keyword.intern((string)null, (string)"cards");
		DealtBottomCardsKey = Keyword.intern((string)null, (string)"dealt-bottom-cards");
		SetVar = RT.var((string)"clojure.core", (string)"set");
		AssocVar = RT.var((string)"clojure.core", (string)"assoc");
		SeqVar = RT.var((string)"clojure.core", (string)"seq");
		SeqPredVar = RT.var((string)"clojure.core", (string)"seq?");
	}

	public override object invoke(object state, object move) {
		object stateIsSeq = ((IFn)SeqPredVar.getRawRoot()).invoke(state);
		object stateMap = ((stateIsSeq is bool) ? ((bool)stateIsSeq) : (stateIsSeq != null)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((object)(ISeq)state)) : state;
		object admin = RT.get(stateMap, AdminPosKey);
		object moveIsSeq = ((IFn)SeqPredVar.getRawRoot()).invoke(move);
		// The move is converted from a seq to a map the same way as the state, so a move of
		// (:cards [2 7]) reads like {:cards [2 7]}.
		object moveMap = ((moveIsSeq is bool) ? ((bool)moveIsSeq) : (moveIsSeq != null)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((object)(ISeq)move)) : move;
		object cards = RT.get(moveMap, CardsKey);
		object value = ((IFn)AssocVar.getRawRoot()).invoke(stateMap, NextActKey, DeclareResultKey, NextPosKey, admin);
		// clojure.core/set drops duplicates and order, so :cards [7 2 7] is stored as #{2 7}.
		// Without :cards the result is just the first assoc.
		return ((cards is bool) ? ((bool)cards) : (cards != null)) ? ((IFn)AssocVar.getRawRoot()).invoke(value, DealtBottomCardsKey, ((IFn)SetVar.getRawRoot()).invoke(cards)) : value;
	}

	public override bool HasArity(int n) {
		if (n != 2) {
			return false;
		}
		return true;
	}

	public DeclareTakeBottom() {
	}
}
