/*
 * Defines the mahjong messages as string lists. Req structs build one from a player action through
 * CommHelper.Assemble. Resp structs read their payload from index 2 onward. Their CommHeader tags
 * start with cg_ for requests, and with sg_ or sh_ for responses. Two separate static useActionKey
 * flags decide whether an action key is written on the Req side or expected on the Resp side.
 * Since fields are positional, toggling a flag shifts every field after the key.
 */
using System.Collections.Generic;
using System.Linq;
using GameBase;
using static GameBase.EventQueue;
using LitJson;
using Nornerio.ClojureTool;
using static GameBase.SysImport;

namespace Mahjong.Messages
{
  public class Req
  {
    /// <summary>
    /// Static, so it switches every request type at once. When false, requests that carry an
    /// actionKey leave it out and later fields move one slot earlier. It is independent of
    /// Resp.useActionKey.
    /// </summary>
    public static bool useActionKey = true;

    [CommHeader("<cg_Dice_Select>")]
    [EventQueueMessage("", "game.mahjong.comm")]
    public struct DiceSelect : IRequest
    {
      public string roomName;
      public int seatIdx;

      public List<string> Assemble(long ticks)
      {
        return CommHelper.Assemble(this, roomName, seatIdx);
      }
    }
        
    [CommHeader("<cg_Da_Pai>")]
    [EventQueueMessage("", "game.mahjong.comm")]
    public struct DaPai : IRequest
    {
      public string roomName;
      public int seatIndex;
      public int tileCode;

      public List<string> Assemble(long ticks)
      {
        return CommHelper.Assemble(this, roomName, seatIndex, tileCode);
      }
    }

    [CommHeader("<cg_Null_Pai>")]
    [EventQueueMessage("", "game.mahjong.comm")]
    public struct NullPai : IRequest
    {
      public string roomName;
      public int seatIndex;
      public int actionKey;

      public List<string> Assemble(long ticks)
      {
        // Without the key only room and seat are sent; actionKey is ignored.
        if (!Req.useActionKey) {
          return CommHelper.Assemble(this, roomName, seatIndex);
        }

        return CommHelper.Assemble(this, roomName, seatIndex, actionKey);
      }
    }

    [CommHeader("<cg_Pen_Pai>")]
    [EventQueueMessage("", "game.mahjong.comm")]
    public struct PengPai : IRequest
    {
      public string roomName;
      public int seatIndex;
      public int actionKey;
      public int tileCode;

      public List<string> Assemble(long ticks)
      {
        if (!Req.useActionKey) {
          return CommHelper.Assemble(this, roomName, seatIndex, tileCode);
        }

        return CommHelper.Assemble(this, roomName, seatIndex, actionKey, tileCode);
      }
    }

    [CommHeader("<cg_Eat_Pai>")]
    [EventQueueMessage("", "game.mahjong.comm")]
    public struct EatPai : IRequest
    {
      public string roomName;
      public int seatIndex;
      public int actionKey;
      public int tileCode;
      public EatFlag eatFlag;

      public List<string> Assemble(long ticks)
      {
        // Sends the bit position of the eat flag rather than the mask, e.g. a flag value of 4
        // gives log2(4) = 2. Resp.EatPai rebuilds the flag with 1 << idx. If several bits were
        // set, the float log is truncated: 6 gives 2.58, which becomes 2.
        int idx = (int)UnityEngine.Mathf.Log((byte)eatFlag, 2);

        if (!Req.useActionKey) {
          return CommHelper.Assemble(this, roomName, seatIndex, tileCode, idx);
        }

        return CommHelper.Assemble(this, roomName, seatIndex, actionKey, tileCode, idx);
      }
    }

    [CommHeader("<cg_Gang_Pai>")]
    [EventQueueMessage("", "game.mahjong.comm")]
    public struct GangPai : IRequest, IGangBuGameRequest
    {
      /// <summary>
      /// Unlike the other requests, the members here are properties; GangPai and BuZhangPai both
      /// implement IGangBuGameRequest.
      /// </summary>
      public string roomName { get; set; }
      public int seatIndex { get; set; }
      public int actionKey { get; set; }
      public GangInfo info { get; set; }

      public List<string> Assemble(long ticks)
      {
        if (!Req.useActionKey) {
          // GangInfo is flattened into its tile code followed by its type as an integer.
          return CommHelper.Assemble(this, roomName, seatIndex, info.tileCode, (int)info.type);
        }

        return CommHelper.Assemble(this, roomName, seatIndex, actionKey, info.tileCode, (int)info.type);
      }
    }

