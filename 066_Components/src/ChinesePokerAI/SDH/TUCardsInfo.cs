/*
 * Describes a card combination by rank alone: a main block of straightLength consecutive ranks
 * counting down from mainUCard, each repeated repeatCount times, plus kicker ranks in ofUCards.
 * getUCardsInfoFromCardsInfo derives this shape from a classified TCardsInfo, and getUCards
 * expands it back into a rank list. The comparison methods decide equality, or which play beats
 * another, while ignoring kickers.
 */
using ChinesePokerAI;

namespace ChinesePokerAI.SDH
{
    public class TUCardsInfo
    {
        public TSDHUCardNo[] ofUCards;
        public TCardCombination type;
        public TSDHUCardNo mainUCard; // maxUCard
        public byte straightLength;
        public byte repeatCount;
        public byte biggerCount;

        /// <summary>
        /// The doubled braces print literal braces around the fields.
        /// </summary>
        public override string ToString()
        {
            return string.Format("TUCardsInfo:{{type:{0},mainUCard:{1},ucards:[{2}]}}", type, AiUnits.ucardNoToChar(mainUCard),AiUnits.ucardNosToString(getUCards()));
        }
        public TUCardsInfo() { }
        /// <summary>
        /// Clones ofUCards so the copy and the source do not share the kicker array; a null source
        /// array stays null.
        /// </summary>
        public TUCardsInfo(TUCardsInfo info)
        {
            if (this != info)
            {
                if (info.ofUCards != null)
                {
                    this.ofUCards = (TSDHUCardNo[])info.ofUCards.Clone();
                }
                this.type = info.type;
                this.mainUCard = info.mainUCard;
                this.straightLength = info.straightLength;
                this.repeatCount = info.repeatCount;
                this.biggerCount = info.biggerCount;
            }
        }
        /// <summary>
        /// Example: mainUCard value 7, straightLength 2, repeatCount 3 and ofUCards [a, b] expand
        /// to [7,7,7,6,6,6,a,b]. The array length comes from allCardsCount.
        /// </summary>
        public TSDHUCardNo[] getUCards()
        {
            TSDHUCardNo[] ucards = new TSDHUCardNo[this.allCardsCount];
            for (byte i = 0; i < straightLength; i++)
            {
                TSDHUCardNo uno = (TSDHUCardNo)((int)mainUCard - i);
                for (byte j = 0; j < repeatCount; j++)
                {
                    ucards[i * repeatCount + j] = uno;
                }
            }
            for (int i = 0; i < subCardsCount; i++)
            {
                ucards[repeatCount * straightLength + i] = ofUCards[i];
            }
            return ucards;
        }
        public int subCardsCount
        {
            get
            {
                int count = 0;
                if (ofUCards != null)
                {
                    count = ofUCards.Length;
                }
                return count;
            }
        }
        public int allCardsCount
        {
            get
            {
                return repeatCount * straightLength + subCardsCount;
            }
        }
        /// <summary>
        /// Starting from mainUCard covers the main block, since the block counts down from it; only
        /// kickers can be higher.
        /// </summary>
        public TSDHUCardNo getMaxUCardNoInAllCards()
        {
            TSDHUCardNo maxUCardInAll = mainUCard;
            if (ofUCards != null)
            {
                foreach (TSDHUCardNo uno in ofUCards)
                {
                    if (uno > maxUCardInAll)
                    {
                        maxUCardInAll = uno;
                    }
                }
            }
            return maxUCardInAll;
        }

