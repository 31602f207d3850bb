/*
 * Advances the state for one pay-tribute action. After verify-act and verify-cards-on-hand, the
 * card is checked against the set from biggest-hand-cards, unless the player's first card is
 * unknown. The action then extends or restarts the :on-turn run of tributes. Once the run reaches
 * its expected length, the admin position is given [:declare-pay-tribute]. The expected length is
 * two when double-down? holds and one otherwise. Until then, only the paying position is removed
 * from :next-acts.
 */
using clojure.lang;
using System;

public class PayTributeAdvance : AFunction {
    
    internal static Keyword PreFinishOrders;
    
    internal static Keyword InvalidPayTribute;
    
    internal static Keyword OnTurn;
    
    internal static Keyword AdminPos;
    
    internal static Keyword Pos;
    
    internal static Keyword Act;
    
    internal static Keyword Rules;
    
    internal static Keyword Card;
    
    internal static Keyword Reason;
    
    internal static Keyword NextActs;
    
    internal static Keyword CurrCamp;
    
    internal static Keyword DeclarePayTribute;
    
    internal static Keyword Cards;
    
    internal static Keyword Players;
    
    internal static Keyword PayTribute;
    
    internal static Keyword Progress;
    
    internal static Var NthFn;
    
    internal static Var UnknownCardPredicate;
    
    internal static Var SetFn;
    
    internal static Var FirstFn;
    
    internal static Var MergeFn;
    
    internal static Var LastFn;
    
    internal static Var AssocFn;
    
    internal static Var AssertEx;
    
    internal static Var SeqFn;
    
    internal static Var DissocFn;
    
    internal static Var CountFn;
    
    internal static Var EqualsFn;
    
    internal static Var IsSeqFn;
    
    internal static Var ConjFn;
    
    internal static Var BiggestHandCards;
    
    internal static Var IsDoubleDown;
    
    internal static Var VerifyCardsOnHand;
    
    internal static Var VerifyAct;
    
    static PayTributeAdvance() {
        PreFinishOrders = Keyword.intern(null, "pre-finish-orders");
        InvalidPayTribute = Keyword.intern(null, "invalid-pay-tribute");
        OnTurn = Keyword.intern(null, "on-turn");
        AdminPos = Keyword.intern(null, "admin-pos");
        Pos = Keyword.intern(null, "pos");
        Act = Keyword.intern(null, "act");
        Rules = Keyword.intern(null, "rules");
        Card = Keyword.intern(null, "card");
        Reason = Keyword.intern(null, "reason");
        NextActs = Keyword.intern(null, "next-acts");
        CurrCamp = Keyword.intern(null, "curr-camp");
        DeclarePayTribute = Keyword.intern(null, "declare-pay-tribute");
        Cards = Keyword.intern(null, "cards");
        Players = Keyword.intern(null, "players");
        PayTribute = Keyword.intern(null, "pay-tribute");
        Progress = Keyword.intern(null, "progress");
        NthFn = RT.var("clojure.core", "nth");
        UnknownCardPredicate = RT.var("norsavel.poker-utils.card", "unknown-card?");
        SetFn = RT.var("clojure.core", "set");
        FirstFn = RT.var("clojure.core", "first");
        MergeFn = RT.var("clojure.core", "merge");
        LastFn = RT.var("clojure.core", "last");
        AssocFn = RT.var("clojure.core", "assoc");
        AssertEx = RT.var("nornerio.gd", "assert-ex");
        SeqFn = RT.var("clojure.core", "seq");
        DissocFn = RT.var("clojure.core", "dissoc");
        CountFn = RT.var("clojure.core", "count");
        EqualsFn = RT.var("clojure.core", "=");
        IsSeqFn = RT.var("clojure.core", "seq?");
        ConjFn = RT.var("clojure.core", "conj");
        BiggestHandCards = RT.var("nornerio.gd", "biggest-hand-cards");
        IsDoubleDown = RT.var("nornerio.gd.core", "double-down?");
        VerifyCardsOnHand = RT.var("nornerio.gd", "verify-cards-on-hand");
        VerifyAct = RT.var("nornerio.gd", "verify-act");
    }
    