    [CommHeader("<cg_BuZhang_Pai>")]
    [EventQueueMessage("", "game.mahjong.comm")]
    public struct BuZhangPai : IRequest, IGangBuGameRequest
    {
      public string roomName { get; set; }
      public int seatIndex { get; set; }
      public int actionKey { get; set; }
      public GangInfo info { get; set; }

      /// <summary>
      /// Same field layout as GangPai; the two requests differ only in their header.
      /// </summary>
      public List<string> Assemble(long ticks)
      {
        if (!Req.useActionKey) {
          return CommHelper.Assemble(this, roomName, seatIndex, info.tileCode, (int)info.type);
        }

        return CommHelper.Assemble(this, roomName, seatIndex, actionKey, info.tileCode, (int)info.type);
      }
    }

    [CommHeader("<cg_Win_Pai>")]
    [EventQueueMessage("", "game.mahjong.comm")]
    public struct WinPai : IRequest
    {
      public string roomName;
      public int seatIndex;
      public int actionKey;
      public int tileCode;

      public List<string> Assemble(long ticks)
      {
        if (!Req.useActionKey) {
          return CommHelper.Assemble(this, roomName, seatIndex, tileCode);
        }

        return CommHelper.Assemble(this, roomName, seatIndex, actionKey, tileCode);
      }
    }

    [CommHeader("<cg_Select_HaiDi>")]
    [EventQueueMessage("", "game.mahjong.comm")]
    public struct SelectHaiDi : IRequest
    {
      public string roomName;
      public int seatIndex;
      public bool isGet;

      public List<string> Assemble(long ticks)
      {
        // The bool goes through the statically imported boolToStr; the Resp side reads such values
        // back with strToBool.
        return CommHelper.Assemble(this, roomName, seatIndex, boolToStr(isGet));
      }
    }
  }

  public class Resp
  {
    /// <summary>
    /// Read only by SelectAction.Parse. When true, an action key is expected right after the seat
    /// index, and every later field sits one position further on.
    /// </summary>
    public static bool useActionKey = true;

    [CommHeader("<sg_Dice_Select>")]
    [EventQueueMessage("", "game.mahjong.comm")]
    public struct DiceSelect : IResponse
    {
      public int seatIndex;

      public void Parse(List<string> strList, long ticks)
      {
        // Payload begins at index 2; the first two entries are skipped by every parser here.
        seatIndex = int.Parse(strList[2]);
      }
    }

    [CommHeader("<sg_Fa_Pai>")]
    [EventQueueMessage("", "game.mahjong.comm")]
    public struct FaPai : IResponse
    {
      public int seatIndex;
      public int[] tileCodes;

      public void Parse(List<string> strList, long ticks)
      {
        seatIndex = int.Parse(strList[2]);
        // Every entry from index 3 on is one tile code, so a 16-entry list yields 13 codes and a
        // 3-entry list an empty array.
        tileCodes = new int[strList.Count - 3];
        for (int i = 3; i < strList.Count; ++i) tileCodes[i - 3] = int.Parse(strList[i]);
      }
    }

    [CommHeader("<sg_Seize_Pai>")]
    [EventQueueMessage("", "game.mahjong.comm")]
    public struct SeizePai : IResponse
    {
      public int seatIndex;
      public int[] tileCodes;
      public SeizeType type;
      public bool isReadyToWin;

      public void Parse(List<string> strList, long ticks)
      {
        seatIndex = int.Parse(strList[2]);
        // All codes come packed in a single ';'-joined entry, e.g. "11;12" gives [11, 12]. An
        // empty entry makes int.Parse throw.
        tileCodes = strList[3].Split(';').Select(int.Parse).ToArray();
        type = (SeizeType)int.Parse(strList[4]);
        isReadyToWin = SysImport.strToBool(strList[5]);
      }
    }

    [CommHeader("<sg_Da_Pai>")]
    [EventQueueMessage("", "game.mahjong.comm")]
    public struct DaPai : IResponse
    {
      public int seatIndex;
      public int[] tileCodes;

      public void Parse(List<string> strList, long ticks)
      {
        seatIndex = int.Parse(strList[2]);
        // Same ';'-joined format as SeizePai, parsed through MessageHelper.
        tileCodes =  MessageHelper.ParseTileCodeList(strList[3]);
      }
    }

