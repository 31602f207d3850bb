/*
 * Applies a normal card play to the game state and settles the round when it finishes. The steps
 * run in a fixed order. The round is advanced with scoring and beating functions built from the
 * pre-play state. The cards leave the player's hand and :next-pos moves on. A raise window is
 * closed if :raise-config is present. A finished round is merged and may be recorded as
 * :last-round. Finally, apply-hint-main-cards runs on the result. Each step receives the previous
 * step's result, so reordering changes which state later helpers see.
 */
using System.Linq;
public class NormalPlayAdvance : clojure.lang.AFunction {
    internal static clojure.lang.Keyword RaiseConfigKey;
    internal static clojure.lang.Keyword NextPosKey;
    internal static clojure.lang.Keyword AdminPosKey;
    internal static clojure.lang.Keyword PosKey;
    internal static clojure.lang.Keyword CurrentRoundKey;
    internal static clojure.lang.Keyword PlayerCardsKey;
    internal static clojure.lang.Keyword CardsKey;
    internal static clojure.lang.Keyword LastRoundKey;
    internal static clojure.lang.Keyword PlayersNumKey;
    internal static clojure.lang.Var MakeBeatFnVar;
    internal static clojure.lang.Var RoundFinishedVar;
    internal static clojure.lang.Var MergeRoundVar;
    internal static clojure.lang.Var LastRoundVar;
    internal static clojure.lang.Var CloseRaiseWindowVar;
    internal static clojure.lang.Var ApplyHintMainCardsVar;
    internal static clojure.lang.Var UpdateVar;
    internal static clojure.lang.Var AssocVar;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var AdvanceRoundVar;
    internal static clojure.lang.Var SeqPredicateVar;
    internal static clojure.lang.Var NextPlayPosVar;
    internal static clojure.lang.Var UpdateInVar;
    internal static clojure.lang.Var MakeScoreCardsFnVar;
    internal static clojure.lang.Var RemoveCardsFromHandVar;
    static NormalPlayAdvance() {
        RaiseConfigKey = clojure.lang.Keyword.intern((string)null, "raise-config");
        NextPosKey = clojure.lang.Keyword.intern((string)null, "next-pos");
        AdminPosKey = clojure.lang.Keyword.intern((string)null, "admin-pos");
        PosKey = clojure.lang.Keyword.intern((string)null, "pos");
        CurrentRoundKey = clojure.lang.Keyword.intern((string)null, "current-round");
        PlayerCardsKey = clojure.lang.Keyword.intern((string)null, "player-cards");
        CardsKey = clojure.lang.Keyword.intern((string)null, "cards");
        LastRoundKey = clojure.lang.Keyword.intern((string)null, "last-round");
        PlayersNumKey = clojure.lang.Keyword.intern((string)null, "players-num");
        MakeBeatFnVar = clojure.lang.RT.var("nornerio.eqw.playing", "make-beat-fn");
        RoundFinishedVar = clojure.lang.RT.var("nornerio.eqw.playing", "round-finish?");
        MergeRoundVar = clojure.lang.RT.var("nornerio.eqw.playing", "merge-round");
        LastRoundVar = clojure.lang.RT.var("nornerio.eqw.playing", "last-round?");
        CloseRaiseWindowVar = clojure.lang.RT.var("nornerio.eqw.core", "close-raise-window-on-play");
        ApplyHintMainCardsVar = clojure.lang.RT.var("nornerio.eqw.playing", "apply-hint-main-cards");
        UpdateVar = clojure.lang.RT.var("clojure.core", "update");
        AssocVar = clojure.lang.RT.var("clojure.core", "assoc");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
        AdvanceRoundVar = clojure.lang.RT.var("nornerio.eqw.playing", "advance-round");
        SeqPredicateVar = clojure.lang.RT.var("clojure.core", "seq?");
        NextPlayPosVar = clojure.lang.RT.var("nornerio.eqw.core", "next-play-pos");
        UpdateInVar = clojure.lang.RT.var("clojure.core", "update-in");
        MakeScoreCardsFnVar = clojure.lang.RT.var("nornerio.eqw.playing", "make-score-cards-fn");
        RemoveCardsFromHandVar = clojure.lang.RT.var("nornerio.eqw.core", "remove-cards-from-hand");
    }
    public NormalPlayAdvance() {
    }
    /// <summary>
    /// Both arguments may arrive as seqs of key/value pairs and are converted to hash maps first;
    /// plain maps pass through.
    /// </summary>
    public override object invoke(object stateArg, object moveArg) {
        object stateInput = stateArg;
        object stateIsSeq = ((clojure.lang.IFn) (object) SeqPredicateVar.getRawRoot()).invoke(stateInput);
        object stateMap = (stateIsSeq is bool ? (bool) stateIsSeq : stateIsSeq != null) ? clojure.lang.PersistentHashMap.create(((clojure.lang.ISeq) (((clojure.lang.IFn) (object) SeqVar.getRawRoot()).invoke(((clojure.lang.ISeq) (stateInput)))))) : stateInput;
        object state = stateMap;
        object playersNum = clojure.lang.RT.get(stateMap, PlayersNumKey);
        object adminPos = clojure.lang.RT.get(stateMap, AdminPosKey);
        object moveInput = moveArg;
        object moveIsSeq = ((clojure.lang.IFn) (object) SeqPredicateVar.getRawRoot()).invoke(moveInput);
        object move = (moveIsSeq is bool ? (bool) moveIsSeq : moveIsSeq != null) ? clojure.lang.PersistentHashMap.create(((clojure.lang.ISeq) (((clojure.lang.IFn) (object) SeqVar.getRawRoot()).invoke(((clojure.lang.ISeq) (moveInput)))))) : moveInput;
        object moveMap = move;
        object pos = clojure.lang.RT.get(move, PosKey);
        object cards = clojure.lang.RT.get(move, CardsKey);
        // Both helper functions are built from the state before the round is advanced, so they see
        // the state as it was before this play.
        object scoreCardsFn = ((clojure.lang.IFn) (object) MakeScoreCardsFnVar.getRawRoot()).invoke(state);
        object beatFn = ((clojure.lang.IFn) (object) MakeBeatFnVar.getRawRoot()).invoke(state);
        // update calls advance-round with the current :current-round value first, then playersNum,
        // scoreCardsFn, beatFn and the converted move. It stores the result back under
        // :current-round.
        object advanced = ((clojure.lang.IFn) (object) UpdateVar.getRawRoot()).invoke(state, CurrentRoundKey, AdvanceRoundVar.getRawRoot(), playersNum, scoreCardsFn, beatFn, moveMap);
        object advancedIsSeq = ((clojure.lang.IFn) (object) SeqPredicateVar.getRawRoot()).invoke(advanced);
        object advancedMap = (advancedIsSeq is bool ? (bool) advancedIsSeq : advancedIsSeq != null) ? clojure.lang.PersistentHashMap.create(((clojure.lang.ISeq) (((clojure.lang.IFn) (object) SeqVar.getRawRoot()).invoke(((clojure.lang.ISeq) (advanced)))))) : advanced;
        object advancedState = advancedMap;
        // :current-round is reread from the advanced state, so roundFinished, merge-round and
        // :last-round all use the round that includes this move.
        object currentRound = clojure.lang.RT.get(advancedMap, CurrentRoundKey);
        object roundFinished = ((clojure.lang.IFn) (object) RoundFinishedVar.getRawRoot()).invoke(currentRound, playersNum);
        // The inner step has update-in call remove-cards-from-hand with the hand at [:player-cards
        // pos] and the played cards. The outer step has update call next-play-pos with the old
        // :next-pos and playersNum. Both happen whether or not the round finished.
        object played = ((clojure.lang.IFn) (object) UpdateVar.getRawRoot()).invoke(((clojure.lang.IFn) (object) UpdateInVar.getRawRoot()).invoke(advancedState, ((clojure.lang.APersistentVector) (clojure.lang.RT.vector(new object[] { PlayerCardsKey, pos }))), RemoveCardsFromHandVar.getRawRoot(), cards), NextPosKey, NextPlayPosVar.getRawRoot(), playersNum);
        object playedState = played;
        object raiseConfig = ((clojure.lang.IFn) (object) RaiseConfigKey).invoke(played);
        // A truthy :raise-config triggers close-raise-window-on-play with the playing position;
        // nil or false leaves the state untouched.
        object raiseClosed = (raiseConfig is bool ? (bool) raiseConfig : raiseConfig != null) ? ((clojure.lang.IFn) (object) CloseRaiseWindowVar.getRawRoot()).invoke(playedState, pos) : playedState;
        object closedState = raiseClosed;
        object finishedCheck = roundFinished;
        // merge-round gets the closed state and the advanced round. An unfinished round leaves
        // closedState as it is.
        object merged = (roundFinished is bool ? (bool) finishedCheck : finishedCheck != null) ? ((clojure.lang.IFn) (object) MergeRoundVar.getRawRoot()).invoke(closedState, currentRound) : closedState;
        object lastCheck = roundFinished;
        object lastCheckValue = lastCheck;
        // last-round? is evaluated only when the round finished, and it runs on raiseClosed, the
        // state before merge-round. Otherwise isLastRound is the falsy roundFinished value.
        object isLastRound = (lastCheck is bool ? (bool) lastCheckValue : lastCheckValue != null) ? ((clojure.lang.IFn) (object) LastRoundVar.getRawRoot()).invoke(raiseClosed) : lastCheck;
        // The finished round itself, not a flag, is stored under :last-round on top of the merged
        // state.
        object withLastRound = (isLastRound is bool ? (bool) isLastRound : isLastRound != null) ? ((clojure.lang.IFn) (object) AssocVar.getRawRoot()).invoke(merged, LastRoundKey, currentRound) : merged;
        // apply-hint-main-cards receives the playing position, the raw roundFinished value and the
        // admin position. The admin position was read from the original state, so it is the value
        // from before this play.
        return ((clojure.lang.IFn) (object) ApplyHintMainCardsVar.getRawRoot()).invoke(withLastRound, pos, roundFinished, adminPos);
    }
    public override bool HasArity(int i) {
        if (i != 2) {
            return false;
        }
        return true;
    }
}
