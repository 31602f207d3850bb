/*
 * Bridges Clojure card maps to the C# card types. Keyword lookups read a card's suit, num, id and
 * deck-id fields. ToCardNo, ToUCardNo and ToCardSuit turn the names of the suit and num keywords
 * into ChinesePokerAI and Components.Card enum values, and ColorToSuit maps between the two suit
 * enums. The other helpers sort card arrays by hash code and test whether a card view holds a
 * given id.
 */
using System;
using Nornerio.ClojureTool;
using clojure.lang;
using Components.Card;

using ChinesePokerAI;
using static ChinesePokerAI.CardsCommon;

namespace PokerGames.BT.Script
{
//扑克牌Card 扩展
public static class ExtendPokerCard
{

    /// <summary>
    /// Clojure keywords are callable, and invoking one on a map looks that keyword up in it; the
    /// Get helpers read card fields this way.
    /// </summary>
    private static readonly Keyword KeySuit = Clj.Keyword("suit");
    private static readonly Keyword KeyNum = Clj.Keyword("num");
    private static readonly Keyword KeyId = Clj.Keyword("id");
    private static readonly Keyword DeckId = Clj.Keyword("deck-id");

    /// <summary>
    /// Identical references compare equal, null sorts before any object, and other objects are
    /// ordered by GetHashCode. Two distinct objects with the same hash also compare as 0, so their
    /// order after sorting is not fixed.
    /// </summary>
    private static Comparison<object> PokerObjComparison { get; } = new Comparison<object>((a, b) => {
        if (a == b) {
            return 0;
        }
        if (a == null) {
            return -1;
        }
        if (b == null) {
            return 1;
        }
        return a.GetHashCode().CompareTo(b.GetHashCode());
    });

    /*
     * 这一套存在完全冗余，只作为兼容这运行时的依赖关系，因为C#里面
     * 目前没能找到比较合理的方式来使用Clojure的Keyword。
     * 只能通过外部以字符串的方式获取自己的Keyword。用这种方法虽然
     * 最后能实现功能依赖，但依赖关系太坑爹。所以作为临时过度。
     */
    //花色
    public static object GetCardSuit(this object poker)
    {
        return KeySuit.invoke(poker);
    }
    //大小
    public static object GetCardNum(this object poker)
    {
        return KeyNum.invoke(poker);
    }
    //卡牌的内部id
    public static object GetCardId(this object poker)
    {
        return KeyId.invoke(poker);
    }

    // 卡牌就在发牌时，依次进行编号，如果一副牌分2个deck，那么第2副牌的编号在前一个编上，20,21,22.....
    public static object GetCardDeckId(this object poker)
    {
        return DeckId.invoke(poker);
    }

    //@test
    public static object GetCardStr(this object poker)
    {
        // Produces "[printed card,deck id,id]" for logging.
        return $"[{Clj.PrnStr(poker)},{poker.GetCardDeckId()},{poker.GetCardId()}]";
    }

    //Card扩展
    public static TCardNo ToCardNo(this object poker)
    {
        // 将Clojure扑克映射成ChinesePokerAI.TCardNo
        var suit = (poker.GetCardSuit() as clojure.lang.Keyword)?.Name;
        // Both names are null when a field is missing or is not a Keyword, and a null string falls
        // to the default branch of each switch below.
        var num = (poker.GetCardNum() as clojure.lang.Keyword)?.Name;
        TCardColor color;
        TUCardNo uNo;
        switch(suit)
        {
            // Jokers return at once, based on the num name: "b" gives the black joker, "r" the red
            // one, and anything else the card back.
            case "j" :
                switch( num) 
                {
                    case "b" :
                        return TCardNo.crBlackJoker;
                    case "r" :
                        return TCardNo.crRedJoker;
                    default: 
                        return TCardNo.crBack;  
                }
            case "s" :
                color = TCardColor.ccSpade ;
                break ;
            case "d" :
                color = TCardColor.ccDiamond ;
                break ;
            case "c" :
                color = TCardColor.ccClub ;
                break ;
            case "h" :
                color = TCardColor.ccHeart ;
                break ;
            // An unknown suit still goes on to the num switch, so the result pairs ccBack with
            // whatever rank num gives.
            default: 
                color = TCardColor.ccBack ;
                break ;
        }
        // Only plain ranks are listed here, so "b" or "r" under a non-joker suit yields ucError,
        // unlike ToUCardNo.
        switch( num) 
        {
            case "2" :
                uNo = TUCardNo.uc2 ;
                break ;
            case "3" :
                uNo = TUCardNo.uc3 ;
                break ;
            case "4" :
                uNo = TUCardNo.uc4 ;
                break ;
            case "5" :
                uNo = TUCardNo.uc5 ;
                break ;
            case "6" :
                uNo = TUCardNo.uc6 ;
                break ;
            case "7" :
                uNo = TUCardNo.uc7 ;
                break ;
            case "8" :
                uNo = TUCardNo.uc8 ;
                break ;
            case "9" :
                uNo = TUCardNo.uc9 ;
                break ;
            case "t" :
                uNo = TUCardNo.ucT ;
                break ;
            case "j" :
                uNo = TUCardNo.ucJ ;
                break ;
            case "q" :
                uNo = TUCardNo.ucQ ;
                break ;
            case "k" :
                uNo = TUCardNo.ucK ;
                break ;
            case "a" :
                uNo = TUCardNo.ucA ;
                break ;
            default: 
                uNo = TUCardNo.ucError ;
                break ;
        }
        // NewCard comes from the statically imported CardsCommon. For example, suit :h with num :q
        // gives NewCard(ccHeart, ucQ).
        return NewCard(color, uNo);
    }

