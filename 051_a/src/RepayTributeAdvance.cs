/*
 * Advances the state for one repay-tribute action, following PayTributeAdvance. It makes the same
 * two verification calls, then checks the card against can-be-repay-cards unless the player's
 * first card is unknown. The action is always appended to :on-turn. The repay phase is complete
 * when that history holds as many repay-tribute acts as pay-tribute acts. Then the admin position
 * gets [:declare-repay-tribute]; otherwise only the repaying position leaves :next-acts.
 */
using clojure.lang;

public class RepayTributeAdvance : AFunction {
    
    internal static Keyword RepayTribute;
    
    internal static Keyword InvalidRepayTribute;
    
    internal static Keyword OnTurn;
    
    internal static Keyword AdminPos;
    
    internal static Keyword Pos;
    
    internal static Keyword DeclareRepayTribute;
    
    internal static Keyword Act;
    
    internal static Keyword Rules;
    
    internal static Keyword Card;
    
    internal static Keyword Reason;
    
    internal static Keyword NextActs;
    
    internal static Keyword Cards;
    
    internal static Keyword Players;
    
    internal static Keyword PayTribute;
    
    internal static Var NthFn;
    
    internal static Var CanBeRepayCards;
    
    internal static Var UnknownCardPredicate;
    
    internal static Var SetFn;
    
    internal static Var FirstFn;
    
    internal static Var MergeFn;
    
    internal static Var AssocFn;
    
    internal static Var AssertEx;
    
    internal static Var SeqFn;
    
    internal static Var DissocFn;
    
    internal static Var FilterFn;
    
    internal static Var CountFn;
    
    internal static Var EqualsFn;
    
    internal static Var IsSeqFn;
    
    internal static Var ConjFn;
    
    internal static Var VerifyCardsOnHand;
    
    internal static Var VerifyAct;
    
    static RepayTributeAdvance() {
        RepayTribute = Keyword.intern(null, "repay-tribute");
        InvalidRepayTribute = Keyword.intern(null, "invalid-repay-tribute");
        OnTurn = Keyword.intern(null, "on-turn");
        AdminPos = Keyword.intern(null, "admin-pos");
        Pos = Keyword.intern(null, "pos");
        DeclareRepayTribute = Keyword.intern(null, "declare-repay-tribute");
        Act = Keyword.intern(null, "act");
        Rules = Keyword.intern(null, "rules");
        Card = Keyword.intern(null, "card");
        Reason = Keyword.intern(null, "reason");
        NextActs = Keyword.intern(null, "next-acts");
        Cards = Keyword.intern(null, "cards");
        Players = Keyword.intern(null, "players");
        PayTribute = Keyword.intern(null, "pay-tribute");
        NthFn = RT.var("clojure.core", "nth");
        CanBeRepayCards = RT.var("nornerio.gd", "can-be-repay-cards");
        UnknownCardPredicate = RT.var("norsavel.poker-utils.card", "unknown-card?");
        SetFn = RT.var("clojure.core", "set");
        FirstFn = RT.var("clojure.core", "first");
        MergeFn = RT.var("clojure.core", "merge");
        AssocFn = RT.var("clojure.core", "assoc");
        AssertEx = RT.var("nornerio.gd", "assert-ex");
        SeqFn = RT.var("clojure.core", "seq");
        DissocFn = RT.var("clojure.core", "dissoc");
        FilterFn = RT.var("clojure.core", "filter");
        CountFn = RT.var("clojure.core", "count");
        EqualsFn = RT.var("clojure.core", "=");
        IsSeqFn = RT.var("clojure.core", "seq?");
        ConjFn = RT.var("clojure.core", "conj");
        VerifyCardsOnHand = RT.var("nornerio.gd", "verify-cards-on-hand");
        VerifyAct = RT.var("nornerio.gd", "verify-act");
    }
    
    public RepayTributeAdvance() {
    }
    
    public override object invoke(object state, object action) {
        // A seq of key/value pairs is converted to a hash map before lookup, for both state and
        // action.
        object stateMap = RT.booleanCast(((IFn)IsSeqFn.getRawRoot()).invoke(state)) ? PersistentHashMap.create((ISeq)((IFn)SeqFn.getRawRoot()).invoke((ISeq)state)) : state;
        object rules = RT.get(stateMap, Rules);
        object players = RT.get(stateMap, Players);
        object onTurn = RT.get(stateMap, OnTurn);
        object nextActs = RT.get(stateMap, NextActs);
        object actionMap = RT.booleanCast(((IFn)IsSeqFn.getRawRoot()).invoke(action)) ? PersistentHashMap.create((ISeq)((IFn)SeqFn.getRawRoot()).invoke((ISeq)action)) : action;
        object pos = RT.get(actionMap, Pos);
        object card = RT.get(actionMap, Card);
        ((IFn)VerifyAct.getRawRoot()).invoke(stateMap, actionMap);
        ((IFn)VerifyCardsOnHand.getRawRoot()).invoke(stateMap, pos, RT.vector(new object[] { card }));
        // nth throws when pos is outside :players, and an empty hand passes nil to unknown-card?.
        object isUnknownCard = ((IFn)UnknownCardPredicate.getRawRoot()).invoke(((IFn)FirstFn.getRawRoot()).invoke(((IFn)Cards).invoke(((IFn)NthFn.getRawRoot()).invoke(((IFn)Players).invoke(stateMap), pos))));
        // An unknown first card skips the allowed-card check, leaving only the two calls above to
        // act on the card.
        if (!RT.booleanCast(isUnknownCard)) {
            object allowedCards = ((IFn)SetFn.getRawRoot()).invoke(((IFn)CanBeRepayCards.getRawRoot()).invoke(rules, players, pos));
            ((IFn)AssertEx.getRawRoot()).invoke(((IFn)allowedCards).invoke(card), RT.mapUniqueKeys(new object[] { Reason, InvalidRepayTribute, Card, card }));
        }
        // Unlike the pay-tribute step, the history is never restarted here. The count below
        // compares against pay-tribute acts in this same :on-turn.
        object newOnTurn = ((IFn)ConjFn.getRawRoot()).invoke(onTurn, actionMap);
        // Worked case: suppose :on-turn holds two pay-tribute acts, one other act and one
        // repay-tribute. Adding this repay gives 2 pay against 2 repay, so allRepaid is true. With
        // only one repay so far, it would be 2 against 1. Acts of any other kind are ignored by
        // both filters.
        bool allRepaid = RT.count(((IFn)FilterFn.getRawRoot()).invoke(new IsPayTributeAct(), newOnTurn)) == RT.count(((IFn)FilterFn.getRawRoot()).invoke(new IsRepayTributeAct(), newOnTurn));
        object newNextActs = allRepaid
            ? (object)RT.mapUniqueKeys(new object[] { ((IFn)AdminPos).invoke(rules), RT.vector(new object[] { DeclareRepayTribute }) })
            : ((IFn)DissocFn.getRawRoot()).invoke(nextActs, pos);
        // Only :on-turn and :next-acts change; merge keeps every other state key.
        object changes = ((IFn)AssocFn.getRawRoot()).invoke(RT.mapUniqueKeys(new object[] { OnTurn, newOnTurn }), NextActs, newNextActs);
        return ((IFn)MergeFn.getRawRoot()).invoke(stateMap, changes);
    }
    
    public override bool HasArity(int i) {
        if ((i != 2)) {
            return false;
        }
        return true;
    }
}
