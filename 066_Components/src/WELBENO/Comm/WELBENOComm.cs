/*
 * Defines the messages for this game's room channel: Req structs are sent and Resp structs are
 * received. Each struct carries the game.welbeno.comm channel and its own CommHeader tag. Requests
 * hand their fields in a fixed order to CommHelper.Assemble, so the argument order is the wire
 * order. Responses implement Parse over a list of string fields, reading their own data from index
 * 2 onward. They convert with int.Parse, SysImport.strToBool and the GameImport card helpers, so a
 * malformed field throws instead of being skipped. DaPaiSelect turns its rules field into
 * ValidCard entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ChinesePokerAI;
using GameBase;
using WELBENO.AI;

namespace WELBENO.Comm
{
  public class Req
  {
    [EventQueueMessage("", "game.welbeno.comm"), CommHeader("<cg_Da_Pai>")]
    public struct DaPai : IRequest
    {
      public string roomId;
      public int controlSeatIndex;
      public int seatIndex;
      public string key;
      public TCardNo[] cards;

      public DaPai(string roomId, int ctrlSeatIdx, int seatIdx, string key, TCardNo[] cards)
      {
        this.roomId = roomId;
        this.controlSeatIndex = ctrlSeatIdx;
        this.seatIndex = seatIdx;
        this.key = key;
        this.cards = cards;
      }

      public List<string> Assemble(long ticks)
      {
        // Wire order is room, control seat, seat, key, then all cards joined into one string by
        // GameImport.cardNoArrayToString.
        return CommHelper.Assemble(this, (object) this.roomId, (object) this.controlSeatIndex, (object) this.seatIndex, (object) this.key, (object) GameImport.cardNoArrayToString(this.cards));
      }
    }

    [EventQueueMessage("", "game.welbeno.comm"), CommHeader("<cg_Null_Pai>")]
    public struct NullPai : IRequest
    {
      public string roomId;
      public int controlSeatIndex;
      public int seatIndex;
      public string key;

      public NullPai(string roomId, int ctrlSeatIdx, int seatIdx, string key)
      {
        this.roomId = roomId;
        this.controlSeatIndex = ctrlSeatIdx;
        this.seatIndex = seatIdx;
        this.key = key;
      }

      public List<string> Assemble(long ticks)
      {
        // Same leading four fields as DaPai, but with no cards field.
        return CommHelper.Assemble(this, (object) this.roomId, (object) this.controlSeatIndex, (object) this.seatIndex, (object) this.key);
      }
    }

    [EventQueueMessage("", "game.welbeno.comm"), CommHeader("<cg_Liang_Pai_Question_Select>")]
    public struct LiangPaiQuestionSelect : IRequest
    {
      public string roomId;
      public int seatIndex;
      public ShowHandCardType type;

      public List<string> Assemble(long ticks)
      {
        // The enum goes out as its integer value.
        return CommHelper.Assemble(this, (object) this.roomId, (object) this.seatIndex, (object) (int) this.type);
      }
    }

    [EventQueueMessage("", "game.welbeno.comm"), CommHeader("<cg_Liang_Pai_Select>")]
    public struct LiangPaiSelect : IRequest
    {
      public string roomId;
      public int seatIndex;
      public bool showSelf;

      public List<string> Assemble(long ticks)
      {
        // The bool is sent as text from SysImport.boolToStr and read back elsewhere with
        // SysImport.strToBool.
        return CommHelper.Assemble(this, (object) this.roomId, (object) this.seatIndex, (object) SysImport.boolToStr(this.showSelf));
      }
    }

    [EventQueueMessage("", "game.welbeno.comm"), CommHeader("<cg_Pop_Question_Select>")]
    public struct PopQuestionSelect : IRequest
    {
      public string roomId;
      public int seatIndex;
      public PopQuestionType type;

      public List<string> Assemble(long ticks)
      {
        // Sends the enum as an int, matching the int.Parse cast used by Resp.PopQuestion.
        return CommHelper.Assemble(this, (object) this.roomId, (object) this.seatIndex, (object) (int) this.type);
      }
    }

    [EventQueueMessage("", "game.welbeno.comm"), CommHeader("<cg_Pop_Answer_Select>")]
    public struct PopAnswerSelect : IRequest
    {
      public string roomId;
      public int seatIndex;
      public PopAnswerType type;

      public List<string> Assemble(long ticks)
      {
        // Sends the enum as an int, matching the int.Parse cast used by Resp.PopAnswer.
        return CommHelper.Assemble(this, (object) this.roomId, (object) this.seatIndex, (object) (int) this.type);
      }
    }
  }

  public class Resp
  {
    [EventQueueMessage("", "game.welbeno.comm"), CommHeader("<sg_Fan_Pai>")]
    public struct FanPai : IResponse
    {
      public TCardNo card;

      public void Parse(List<string> strList, long ticks)
      {
        // The card arrives as its integer TCardNo value.
        this.card = (TCardNo) int.Parse(strList[2]);
      }
    }

    [EventQueueMessage("", "game.welbeno.comm"), CommHeader("<sg_Fa_Pai>")]
    public struct FaPai : IResponse
    {
      public int seatIndex;
      public TCardNo[] cards;

      public void Parse(List<string> strList, long ticks)
      {
        this.seatIndex = int.Parse(strList[2]);
        // Cards are read from the list starting at index 3, unlike Dun, which parses them from the
        // single field at index 4.
        this.cards = GameImport.stringListToCardNoArray(strList, 3);
      }
    }

    [EventQueueMessage("", "game.welbeno.comm"), CommHeader("<sg_Dun>")]
    public struct Dun : IResponse
    {
      public int seatIndex;
      public int count;
      public TCardNo[] cards;

      public void Parse(List<string> strList, long ticks)
      {
        this.seatIndex = int.Parse(strList[2]);
        // count is read as its own field and is not derived from the length of cards.
        this.count = int.Parse(strList[3]);
        this.cards = GameImport.stringToCardNoArray(strList[4]);
      }
    }

    [EventQueueMessage("", "game.welbeno.comm"), CommHeader("<sg_Xia_Yu>")]
    public struct XiaYu : IResponse
    {
      public int[] seatIndex;
      public int[] moneyChange;

      public void Parse(List<string> strList, long ticks)
      {
        // The field holds alternating seat and amount values separated by ';'. For example,
        // "0;10;1;-10" gives seats [0,1] and changes [10,-10]. An unpaired trailing value is
        // dropped by the integer division.
        string[] strArray = strList[2].Split(';');
        int length = strArray.Length / 2;
        this.seatIndex = new int[length];
        this.moneyChange = new int[length];
        for (int index = 0; index < length; ++index)
        {
          this.seatIndex[index] = int.Parse(strArray[index * 2]);
          this.moneyChange[index] = int.Parse(strArray[index * 2 + 1]);
        }
      }
    }

    [EventQueueMessage("", "game.welbeno.comm"), CommHeader("<sg_Final_Money>")]
    public struct FinalMoney : IResponse
    {
      public int[] seatIndexes;
      public long[] moneys;

      public long GetMoneyBySeatIndex(int seatIndex)
      {
        // Linear search over the two parallel arrays.
        for (int index = 0; index < this.seatIndexes.Length; ++index)
        {
          if (this.seatIndexes[index] == seatIndex)
            return this.moneys[index];
        }
        // A seat that is not present is logged through DebugWrapper and reported as 0.
        DebugWrapper.LogException((Exception) new IndexOutOfRangeException("FinalMoney.GetMoneyBySeatIndex"));
        return 0;
      }

      public void Parse(List<string> strList, long ticks)
      {
        // Same seat;amount pairing as XiaYu, but amounts are parsed as long.
        string[] strArray = strList[2].Split(';');
        int length = strArray.Length / 2;
        this.seatIndexes = new int[length];
        this.moneys = new long[length];
        for (int index = 0; index < length; ++index)
        {
          this.seatIndexes[index] = int.Parse(strArray[index * 2]);
          this.moneys[index] = long.Parse(strArray[index * 2 + 1]);
        }
      }
    }

    [EventQueueMessage("", "game.welbeno.comm"), CommHeader("<sg_Da_Pai_Select>")]
    public struct DaPaiSelect : IResponse
    {
      public int controlSeatIndex;
      public int seatIndex;
      public string key;
      public bool isRoundLeader;
      public List<ValidCard> ValidCards;

      public bool IsSelf
      {
        get
        {
          // True when the seat asked to play is also the controlling seat.
          return this.controlSeatIndex == this.seatIndex;
        }
      }

      public void Parse(List<string> strList, long ticks)
      {
        this.controlSeatIndex = int.Parse(strList[2]);
        this.seatIndex = int.Parse(strList[3]);
        this.key = strList[4];
        // Fields 2 to 5 are read in order before the optional rules field.
        this.isRoundLeader = SysImport.strToBool(strList[5]);
        // An empty rules field returns early and leaves ValidCards null, so readers must allow for
        // that.
        if (string.IsNullOrEmpty(strList[6]))
          return;
        // Rules are separated by '|'. Empty pieces, such as the one after a trailing '|', are
        // skipped, so ValidCard.Parse never reads str[0] of an empty string.
        string[] strArray = strList[6].Split('|');
        this.ValidCards = new List<ValidCard>(strArray.Length);
        foreach (string str in strArray)
        {
          if (!string.IsNullOrEmpty(str))
          {
            ValidCard validCard = new ValidCard();
            validCard.Parse(str);
            this.ValidCards.Add(validCard);
          }
        }
      }
    }

    [EventQueueMessage("", "game.welbeno.comm"), CommHeader("<sg_Da_Pai>")]
    public struct DaPai : IResponse
    {
      public int seatIndex;
      public TSITUANUCardNo uCardType;
      public TCardNo[] cards;

      public void Parse(List<string> strList, long ticks)
      {
        this.seatIndex = int.Parse(strList[2]);
        this.cards = GameImport.stringToCardNoArray(strList[3]);
        int patternCode = int.Parse(strList[4]);
        // Codes below 12 take the rank of the first card, so cards must be non-empty. Code 12 sets
        // ucY, 13 sets ucYYYZ, and any other code throws.
        if (patternCode < 12)
        {
          this.uCardType = AIUtils.no2stuno(this.cards[0]);
        }
        else
        {
          if (patternCode == 12)
          {
            this.uCardType = TSITUANUCardNo.ucY;
            return;
          }
          if (patternCode != 13)
            throw new Exception("Parse Failed!");
          this.uCardType = TSITUANUCardNo.ucYYYZ;
        }
      }
    }

    [EventQueueMessage("", "game.welbeno.comm"), CommHeader("<sg_Null_Pai>")]
    public struct NullPai : IResponse
    {
      public int seatIndex;

      public void Parse(List<string> strList, long ticks)
      {
        this.seatIndex = int.Parse(strList[2]);
      }
    }

    [EventQueueMessage("", "game.welbeno.comm"), CommHeader("<sg_Pai_Fen>")]
    public struct PaiFen : IResponse
    {
      public int score;

      public void Parse(List<string> strList, long ticks)
      {
        this.score = int.Parse(strList[2]);
      }
    }

    [EventQueueMessage("", "game.welbeno.comm"), CommHeader("<sg_Da_Pai_Result>")]
    public struct DaPaiResult : IResponse
    {
      public int winnerSeatIndex;
      public bool hasScore;
      public TCardNo[] scoreCards;

      public void Parse(List<string> strList, long ticks)
      {
        this.winnerSeatIndex = int.Parse(strList[2]);
        this.hasScore = SysImport.strToBool(strList[3]);
        // scoreCards is filled only when hasScore is true; otherwise it keeps its default null.
        if (!this.hasScore)
          return;
        this.scoreCards = GameImport.stringToCardNoArray(strList[4]);
      }
    }

    [EventQueueMessage("", "game.welbeno.comm"), CommHeader("<sg_Achievement>")]
    public struct Achievement : IResponse
    {
      public int seatIndex;
      public int score;

      public void Parse(List<string> strList, long ticks)
      {
        this.seatIndex = int.Parse(strList[2]);
        this.score = int.Parse(strList[3]);
      }
    }

    [EventQueueMessage("", "game.welbeno.comm"), CommHeader("<sg_CardCount_Hint>")]
    public struct CardCountHint : IResponse
    {
      public int seatIndex;
      public int lastCardCount;
      public int youLevel;

      public void Parse(List<string> strList, long ticks)
      {
        this.seatIndex = int.Parse(strList[2]);
        this.lastCardCount = int.Parse(strList[3]);
        // Three integers in order: seat, last card count and youLevel.
        this.youLevel = int.Parse(strList[4]);
      }
    }

    [EventQueueMessage("", "game.welbeno.comm"), CommHeader("<sg_Liang_Pai_Question_Select>")]
    public struct LiangPaiQuestionSelect : IResponse
    {
      public ShowHandCardType question;
      public int actionTimeMs;

      public bool NeedActionTime
      {
        get
        {
          // A zero or negative time means no countdown is shown.
          return this.actionTimeMs > 0;
        }
      }

      public void Parse(List<string> strList, long ticks)
      {
        this.question = (ShowHandCardType) int.Parse(strList[2]);
        this.actionTimeMs = int.Parse(strList[3]);
      }
    }

    [EventQueueMessage("", "game.welbeno.comm"), CommHeader("<sg_Liang_Pai_Question>")]
    public struct LiangPaiQuestion : IResponse
    {
      public int seatIndex;
      public ShowHandCardType type;

      public void Parse(List<string> strList, long ticks)
      {
        this.seatIndex = int.Parse(strList[2]);
        this.type = (ShowHandCardType) int.Parse(strList[3]);
      }
    }

    [EventQueueMessage("", "game.welbeno.comm"), CommHeader("<sg_Hand_Pai>")]
    public struct HandPai : IResponse
    {
      public int seatIndex;
      public bool showCard;
      public TCardNo[] cards;

      public void Parse(List<string> strList, long ticks)
      {
        this.seatIndex = int.Parse(strList[2]);
        this.showCard = SysImport.strToBool(strList[3]);
        // Cards come from one joined field at index 4, after the seat and the show flag.
        this.cards = GameImport.stringToCardNoArray(strList[4]);
      }
    }

    [EventQueueMessage("", "game.welbeno.comm"), CommHeader("<sg_Liang_Pai_Select>")]
    public struct LiangPaiSelect : IResponse
    {
      public int acceptSeatIndex;
      public int actionTimeMs;

      public void Parse(List<string> strList, long ticks)
      {
        this.acceptSeatIndex = int.Parse(strList[2]);
        this.actionTimeMs = int.Parse(strList[3]);
      }
    }

    [EventQueueMessage("", "game.welbeno.comm"), CommHeader("<sg_Liang_Pai>")]
    public struct LiangPai : IResponse
    {
      public int seatIndex;

      public void Parse(List<string> strList, long ticks)
      {
        this.seatIndex = int.Parse(strList[2]);
      }
    }

    [EventQueueMessage("", "game.welbeno.comm"), CommHeader("<sg_Pop_Question_Select>")]
    public struct PopQuestionSelect : IResponse
    {
      /// <summary>
      /// Fixed list of eight question types, held apart from the parsed flags.
      /// </summary>
      public static PopQuestionType[] allowAskTypes = new PopQuestionType[8]{ PopQuestionType.你有几张2, PopQuestionType.你有几张王, PopQuestionType.你单张多吗, PopQuestionType.你的对子多吗, PopQuestionType.你的三张多吗, PopQuestionType.我出, PopQuestionType.你出, PopQuestionType.下分 };
      public int seatIndex;
      public bool[] allowQuestion;

      public void Parse(List<string> strList, long ticks)
      {
        this.seatIndex = int.Parse(strList[2]);
        // One flag for each field after index 2, so a list of 11 fields gives 8 flags.
        this.allowQuestion = new bool[strList.Count - 3];
        for (int index = 0; index < this.allowQuestion.Length; ++index)
          this.allowQuestion[index] = SysImport.strToBool(strList[index + 3]);
      }
    }

    [EventQueueMessage("", "game.welbeno.comm"), CommHeader("<sg_Pop_Question>")]
    public struct PopQuestion : IResponse
    {
      public int seatIndex;
      public PopQuestionType type;

      public void Parse(List<string> strList, long ticks)
      {
        this.seatIndex = int.Parse(strList[2]);
        this.type = (PopQuestionType) int.Parse(strList[3]);
      }
    }

    [EventQueueMessage("", "game.welbeno.comm"), CommHeader("<sg_Pop_Answer_Select>")]
    public struct PopAnswerSelect : IResponse
    {
      /// <summary>
      /// Fixed list of five answer types, held apart from the parsed flags.
      /// </summary>
      public static PopAnswerType[] allowAnswerTypes = new PopAnswerType[5]{ PopAnswerType.一张, PopAnswerType.好的, PopAnswerType.不行, PopAnswerType.很多, PopAnswerType.一般 };
      public int seatIndex;
      public bool[] allowAnswer;

      public void Parse(List<string> strList, long ticks)
      {
        this.seatIndex = int.Parse(strList[2]);
        // Same layout as PopQuestionSelect: each field from index 3 becomes one flag.
        this.allowAnswer = new bool[strList.Count - 3];
        for (int index = 0; index < this.allowAnswer.Length; ++index)
          this.allowAnswer[index] = SysImport.strToBool(strList[index + 3]);
      }
    }

    [EventQueueMessage("", "game.welbeno.comm"), CommHeader("<sg_Pop_Answer>")]
    public struct PopAnswer : IResponse
    {
      public int seatIndex;
      public PopAnswerType type;

      public void Parse(List<string> strList, long ticks)
      {
        this.seatIndex = int.Parse(strList[2]);
        this.type = (PopAnswerType) int.Parse(strList[3]);
      }
    }

    [EventQueueMessage("", "game.welbeno.comm"), CommHeader("<sg_Base_Pai>")]
    public struct BasePai : IResponse
    {
      public TCardNo[] cards;

      public void Parse(List<string> strList, long ticks)
      {
        this.cards = GameImport.stringToCardNoArray(strList[2]);
      }
    }

    [EventQueueMessage("", "game.welbeno.comm"), CommHeader("<sg_Win_Fan>")]
    public struct WinFan : IResponse
    {
      public int winnerSeatIndex;
      public bool isShuangGuan;
      public bool isBalance;
      public int[] scores;

      public void Parse(List<string> strList, long ticks)
      {
        this.winnerSeatIndex = int.Parse(strList[2]);
        this.isShuangGuan = SysImport.strToBool(strList[3]);
        this.isBalance = SysImport.strToBool(strList[4]);
        // Scores are split on GameImport.csCardsSeparators with empty entries removed, so a
        // trailing separator adds no score.
        this.scores = Enumerable.ToArray<int>(Enumerable.Select<string, int>(strList[5].Split(GameImport.csCardsSeparators, StringSplitOptions.RemoveEmptyEntries), s => int.Parse(s)));
      }
    }

    [EventQueueMessage("", "game.welbeno.comm"), CommHeader("<sg_Win_None>")]
    public struct WinNone : IResponse
    {
      /// <summary>
      /// Has no payload; the header alone is the message.
      /// </summary>
      public void Parse(List<string> strList, long ticks)
      {
      }
    }

    [EventQueueMessage("", "game.welbeno.comm"), CommHeader("<sg_Win_None_SvMoney>")]
    public struct WinNoneMoney : IResponse
    {
      public int tax;

      public void Parse(List<string> strList, long ticks)
      {
        // Unlike the other responses here, tax is read from index 1.
        this.tax = int.Parse(strList[1]);
      }
    }
  }
}