    /// <summary>
    /// Takes the num field alone and, unlike ToCardNo, also maps the joker names "b" and "r" to ucB
    /// and ucR.
    /// </summary>
    public static TUCardNo ToUCardNo(this object cardNum)
    {
        // 将Clojure扑克映射成 ChinesePokerAI.TUCardNo
        var num = (cardNum as clojure.lang.Keyword)?.Name;
        switch( num) 
        {
            case "2" :
                return TUCardNo.uc2 ;
            case "3" :
                return TUCardNo.uc3 ;
            case "4" :
                return TUCardNo.uc4 ;
            case "5" :
                return TUCardNo.uc5 ;
            case "6" :
                return TUCardNo.uc6 ;
            case "7" :
                return TUCardNo.uc7 ;
            case "8" :
                return TUCardNo.uc8 ;
            case "9" :
                return TUCardNo.uc9 ;
            case "t" :
                return TUCardNo.ucT ;
            case "j" :
                return TUCardNo.ucJ ;
            case "q" :
                return TUCardNo.ucQ ;
            case "k" :
                return TUCardNo.ucK ;
            case "a" :
                return TUCardNo.ucA ;
            case "b" :
                return TUCardNo.ucB ;
            case "r" :
                return TUCardNo.ucR ;
            default: 
                return TUCardNo.ucError ;
        }
    }

    /// <summary>
    /// Expects the suit field itself, such as the value returned by GetCardSuit. "j" gives Joker,
    /// and any value not listed, null included, gives Unknown.
    /// </summary>
    public static CardSuit ToCardSuit(this object cardSuit)
    {
        var suit = (cardSuit as clojure.lang.Keyword)?.Name;
        switch(suit)
        {
            case "s" :
                return CardSuit.Spade;
            case "d" :
                return CardSuit.Diamond;
            case "c" :
                return CardSuit.Club;
            case "h" :
                return CardSuit.Heart;
            case "j" :
                return CardSuit.Joker;
            default :
                return CardSuit.Unknown;
        }
    }

    public static CardSuit ColorToSuit(this TCardColor cardColor)
    {
        switch(cardColor)
        {
            case TCardColor.ccSpade :
                return CardSuit.Spade;
            case TCardColor.ccDiamond :
                return CardSuit.Diamond;
            case TCardColor.ccClub :
                return CardSuit.Club;
            case TCardColor.ccHeart :
                return CardSuit.Heart;
            // Both joker colours collapse into the single Joker suit, so this mapping cannot be
            // reversed for jokers.
            case TCardColor.ccBlackJoker :
                return CardSuit.Joker;
            case TCardColor.ccRedJoker:
                return CardSuit.Joker;
            default :
                return CardSuit.Unknown;
        }
    }

    /// <summary>
    /// Sorts the given array in place with PokerObjComparison and returns that same array.
    /// </summary>
    public static object[] OrderByObjHash(this object[] pokers)
    {
        Array.Sort(pokers, PokerObjComparison);
        return pokers;
    }

    public static bool HasId(this ICardObject cardObject, object id)
    {
        if (cardObject != null)
        {
            // id must be non-null, because Equals is called on it. The match uses object.Equals,
            // so a boxed id of a different numeric type from the stored one does not match.
            return id.Equals(cardObject.CardContext.GetCardId());
        }
        // A null card object never has an id.
        return false;
    }
}
}
