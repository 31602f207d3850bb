/*
 * Thin helpers over AiCommon: building a full card array, turning rank values into characters or a
 * string, and classifying cards into a combination type with its main rank.
 */
namespace ChinesePokerAI
{
    public class AiUnits
    {
        public static TCardNo[] getAllCards()
        {
            var cards=new TCardNo[54];
            getAllCards(cards);
            return cards;
        }

        public static void getAllCards(TCardNo[] cards_54)
        {
            // Fills position i with card value i + 1, so an array of any length gets 1..Length;
            // the parameterless overload uses 54.
            for (int i = cards_54.Length-1; i >=0 ; i--)
            {
                cards_54[i] = (TCardNo) (i + 1);
            }
        }

        public static char ucardNoToChar(TPDKUCardNo ucardNo)
        {
            return AiCommon.ucardNoToChar[(int)ucardNo];
        }

        public static string ucardNosToString(TPDKUCardNo[] ucardNos)
        {
            return AiCommon.toString(ucardNos);
        }
        public static void getCardsType(TCardNo[] cards, out TCardCombination type, out TPDKUCardNo mainUCard)
        {
            AiCommon.getCardsInfo(cards,out type,out mainUCard);
        }
    }
}
