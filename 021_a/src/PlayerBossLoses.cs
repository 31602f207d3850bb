/*
 * Computes the boss-lose? answer from round flags in the first argument and from bid and score in
 * the second; either argument may be a map or a key/value seq. The checks run in order. A truthy
 * :boss-give-up? is returned as the answer, and a falsy :last-round yields true. Otherwise the
 * challengers' total score is compared with the dealer's bid.
 */
using clojure.lang;
using Magic;

public class PlayerBossLoses : AFunction {
	internal static Keyword BossGiveUpKey;

	internal static Keyword DealerBidKey;

	internal static Keyword TotalChallengerScoreKey;

	internal static Keyword LastRoundKey;

	internal static Var NotVar;

	internal static Var GreaterVar;

	internal static Var SeqVar;

	internal static Var NumEqualVar;

	internal static Var SeqPredVar;

	static PlayerBossLoses() {
		BossGiveUpKey = Keyword.intern((string)null, (string)"boss-give-up?");
		DealerBidKey = Keyword.intern((string)null, (string)"dealer-bid");
		TotalChallengerScoreKey = Keyword.intern((string)null, (string)"total-challenger-score");
		LastRoundKey = Keyword.intern((string)null, (string)"last-round");
		NotVar = RT.var((string)"clojure.core", (string)"not");
		GreaterVar = RT.var((string)"clojure.core", (string)">");
		SeqVar = RT.var((string)"clojure.core", (string)"seq");
		NumEqualVar = RT.var((string)"clojure.core", (string)"=");
		SeqPredVar = RT.var((string)"clojure.core", (string)"seq?");
	}

	public override object invoke(object roundInfo, object data) {
		object roundIsSeq = ((IFn)SeqPredVar.getRawRoot()).invoke(roundInfo);
		object roundMap = ((roundIsSeq is bool) ? ((bool)roundIsSeq) : (roundIsSeq != null)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((object)(ISeq)roundInfo)) : roundInfo;
		object bossGiveUp = RT.get(roundMap, BossGiveUpKey);
		object lastRound = RT.get(roundMap, LastRoundKey);
		object dataIsSeq = ((IFn)SeqPredVar.getRawRoot()).invoke(data);
		object dataMap = ((dataIsSeq is bool) ? ((bool)dataIsSeq) : (dataIsSeq != null)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((object)(ISeq)data)) : data;
		object dealerBid = RT.get(dataMap, DealerBidKey);
		object totalScore = RT.get(dataMap, TotalChallengerScoreKey);
		object result;
		// When the boss gave up, the :boss-give-up? value itself is returned rather than a
		// converted boolean, so callers should test it for truthiness.
		if ((bossGiveUp is bool) ? ((bool)bossGiveUp) : (bossGiveUp != null)) {
			result = bossGiveUp;
		} else {
			bool notLastRound = !((lastRound is bool) ? ((bool)lastRound) : (lastRound != null));
			if (notLastRound) {
				result = Magic.Constants.True;
			} else {
				// A bid of zero is a special case: the boss loses only if the score is above zero,
				// so a score of 0 gives false. With a nonzero bid the boss loses once the score
				// reaches it. For example, bid 80 with score 80 or 85 gives true, and 75 gives
				// false.
				object bidIsZero = ((IFn)NumEqualVar.getRawRoot()).invoke((object)0L, dealerBid);
				result = ((bidIsZero is bool) ? ((bool)bidIsZero) : (bidIsZero != null)) ? ((IFn)GreaterVar.getRawRoot()).invoke(totalScore, (object)0L) : (Numbers.gte(totalScore, dealerBid) ? (object)Magic.Constants.True : (object)Magic.Constants.False);
			}
		}
		return result;
	}

	public override bool HasArity(int n) {
		if (n != 2) {
			return false;
		}
		return true;
	}

	public PlayerBossLoses() {
	}
}
