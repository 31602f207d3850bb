/*
 * Tests whether a game's asked score is zero, preferring the score under :win-fan and falling back
 * to the one under :jiao-fen-result.
 */
using RT = global::clojure.lang.RT;


public class GameGiveUpPredicate : global::clojure.lang.AFunction {
	internal static global::clojure.lang.Keyword WinFanKey;
	internal static global::clojure.lang.Keyword AskedScoreKey;
	internal static global::clojure.lang.Keyword JiaoFenResultKey;
	internal static global::clojure.lang.Var EqualsVar;
	internal static global::clojure.lang.Var SeqPredicateVar;
	internal static global::clojure.lang.Var SeqVar;
	
	static GameGiveUpPredicate() {
		WinFanKey = global::clojure.lang.Keyword.intern((string)null, "win-fan");
		AskedScoreKey = global::clojure.lang.Keyword.intern((string)null, "asked-score");
		JiaoFenResultKey = global::clojure.lang.Keyword.intern((string)null, "jiao-fen-result");
		EqualsVar = RT.var("clojure.core", "=");
		SeqPredicateVar = RT.var("clojure.core", "seq?");
		SeqVar = RT.var("clojure.core", "seq");
	}
	
	
	public GameGiveUpPredicate() {
	}

	public override object invoke(object p__24646) {
		object game = p__24646;
		object isSeq = ((global::clojure.lang.IFn)SeqPredicateVar.getRawRoot()).invoke(game);
		object gameMap = ((isSeq is bool) ? (bool)isSeq : (isSeq != null)) ? global::clojure.lang.PersistentHashMap.create((global::clojure.lang.ISeq)((global::clojure.lang.IFn)SeqVar.getRawRoot()).invoke(game)) : game;
		object win_fan = RT.get(gameMap, (object)WinFanKey);
		object jiao_fen_result = RT.get(gameMap, (object)JiaoFenResultKey);
		object win_fan_score = ((global::clojure.lang.IFn)AskedScoreKey).invoke(win_fan);
		// The fallback is taken only when the :win-fan score is nil or false; 0 counts as true in
		// Clojure, so a :win-fan score of 0 is kept. Example: win-fan {:asked-score nil} and
		// jiao-fen-result {:asked-score 0} give 0, and the result is true.
		object asked_score = ((win_fan_score is bool) ? (bool)win_fan_score : (win_fan_score != null)) ? win_fan_score : ((global::clojure.lang.IFn)AskedScoreKey).invoke(jiao_fen_result);
		// With no score in either map, asked_score is nil and (= 0 nil) returns false.
		return ((global::clojure.lang.IFn)EqualsVar.getRawRoot()).invoke((object)0L, asked_score);
	}

	public override bool HasArity(int arity) {
		if (arity != 1) {
			return false;
		} else {
			return true;
		}
	}
}
