/*
 * Decides whether the seat passed as the second argument won, using the dealer seat and dealer-win
 * flag stored under the game's :win-fan. A game without a truthy :win-fan gives nil rather than a
 * boolean.
 */
using RT = global::clojure.lang.RT;


public class GameSelfWinPredicate : global::clojure.lang.AFunction {
	internal static global::clojure.lang.Keyword WinFanKey;
	internal static global::clojure.lang.Keyword DealerSeatIdKey;
	internal static global::clojure.lang.Keyword DealerWinKey;
	internal static global::clojure.lang.Var EqualsVar;
	internal static global::clojure.lang.Var NotVar;
	internal static global::clojure.lang.Var SeqPredicateVar;
	internal static global::clojure.lang.Var SeqVar;
	
	static GameSelfWinPredicate() {
		WinFanKey = global::clojure.lang.Keyword.intern((string)null, "win-fan");
		DealerSeatIdKey = global::clojure.lang.Keyword.intern((string)null, "dealer-seat-id");
		DealerWinKey = global::clojure.lang.Keyword.intern((string)null, "dealer-win?");
		EqualsVar = RT.var("clojure.core", "=");
		NotVar = RT.var("clojure.core", "not");
		SeqPredicateVar = RT.var("clojure.core", "seq?");
		SeqVar = RT.var("clojure.core", "seq");
	}
	
	
	public GameSelfWinPredicate() {
	}

	public override object invoke(object p__24667, object self_seat_id) {
		object game = p__24667;
		object isSeq = ((global::clojure.lang.IFn)SeqPredicateVar.getRawRoot()).invoke(game);
		object gameMap = ((isSeq is bool) ? (bool)isSeq : (isSeq != null)) ? global::clojure.lang.PersistentHashMap.create((global::clojure.lang.ISeq)((global::clojure.lang.IFn)SeqVar.getRawRoot()).invoke(game)) : game;
		object win_fan = RT.get(gameMap, (object)WinFanKey);
		object result;
		if (!((win_fan is bool) ? (bool)win_fan : (win_fan != null))) {
			result = null;
		} else {
			// Both the game and its :win-fan may be seqs of key-value pairs; each is turned into a
			// hash map before its keys are read.
			object winFanIsSeq = ((global::clojure.lang.IFn)SeqPredicateVar.getRawRoot()).invoke(win_fan);
			object winFanMap = ((winFanIsSeq is bool) ? (bool)winFanIsSeq : (winFanIsSeq != null)) ? global::clojure.lang.PersistentHashMap.create((global::clojure.lang.ISeq)((global::clojure.lang.IFn)SeqVar.getRawRoot()).invoke(win_fan)) : win_fan;
			object dealer_seat_id = RT.get(winFanMap, (object)DealerSeatIdKey);
			object dealer_win = RT.get(winFanMap, (object)DealerWinKey);
			// Seat ids match by clojure.core/=, so the caller's seat id must equal the stored
			// :dealer-seat-id value.
			object isDealer = ((global::clojure.lang.IFn)EqualsVar.getRawRoot()).invoke(dealer_seat_id, self_seat_id);
			if (!((isDealer is bool) ? (bool)isDealer : (isDealer != null))) {
				// A non-dealer seat wins when the dealer lost: dealer 1, self 2 and dealer-win?
				// false give boxed true. A nil flag is treated as a loss and also gives true.
				result = !((dealer_win is bool) ? (bool)dealer_win : (dealer_win != null)) ? (object)global::Magic.Constants.True : (object)global::Magic.Constants.False;
			} else {
				// The dealer's seat returns the stored flag unchanged, so a missing flag comes
				// back as nil, not false.
				result = dealer_win;
			}
		}
		return result;
	}

	public override bool HasArity(int arity) {
		if (arity != 2) {
			return false;
		} else {
			return true;
		}
	}
}
