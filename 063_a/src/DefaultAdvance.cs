/*
 * Routes one played move either to the throw-failure handler or to normal play. It turns
 * seq-shaped state and move arguments into maps. It sets :boss-played? when the move's :pos equals
 * the state's :boss. Only when first-in-round? holds does it ask whether the cards form a throw. A
 * throw for which smaller-cards-in-throw returns a truthy value goes to advance-throw-failed, with
 * that value as the third argument. Everything else goes to advance-normal-play. Both handlers
 * receive the state that carries the boss flag.
 */
using clojure.lang;
public class DefaultAdvance : clojure.lang.AFunction {
    internal static clojure.lang.Keyword BossPlayedKey;
    internal static clojure.lang.Keyword BossKey;
    internal static clojure.lang.Keyword PosKey;
    internal static clojure.lang.Keyword CurrentRoundKey;
    internal static clojure.lang.Keyword CardsKey;
    internal static clojure.lang.Keyword PlayersNumKey;
    internal static clojure.lang.Var ThrowCardsPredicateVar;
    internal static clojure.lang.Var AdvanceThrowFailedVar;
    internal static clojure.lang.Var AdvanceNormalPlayVar;
    internal static clojure.lang.Var AssocVar;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var FirstInRoundPredicateVar;
    internal static clojure.lang.Var EqualsVar;
    internal static clojure.lang.Var SeqPredicateVar;
    internal static clojure.lang.Var SmallerCardsInThrowVar;
    static DefaultAdvance() {
        BossPlayedKey = clojure.lang.Keyword.intern((string)null, "boss-played?");
        BossKey = clojure.lang.Keyword.intern((string)null, "boss");
        PosKey = clojure.lang.Keyword.intern((string)null, "pos");
        CurrentRoundKey = clojure.lang.Keyword.intern((string)null, "current-round");
        CardsKey = clojure.lang.Keyword.intern((string)null, "cards");
        PlayersNumKey = clojure.lang.Keyword.intern((string)null, "players-num");
        ThrowCardsPredicateVar = clojure.lang.RT.var("nornerio.eqw.playing", "throw-cards?");
        AdvanceThrowFailedVar = clojure.lang.RT.var("nornerio.eqw.playing", "advance-throw-failed");
        AdvanceNormalPlayVar = clojure.lang.RT.var("nornerio.eqw.playing", "advance-normal-play");
        AssocVar = clojure.lang.RT.var("clojure.core", "assoc");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
        FirstInRoundPredicateVar = clojure.lang.RT.var("nornerio.eqw.playing", "first-in-round?");
        EqualsVar = clojure.lang.RT.var("clojure.core", "=");
        SeqPredicateVar = clojure.lang.RT.var("clojure.core", "seq?");
        SmallerCardsInThrowVar = clojure.lang.RT.var("nornerio.eqw.playing", "smaller-cards-in-throw");
    }
    public DefaultAdvance() {
    }
    /// <summary>
    /// Vars are dereferenced with getRawRoot on each call, so a redefined root is picked up without
    /// rebuilding this object.
    /// </summary>
    public override object invoke(object stateArg, object moveArg) {
        object stateInput = stateArg;
        object stateIsSeq = ((clojure.lang.IFn)SeqPredicateVar.getRawRoot()).invoke(stateInput);
        // Seq-shaped arguments become hash maps so the keyword lookups below work; maps and nil
        // pass through as given.
        object stateMap = (stateIsSeq is bool ? (bool)stateIsSeq : stateIsSeq != null) ? clojure.lang.PersistentHashMap.create(((clojure.lang.ISeq)(((clojure.lang.IFn)SeqVar.getRawRoot()).invoke(((clojure.lang.ISeq)(stateInput)))))) : stateInput;
        object state = stateMap;
        var playersNum = clojure.lang.RT.get(stateMap, PlayersNumKey);
        var currentRound = clojure.lang.RT.get(stateMap, CurrentRoundKey);
        var boss = clojure.lang.RT.get(stateMap, BossKey);
        object moveInput = moveArg;
        object moveIsSeq = ((clojure.lang.IFn)SeqPredicateVar.getRawRoot()).invoke(moveInput);
        object moveMap = (moveIsSeq is bool ? (bool)moveIsSeq : moveIsSeq != null) ? clojure.lang.PersistentHashMap.create(((clojure.lang.ISeq)(((clojure.lang.IFn)SeqVar.getRawRoot()).invoke(((clojure.lang.ISeq)(moveInput)))))) : moveInput;
        object move = moveMap;
        object pos = clojure.lang.RT.get(moveMap, PosKey);
        object cards = clojure.lang.RT.get(moveMap, CardsKey);
        object currentState = state;
        // The comparison uses clojure.core/=, so value equality decides. A nil :pos with a nil
        // :boss also counts as equal and sets the flag.
        object bossPlays = ((clojure.lang.IFn)EqualsVar.getRawRoot()).invoke(pos, boss);
        object nextState = (bossPlays is bool ? (bool)bossPlays : bossPlays != null) ? ((clojure.lang.IFn)AssocVar.getRawRoot()).invoke(currentState, BossPlayedKey, Magic.Constants.True) : currentState;
        object firstInRound = ((clojure.lang.IFn)FirstInRoundPredicateVar.getRawRoot()).invoke(currentRound, playersNum);
        object firstInRoundValue = firstInRound;
        object isThrow;
        object smallerCards;
        // Later plays in a round skip the throw check. In that case smallerCards holds the falsy
        // first-in-round? result, which selects normal play below.
        if (!(firstInRound is bool ? (bool)firstInRoundValue : firstInRoundValue != null)) {
            smallerCards = firstInRound;
        } else {
            isThrow = ((clojure.lang.IFn)ThrowCardsPredicateVar.getRawRoot()).invoke(nextState, cards);
            object isThrowValue = isThrow;
            // For a throw, the result of smaller-cards-in-throw becomes the failure value. A falsy
            // isThrow is carried through unchanged and also leads to normal play.
            smallerCards = (isThrow is bool ? (bool)isThrowValue : isThrowValue != null) ? ((clojure.lang.IFn)SmallerCardsInThrowVar.getRawRoot()).invoke(nextState, move) : isThrow;
        }
        object throwFailure = smallerCards;
        object throwFailureValue = throwFailure;
        // Only nil and false count as falsy here. Any other value from smaller-cards-in-throw,
        // even an empty collection, takes the failure branch.
        return ((throwFailure is bool ? (bool)throwFailureValue : throwFailureValue != null) ? ((clojure.lang.IFn)AdvanceThrowFailedVar.getRawRoot()).invoke(nextState, move, throwFailure) : ((clojure.lang.IFn)AdvanceNormalPlayVar.getRawRoot()).invoke(nextState, move));
    }
    public override bool HasArity(int i) {
        if (i != 2) {
            return false;
        }
        return true;
    }
}
