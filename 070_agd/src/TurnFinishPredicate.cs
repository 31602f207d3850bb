using System;
using clojure.lang;
using Magic;

public partial class TurnFinishPredicate {
	
	/// <summary>
	/// A round is over when the last move on turn was one of the acts before or between the plays
	/// (deal, declare-level, show-hand-cards, refuse-tribute, declare-repay-tribute), or when
	/// play-turn-win? holds and the next act is not a pending hint (hint-cards-count or
	/// hint-finish-order). The state is destructured as a map, or from a seq of keys and values.
	/// </summary>
	public bool invokeTyped(Object state) {
		Object isSeq = ((IFn)(Object)IsSeqVar.getRawRoot()).invoke(state);
		Object stateMap = (isSeq is bool ? (bool) isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)(Object)SeqVar.getRawRoot()).invoke((ISeq) state)) : state;
		Object players = RT.get(stateMap, PlayersKey);
		Object onTurn = RT.get(stateMap, OnTurnKey);
		Object nextActs = RT.get(stateMap, NextActsKey);
		Object lastAct = ActKey.invoke(((IFn)(Object)LastVar.getRawRoot()).invoke(onTurn));
		if (((IFn)(Object)RT.set(DealKey, DeclareLevelKey, ShowHandCardsKey, RefuseTributeKey, DeclareRepayTributeKey)).invoke(lastAct) != null) {
			return true;
		}
		Object nextAct = ((IFn)(Object)FFirstVar.getRawRoot()).invoke(((IFn)(Object)ValsVar.getRawRoot()).invoke(nextActs));
		Object noHint = ((IFn)(Object)NotVar.getRawRoot()).invoke(((IFn)(Object)RT.set(HintCardsCountKey, HintFinishOrderKey)).invoke(nextAct));
		return (noHint is bool ? (bool) noHint : noHint != null) && RT.booleanCast(((IFn)(Object)PlayTurnWinVar.getRawRoot()).invoke(players, onTurn));
	}
}