    [CommHeader("<sg_Select_Action>")]
    [EventQueueMessage("", "game.mahjong.comm")]
    public struct SelectAction : IResponse
    {
      public int seatIndex;
      public int actionKey;
      public int tileCode;
      public bool canPeng;
      public bool canWin;
      public EatFlag eatFlag;
      public List<GangInfo> gangList;
      public List<GangInfo> buList;

      public void Parse(List<string> strList, long ticks)
      {
        // A moving cursor is used so that the optional action key shifts all following fields
        // without separate index tables.
        int i = 2;
        seatIndex = int.Parse(strList[i++]);

        if (Resp.useActionKey) {
          actionKey = int.Parse(strList[i++]);
        }

        tileCode = int.Parse(strList[i++]);
        canPeng = SysImport.strToBool(strList[i++]);
        canWin = SysImport.strToBool(strList[i++]);
        // Here the eat flag arrives as the mask itself, unlike EatPai, whose response sends a bit
        // index.
        eatFlag = (EatFlag)(byte)int.Parse(strList[i++]);

        // The gang and bu lists are optional trailing entries; a missing entry yields an empty
        // list. The bu list is read only after a gang entry, so it cannot be sent alone.
        ParseGangInfos(out gangList, strList.Count > i ? strList[i++] : null);
        ParseGangInfos(out buList, strList.Count > i ? strList[i++] : null);
      }

      /// <summary>
      /// Expects flat ';'-separated pairs of tile code and type, e.g. "21;1;23;2" gives (21, type
      /// 1) and (23, type 2). Empty pieces are dropped, so "" or a trailing ';' adds nothing. An
      /// odd number of pieces makes the last pair read past the array and throw.
      /// </summary>
      private void ParseGangInfos(out List<GangInfo> list, string str)
      {
        list = new List<GangInfo>();
        if (str == null) return;

        string[] strGangInfoParts = str.Split(new[] { ";" }, System.StringSplitOptions.RemoveEmptyEntries);

        for (int node = 0; node < strGangInfoParts.Length; node += 2)
        {
          GangInfo info = new GangInfo(int.Parse(strGangInfoParts[node]), (GangInfo.Type)int.Parse(strGangInfoParts[node + 1]));
          list.Add(info);
        }
      }
    }

    [CommHeader("<sg_Select_Action_Cancel>")]
    [EventQueueMessage("", "game.mahjong.comm")]
    public struct SelectActionCancel : IResponse
    {
      public int seatIndex;

      public void Parse(List<string> strList, long ticks)
      {
        seatIndex = int.Parse(strList[2]);
      }
    }

    [CommHeader("<sg_Pen_Pai>")]
    [EventQueueMessage("", "game.mahjong.comm")]
    public struct PengPai : IResponse
    {
      public int seatIndex;
      public int tileCode;

      public void Parse(List<string> strList, long ticks)
      {
        seatIndex = int.Parse(strList[2]);
        tileCode = int.Parse(strList[3]);
      }
    }

    [CommHeader("<sg_Eat_Pai>")]
    [EventQueueMessage("", "game.mahjong.comm")]
    public struct EatPai : IResponse
    {
      public int seatIndex;
      public int tileCode;
      public EatFlag eatFlag;

      public void Parse(List<string> strList, long ticks)
      {
        seatIndex = int.Parse(strList[2]);
        tileCode = int.Parse(strList[3]);
        var idx = int.Parse(strList[4]);
        // Inverse of the request side: index 2 becomes 1 << 2 = 4.
        eatFlag = (EatFlag)(byte)(1 << idx);
      }
    }

    [CommHeader("<sg_Gang_Pai>")]
    [EventQueueMessage("", "game.mahjong.comm")]
    public struct GangPai : IResponse, IGangBuGameMessage
    {
      public int seatIndex { get; set; }
      public GangInfo info { get; set; }

      public void Parse(List<string> strList, long ticks)
      {
        seatIndex = int.Parse(strList[2]);
        // The tile code is read before the type, the same order GangPai requests write them.
        info = new GangInfo(int.Parse(strList[3]), (GangInfo.Type)int.Parse(strList[4]));
      }
    }

    [CommHeader("<sg_BuZhang_Pai>")]
    [EventQueueMessage("", "game.mahjong.comm")]
    public struct BuZhangPai : IResponse, IGangBuGameMessage
    {
      public int seatIndex { get; set; }
      public GangInfo info { get; set; }

