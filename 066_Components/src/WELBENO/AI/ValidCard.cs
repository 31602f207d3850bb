/*
 * Parses one play rule sent by the server and checks a candidate set of cards against it, using
 * the rank helpers in AIUtils.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ChinesePokerAI;

namespace WELBENO.AI
{
  public struct ValidCard
  {
    public TSITUANUCardNo Card;
    public int Count;

    /// <summary>
    /// Reads a rule by its first character. "B4" sets Count 4 with ucAnyMore. "R02A" reads two
    /// count digits and then a rank, giving Count 2 of rank 'A', while "R02" gives ucAnySame. 'Y'
    /// or 'Z' means the four-card ucYYYZ set. Any other leading character leaves the fields
    /// unchanged.
    /// </summary>
    public void Parse(string str)
    {
      switch (str[0])
      {
        case 'B':
          this.Count = int.Parse(str.Substring(1));
          this.Card = TSITUANUCardNo.ucAnyMore;
          break;
        case 'R':
          this.Count = int.Parse(str.Substring(1, 2));
          this.Card = str.Length > 3 ? AIUtils.char2UCardNo(str[3]) : TSITUANUCardNo.ucAnySame;
          break;
        case 'Y':
          this.Count = 4;
          this.Card = TSITUANUCardNo.ucYYYZ;
          break;
        case 'Z':
          this.Count = 4;
          this.Card = TSITUANUCardNo.ucYYYZ;
          break;
      }
    }

    public bool Valid(TCardNo[] cards)
    {
      // The joker set needs exactly four cards: three ucY and one ucZ.
      if (this.Card == TSITUANUCardNo.ucYYYZ)
        return cards.Length == 4 && Enumerable.Count<TCardNo>(cards, c => AIUtils.no2stuno(c) == TSITUANUCardNo.ucZ) == 1 && Enumerable.Count<TCardNo>(cards, c => AIUtils.no2stuno(c) == TSITUANUCardNo.ucY) == 3;
      // ucAnyMore accepts Count cards or more; every other rule needs exactly Count.
      if (cards.Length < this.Count)
        return false;
      if (this.Card != TSITUANUCardNo.ucAnyMore && cards.Length != this.Count)
        return false;
      int startIndex = 0;
      TSITUANUCardNo card = this.Card;
      // For the two wildcards the first card's rank becomes the target. With ucAnyMore and Count
      // 3, [5,5,5,5] passes and [5,5,6] fails.
      if (this.Card == TSITUANUCardNo.ucAnyMore || this.Card == TSITUANUCardNo.ucAnySame)
      {
        startIndex = 1;
        card = AIUtils.no2stuno(cards[0]);
      }
      for (int index = startIndex; index < cards.Length; ++index)
      {
        if (AIUtils.no2stuno(cards[index]) != card)
          return false;
      }
      return true;
    }
  }
}