    public PayTributeAdvance() {
    }
    
    public override object invoke(object state, object action) {
        // State, action, rules and progress each become a hash map first when they arrive as a seq
        // of key/value pairs, as Clojure map destructuring does.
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
        // Reads the first card of the player at index pos in :players. nth without a default
        // throws when pos is outside the sequence, and an empty hand passes nil to unknown-card?.
        object isUnknownCard = ((IFn)UnknownCardPredicate.getRawRoot()).invoke(((IFn)FirstFn.getRawRoot()).invoke(((IFn)Cards).invoke(((IFn)NthFn.getRawRoot()).invoke(((IFn)Players).invoke(stateMap), pos))));
        // When the player's first card is unknown, the allowed-card check below is skipped, and
        // only the two calls above act on the card.
        if (!RT.booleanCast(isUnknownCard)) {
            object allowedCards = ((IFn)SetFn.getRawRoot()).invoke(((IFn)BiggestHandCards.getRawRoot()).invoke(rules, players, pos));
            ((IFn)AssertEx.getRawRoot()).invoke(((IFn)allowedCards).invoke(card), RT.mapUniqueKeys(new object[] { Reason, InvalidPayTribute, Card, card }));
        }
        object rulesMap = RT.booleanCast(((IFn)IsSeqFn.getRawRoot()).invoke(rules)) ? PersistentHashMap.create((ISeq)((IFn)SeqFn.getRawRoot()).invoke((ISeq)rules)) : rules;
        object progress = RT.get(rulesMap, Progress);
        object adminPos = RT.get(rulesMap, AdminPos);
        object progressMap = RT.booleanCast(((IFn)IsSeqFn.getRawRoot()).invoke(progress)) ? PersistentHashMap.create((ISeq)((IFn)SeqFn.getRawRoot()).invoke((ISeq)progress)) : progress;
        object currCamp = RT.get(progressMap, CurrCamp);
        object preFinishOrders = RT.get(progressMap, PreFinishOrders);
        object doubleDown = ((IFn)IsDoubleDown.getRawRoot()).invoke(preFinishOrders, currCamp);
        // A new tribute run starts unless the last :on-turn entry is a pay-tribute. An empty or
        // nil :on-turn has no last entry, so it also starts a fresh vector [action].
        object lastIsPayTribute = ((IFn)EqualsFn.getRawRoot()).invoke(PayTribute, ((IFn)Act).invoke(((IFn)LastFn.getRawRoot()).invoke(onTurn)));
        object newOnTurn = RT.booleanCast(lastIsPayTribute) ? ((IFn)ConjFn.getRawRoot()).invoke(onTurn, actionMap) : (object)RT.vector(new object[] { actionMap });
        // Sets the run length that completes the phase: two tributes when double-down? is truthy
        // for the pre-finish orders and current camp, otherwise one.
        long expectedTributes = RT.booleanCast(doubleDown) ? 2L : 1L;
        // Worked case: with double down and :on-turn [pay-tribute A], adding B gives a count of 2.
        // That equals 2, so :next-acts becomes {admin-pos [:declare-pay-tribute]} and all other
        // entries are dropped. Without double down, A alone completes the run. A count that does
        // not match, e.g. 1 of 2, only removes pos from the existing :next-acts.
        object newNextActs = expectedTributes == RT.count(newOnTurn)
            ? (object)RT.mapUniqueKeys(new object[] { adminPos, RT.vector(new object[] { DeclarePayTribute }) })
            : ((IFn)DissocFn.getRawRoot()).invoke(nextActs, pos);
        // Only :on-turn and :next-acts change; merge keeps rules, players and every other key of
        // the state.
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