      public void Parse(List<string> strList, long ticks)
      {
        seatIndex = int.Parse(strList[2]);
        info = new GangInfo(int.Parse(strList[3]), (GangInfo.Type)int.Parse(strList[4]));
      }
    }

    [CommHeader("<sg_Listening_State>")]
    [EventQueueMessage("", "game.mahjong.comm")]
    public struct ListeningState : IResponse
    {
      public int seatIndex;
      public bool isReadyToWin;

      public void Parse(List<string> strList, long ticks)
      {
        seatIndex = int.Parse(strList[2]);
        isReadyToWin = SysImport.strToBool(strList[3]);
      }
    }

    [CommHeader("<sg_Select_HaiDi>")]
    [EventQueueMessage("", "game.mahjong.comm")]
    public struct SelectHaiDi : IResponse
    {
      public int seatIndex;
      public long countdownMs;

      public void Parse(List<string> strList, long ticks)
      {
        seatIndex = int.Parse(strList[2]);
        // The countdown is parsed as a long, not an int.
        countdownMs = long.Parse(strList[3]);
      }
    }

    [CommHeader("<sg_Select_HaiDi_Result>")]
    [EventQueueMessage("", "game.mahjong.comm")]
    public struct SelectHaiDiResult : IResponse
    {
      public int tileCode;
      public bool isGet;
      public int getterSeatIndex;

      public void Parse(List<string> strList, long ticks)
      {
        tileCode = int.Parse(strList[2]);
        isGet = SysImport.strToBool(strList[3]);
        getterSeatIndex = int.Parse(strList[4]);
      }
    }

    [CommHeader("<sg_Win_None>")]
    [EventQueueMessage("", "game.mahjong.comm")]
    public struct WinNone : IResponse
    {
      public int gameNumber;

      public void Parse(List<string> strList, long ticks)
      {
        gameNumber = int.Parse(strList[2]);
      }
    }

    [CommHeader("<sg_Win_Pai>")]
    [EventQueueMessage("", "game.mahjong.comm")]
    public struct WinPai : IResponse
    {
      public int seatIndex;
      public int[] winTileCodes;
      public int loserSeatIndex;
      public int winStyle;

      public void Parse(List<string> strList, long ticks)
      {
        seatIndex = int.Parse(strList[2]);
        winTileCodes = strList[3].Split(';').Select(int.Parse).ToArray();
        loserSeatIndex = int.Parse(strList[4]);
        // winStyle is optional. When absent it keeps the struct's existing value, which is 0 for a
        // new instance.
        if(strList.Count > 5){
          winStyle = int.Parse(strList[5]);
        }
      }
    }

    [CommHeader("<sg_Hand_Pai>")]
    [EventQueueMessage("", "game.mahjong.comm")]
    public struct HandPai : IResponse
    {
      public int seatIndex;
      public int[] tileCodes;

      public void Parse(List<string> strList, long ticks)
      {
        seatIndex = int.Parse(strList[2]);
        tileCodes = MessageHelper.ParseTileCodeList(strList[3]);
      }
    }

    [CommHeader("<sg_Hidden_Pai>")]
    [EventQueueMessage("", "game.mahjong.comm")]
    public struct HiddenPai : IResponse
    {
      public int seatIndex;
      public int[] tileCodes;

      public void Parse(List<string> strList, long ticks)
      {
        // One tile code per entry from index 3 on, unlike HandPai, whose codes share one
        // ';'-joined entry.
        var tileCodeList = new List<int>();

        seatIndex = int.Parse(strList[2]);

        for (int i = 3; i < strList.Count; ++i)
        {
          tileCodeList.Add(int.Parse(strList[i]));
        }

        tileCodes = tileCodeList.ToArray();
      }
    }

    [CommHeader("<sh_Queue_Ok>")]
    [EventQueueMessage("", "game.mahjong.comm")]
    public struct QueueOk : IResponse
    {
      /// <summary>
      /// Carries no payload; receiving the header is the whole message.
      /// </summary>
      public void Parse(List<string> strList, long ticks) { }
    }

    [CommHeader("<sg_RemainDealer>")]
    [EventQueueMessage("", "game.mahjong.comm")]
    public struct RemainDealer : IResponse
    {
      public int seatIndex;
      public int times;

      public void Parse(List<string> strList, long ticks)
      {
        seatIndex = int.Parse(strList[2]);
        times = int.Parse(strList[3]);
      }
    }
  }
}
