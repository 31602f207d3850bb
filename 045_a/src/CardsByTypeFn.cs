/*
 * Answers a query for one kind of cards from a game state, chosen by the :type entry of an options
 * map that may also arrive as a key/value sequence. :hand calls hand-of and then sort-cards for
 * the given :pos, :bottom calls bottom-cards-for-view, and :score-cards joins the two score-card
 * piles. Any other type, including nil, yields nil. Each delegate is read from its var on every
 * call, so rebinding that var changes the result without rebuilding this object.
 */
using System;
using clojure.lang;
public class CardsByTypeFn : clojure.lang.AFunction{
    internal static clojure.lang.Keyword ChallengerScorecardsKeyword;
    internal static clojure.lang.Keyword BottomScorecardsKeyword;
    internal static clojure.lang.Keyword BottomKeyword;
    internal static clojure.lang.Keyword ScoreCardsKeyword;
    internal static clojure.lang.Keyword PosKeyword;
    internal static clojure.lang.Keyword TypeKeyword;
    internal static clojure.lang.Keyword HandKeyword;
    internal static clojure.lang.Var BottomCardsForViewVar;
    internal static clojure.lang.Var IntoVar;
    internal static clojure.lang.Var SortCardsVar;
    internal static clojure.lang.Var HandOfVar;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var SeqPredicateVar;
    static CardsByTypeFn(){ChallengerScorecardsKeyword = clojure.lang.Keyword.intern(null, "challenger-scorecards");
BottomScorecardsKeyword = clojure.lang.Keyword.intern(null, "bottom-scorecards");
BottomKeyword = clojure.lang.Keyword.intern(null, "bottom");
ScoreCardsKeyword = clojure.lang.Keyword.intern(null, "score-cards");
PosKeyword = clojure.lang.Keyword.intern(null, "pos");
TypeKeyword = clojure.lang.Keyword.intern(null, "type");
HandKeyword = clojure.lang.Keyword.intern(null, "hand");
BottomCardsForViewVar = clojure.lang.RT.var("nornerio.eqw", "bottom-cards-for-view");
IntoVar = clojure.lang.RT.var("clojure.core", "into");
SortCardsVar = clojure.lang.RT.var("nornerio.eqw", "sort-cards");
HandOfVar = clojure.lang.RT.var("nornerio.eqw", "hand-of");
SeqVar = clojure.lang.RT.var("clojure.core", "seq");
SeqPredicateVar = clojure.lang.RT.var("clojure.core", "seq?");}
public CardsByTypeFn(){}
public override object invoke(object state,object options){Object opts = options;
Object isSeq;
      // Keyword-argument calls pass a seq of alternating keys and values. It is turned into a hash
      // map so that :type and :pos are looked up the same way as with a plain map.
      isSeq = ((clojure.lang.IFn)(SeqPredicateVar.getRawRoot())).invoke(opts);
Object optionsMap = (((isSeq is bool)?((bool)isSeq) : isSeq!=null))
            ?clojure.lang.PersistentHashMap.create((ISeq)(((clojure.lang.IFn)(SeqVar.getRawRoot())).invoke((ISeq)(opts))))
            :opts;
Object type;
      type = clojure.lang.RT.get(optionsMap,TypeKeyword);
Object pos;
      pos = clojure.lang.RT.get(optionsMap,PosKeyword);
Object cardType = type;
Object cards;
            // The low two bits of the keyword's hash pick a case, and the identity test inside
            // that case confirms the exact keyword; keywords are interned, so == is enough. A
            // different keyword whose hash lands in the same bucket falls to the nil branch.
            switch (Util.hasheq(cardType) & 3)
            {
                case 1:if (cardType == (object)HandKeyword)
{
// pos goes straight to hand-of, and a seat with no entry hands nil to sort-cards.
cards = ((clojure.lang.IFn)(SortCardsVar.getRawRoot())).invoke(state,((clojure.lang.IFn)(HandOfVar.getRawRoot())).invoke(state,pos));
}
else
{
cards = null;
}
break;
case 2:if (cardType == (object)BottomKeyword)
{
cards = ((clojure.lang.IFn)(BottomCardsForViewVar.getRawRoot())).invoke(state);
}
else
{
cards = null;
}
break;
case 3:if (cardType == (object)ScoreCardsKeyword)
{
IFn into = (clojure.lang.IFn)(IntoVar.getRawRoot());
Object challengerCards;
      challengerCards = ((clojure.lang.IFn)(ChallengerScorecardsKeyword)).invoke(state);
Object challengerValue = challengerCards;
// A missing pile becomes an empty vector so into always gets a collection. For example, challenger
// [a b] with no bottom pile gives [a b], and both piles missing gives [].
Object challengerOrEmpty = (((challengerCards is bool)?((bool)challengerValue) : challengerValue!=null))
            ?challengerCards
            :PersistentVector.EMPTY;
Object bottomScoreCards;
      bottomScoreCards = ((clojure.lang.IFn)(BottomScorecardsKeyword)).invoke(state);
Object bottomValue = bottomScoreCards;
// into keeps the type of its first argument, so the result is a vector only when the challenger
// pile is missing or is itself a vector.
cards = into.invoke(challengerOrEmpty,((((bottomScoreCards is bool)?((bool)bottomValue) : bottomValue!=null)))
            ?bottomScoreCards
            :PersistentVector.EMPTY);
}
else
{
cards = null;
}
break;
default:cards = null;
break;
            }
return cards;}
public override bool HasArity(int c) { if (c != 2) return false; return true; }
}