        /// <summary>
        /// Kickers are ignored, so two plays of the same type and shape on the same main rank are
        /// equal whatever they carry.
        /// </summary>
        public static bool isEqualIgnoreSubs(TUCardsInfo info1, TUCardsInfo info2)
        {
            if ((info1.type == info2.type) &&
                (info1.mainUCard == info2.mainUCard) &&
                (info1.straightLength == info2.straightLength) &&
                (info1.repeatCount == info2.repeatCount))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Types not listed below keep repeatCount and straightLength at 1. The divisor for
        /// straightLength is the card count of one unit, main cards plus kickers: 4 for a triple
        /// with a single and 5 for a triple with a pair.
        /// </summary>
        public static TUCardsInfo getUCardsInfoFromCardsInfo(TCardsInfo info)
        {
            TUCardsInfo ucardsInfo = new TUCardsInfo();
            ucardsInfo.type = info.type;
            ucardsInfo.mainUCard = info.mainUCard;
            ucardsInfo.ofUCards = null;
            ucardsInfo.straightLength = 1;
            ucardsInfo.repeatCount = 1;
            if (info.type == TCardCombination.cbPair || info.type == TCardCombination.cbChopsticks)
            {
                ucardsInfo.repeatCount = 2;
                ucardsInfo.straightLength = (byte)(info.cards.Length / ucardsInfo.repeatCount);
            }
            else if (info.type == TCardCombination.cbTriple || info.type == TCardCombination.cbTriples ||
                    info.type == TCardCombination.cbTripleOfSingle || info.type == TCardCombination.cbTripleOfPair ||
                    info.type == TCardCombination.cbTriplesOfSingle || info.type == TCardCombination.cbTriplesOfPair)
            {
                ucardsInfo.repeatCount = 3;
                if (info.type == TCardCombination.cbTripleOfSingle || info.type == TCardCombination.cbTriplesOfSingle)
                {
                    ucardsInfo.straightLength = (byte)(info.cards.Length / 4);
                }
                else if (info.type == TCardCombination.cbTripleOfPair || info.type == TCardCombination.cbTriplesOfPair)
                {
                    ucardsInfo.straightLength = (byte)(info.cards.Length / 5);
                }
                else{
                    ucardsInfo.straightLength = (byte)(info.cards.Length / 3);
                }
            }
            else if (info.type == TCardCombination.cbBomb || info.type == TCardCombination.cbFourOfTowSingle
                     || info.type == TCardCombination.cbFourOfTowPair)
            {
                ucardsInfo.repeatCount = 4;
                ucardsInfo.straightLength = 1;
            }
            else if (info.type == TCardCombination.cbSingle || info.type == TCardCombination.cbRocket ||
                    info.type == TCardCombination.cbStraight)
            {
                ucardsInfo.repeatCount = 1;
                ucardsInfo.straightLength = (byte)(info.cards.Length / ucardsInfo.repeatCount);
            }

            // Whatever the main block does not use becomes kickers. Example: 8 cards of
            // cbTriplesOfSingle give straightLength 8 / 4 = 2 and 8 - 3*2 = 2 kickers. The
            // four-with-kickers types keep straightLength 1 and have the length minus 4 as
            // kickers. With no leftover, ofUCards stays null.
            var subCardsCount = info.cards.Length - ucardsInfo.repeatCount * ucardsInfo.straightLength;

            if (subCardsCount > 0)
            {
                ucardsInfo.ofUCards = new TSDHUCardNo[subCardsCount];
            }

            if (ucardsInfo.ofUCards != null)
            {
                byte[] cardsCount = AiCommon.counTSDHUCardNos(info.cards);    //获取手上牌的牌值分布
                //找出去掉main前的牌值情况
                for (int i = 0; i < ucardsInfo.straightLength; i++)
                {
                    // Removes the main block from the per-rank counts, clamping to zero when a
                    // main rank holds fewer cards than repeatCount.
                    if (cardsCount[(int) ucardsInfo.mainUCard - i] >= ucardsInfo.repeatCount)
                    {
                        cardsCount[(int) ucardsInfo.mainUCard - i] -= ucardsInfo.repeatCount;
                    }
                    else
                    {
                        cardsCount[(int) ucardsInfo.mainUCard - i] = 0;
                    }
                }
                // The leftover counts are written in ascending rank order, capped at the kicker
                // count. Example: ranks 5,5,5,4,4,4,9,2 with main 5 leave 2 and 9, so ofUCards is
                // [2, 9].
                int index = 0;
                for (int i = 0; i < cardsCount.Length; i++)
                {
                    if (cardsCount[i] > 0)
                    {
                        for (int j = 0; j < cardsCount[i]; j++)
                        {
                            if (index < ucardsInfo.ofUCards.Length)
                            {
                                ucardsInfo.ofUCards[index] = (TSDHUCardNo) i;
                                index++;
                            }
                        }
                    }
                }
            }
            return ucardsInfo;
        }

        /// <summary>
        /// Returns whether this play beats info. With the same type and shape, a strictly higher
        /// mainUCard is needed. When both are rockets or bombs of differing shape, mainUCard
        /// decides. A rocket or bomb beats any other play, and everything else, ties included,
        /// gives false.
        /// </summary>
        public bool isBiggerThanSpecialInfoIgnoreSubs(TUCardsInfo info)
        {
            if ((info.type == type) && (info.straightLength == straightLength) && (info.repeatCount == repeatCount))
            {
                if (mainUCard > info.mainUCard)
                {
                    return true;
                }
            }
            else if ((type == TCardCombination.cbRocket || type == TCardCombination.cbBomb) &&
                     (info.type == TCardCombination.cbRocket || info.type == TCardCombination.cbBomb))
            {
                if (mainUCard > info.mainUCard)
                {
                    return true;
                }
            }
            else if (type == TCardCombination.cbRocket || type == TCardCombination.cbBomb)
            {
                return true;
            }
            return false;
        }
    }
}
