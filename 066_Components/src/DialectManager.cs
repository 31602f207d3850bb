/*
 * Turns a played card combination and its key card into the text key used to choose a spoken voice
 * clip, and holds fixed keys for other voice lines. Singles and pairs name the card's rank, and
 * jokers and joker pairs get their own phrases. Families of combinations share one phrase. A
 * combination not listed yields an empty string, which callers treat as nothing to say.
 */
using System.Collections.Generic;
using ChinesePokerAI;


public static class DialectManager
{
    /// <summary>
    /// These ranks are spoken as letters; any other rank falls back to its number.
    /// </summary>
    private static readonly Dictionary<int, string> _cardValueToDescription = new Dictionary<int, string>
    {
        {1, "A"}, {11, "J"}, {12, "Q"}, {13, "K"}
    };

    /// <summary>
    /// 音效
    /// </summary>
    public class AudioName
    {
        public const string Win = "赢了";
        public const string BaoPai = "包牌";
        public const string BaoPian = "报单";
    }

    internal static string CardTypeToDescription(TCardCombination cardType, ChinesePokerAI.TCardNo keyCardNo)
    {
        string cardDesc = string.Empty;
        switch (cardType)
        {
            case TCardCombination.cbUnknown:
                cardDesc = "不要";
                break;

            case TCardCombination.cbSingle:
            case TCardCombination.cbPair:
				if (cardType == TCardCombination.cbPair) {
					// A pair of jokers returns one phrase, whichever joker is the key card.
					if (keyCardNo == TCardNo.crRedJoker || keyCardNo == TCardNo.crBlackJoker) {
						return "一对王";
					}
				}

                if (keyCardNo == TCardNo.crRedJoker) return "大王";
                if (keyCardNo == TCardNo.crBlackJoker) return "小王";

                // The rank is the card number mod 13, with 0 mapped to 13. Card number 14 gives 1,
                // spoken as A; 26 gives 0, then 13, spoken as K.
                var cardValue = (int) keyCardNo % 13;
                if (cardValue == 0) cardValue = 13;

                string str;
                var desc = _cardValueToDescription.TryGetValue(cardValue, out str) ? str : cardValue.ToString();
                cardDesc = cardType == TCardCombination.cbPair ? "对" + desc : desc;
                break;

            case TCardCombination.cbStraight:
                cardDesc = "顺子";
                break;

            case TCardCombination.cbChopsticks:
                cardDesc = "连对";
                break;

            case TCardCombination.cbTripleOfPair:
                cardDesc = "三带二";
                break;

            case TCardCombination.cbBomb:
                cardDesc = "炸弹";
                break;

            case TCardCombination.cbTriples:
            case TCardCombination.cbTriplesOfSingle:
            case TCardCombination.cbTriplesOfPair:
            case TCardCombination.cbTriplesOfWing:
                cardDesc = "飞机带翅膀";
                break;
            case TCardCombination.cbTripleOfSingle:
                cardDesc = "三带一";
                break;

            case TCardCombination.cbFourOfThree:
                cardDesc = "4带三";
                break;

            case TCardCombination.cbFourOfTowSingle:
            case TCardCombination.cbFourOfTowPair:
                cardDesc = "4带二";
                break;
        }

        return cardDesc;
    }
}
