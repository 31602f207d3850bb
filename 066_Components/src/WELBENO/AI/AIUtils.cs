/*
 * Maps card characters and card numbers onto TSITUANUCardNo ranks using two parallel 16-entry
 * tables. It also tests ranks against the wildcard patterns that ValidCard uses.
 */
using System;
using ChinesePokerAI;

namespace WELBENO.AI
{
  public class AIUtils
  {
    private static char[] pointTable = new char[16]{ '-', '3', '4', '5', '6', '7', '8', '9', 'T', 'J', 'Q', 'K', 'A', '2', 'Y', 'Z' };
    private static TSITUANUCardNo[] ucardNoTable = new TSITUANUCardNo[16]{ TSITUANUCardNo.ucError, TSITUANUCardNo.uc3, TSITUANUCardNo.uc4, TSITUANUCardNo.uc5, TSITUANUCardNo.uc6, TSITUANUCardNo.uc7, TSITUANUCardNo.uc8, TSITUANUCardNo.uc9, TSITUANUCardNo.ucT, TSITUANUCardNo.ucJ, TSITUANUCardNo.ucQ, TSITUANUCardNo.ucK, TSITUANUCardNo.ucA, TSITUANUCardNo.uc2, TSITUANUCardNo.ucY, TSITUANUCardNo.ucZ };

    public static TSITUANUCardNo char2UCardNo(char c)
    {
      // The character's position in pointTable is cast straight to the enum, so 'T' gives 8 and
      // 'A' gives 12; a character not in the table gives -1 from Array.IndexOf.
      return (TSITUANUCardNo) Array.IndexOf<char>(AIUtils.pointTable, c);
    }

    public static TSITUANUCardNo no2stuno(TCardNo c)
    {
      // The value from CardsCommon.no2uno is used as an index into ucardNoTable, so it must lie in
      // 0..15.
      return AIUtils.ucardNoTable[(int) CardsCommon.no2uno(c)];
    }

    public static bool contains(TSITUANUCardNo card1, TSITUANUCardNo card2)
    {
      // card1 is the pattern: ucAnyMore and ucAnySame match any card, ucYYYZ matches ucY or ucZ,
      // and any other value needs an exact match. Because && binds tighter than ||, the joker test
      // is grouped correctly.
      return card1 == TSITUANUCardNo.ucAnyMore || card1 == TSITUANUCardNo.ucAnySame || card1 == TSITUANUCardNo.ucYYYZ && (card2 == TSITUANUCardNo.ucY || card2 == TSITUANUCardNo.ucZ) || card1 == card2;
    }

    public static bool isJoker(TSITUANUCardNo c)
    {
      return c == TSITUANUCardNo.ucY || c == TSITUANUCardNo.ucZ;
    }
  }
}
