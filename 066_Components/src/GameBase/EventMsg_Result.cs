/*
 * Declares two message structs tagged for the game.base channel. The countdown message is filled
 * either from a flat string list or from a PHZ.TMsgCountDown. ToViewModel then turns its per-seat
 * milliseconds into absolute unscaled-time expiry values indexed by view seat.
 */
using System;
using System.Collections.Generic;

namespace GameBase
{
   [EventQueueMessage("", "game", Channel = EventChannel.csChannelGameBase)]
   public struct TBindingReturnGoldInfo
   {
      public long currentReturnGold;
      public string message;
      public void Clear() {
         currentReturnGold = 0L;
         message = "";
      }
   }
   [EventQueueMessage("", "game", Channel = EventChannel.csChannelGameBase)]
   public struct TUpdateAllPlayerCountdownMsg
   {
      public TUpdatePlayerCountdownMsg[] Countdowns;
      public long receiveTicks;

      /// <summary>
      /// Each entry takes count fields starting at startPos: seat, milliseconds, then the bank flag
      /// when hasTimeBank is set. With neither flag and 8 strings, 3 entries come from positions 2,
      /// 4 and 6, and receiveTicks stays 0.
      /// </summary>
      public static TUpdateAllPlayerCountdownMsg Unpack(List<string> strList, bool hasTimeBank, bool hasCount) {
         int count = hasTimeBank ? 3 : 2;
         int startPos = hasCount ? 3 : 2;
         // Without an explicit count, integer division drops a trailing partial entry.
         int countDownCount = hasCount ? int.Parse(strList[2]) : (strList.Count - startPos) / count;
         var msg = new TUpdateAllPlayerCountdownMsg();
         msg.Countdowns = new TUpdatePlayerCountdownMsg[countDownCount];
         for (int i = 0; i < countDownCount; i++) {
            int curPos = i * count + startPos;
            msg.Countdowns[i].SeatIndex = int.Parse(strList[curPos]);
            msg.Countdowns[i].CountdownTimeMs = int.Parse(strList[curPos + 1]);
            if (hasTimeBank) {
               msg.Countdowns[i].UsedBank = SysImport.strToBool(strList[curPos + 2]);
            }
         }
         return msg;
      }
      public TUpdateAllPlayerCountdownMsg(PHZ.TMsgCountDown cds) {
         Countdowns = cds.ListCountDown.ConvertAll(cd => new TUpdatePlayerCountdownMsg {
            SeatIndex = cd.SeatIndex,
            CountdownTimeMs = cd.CountDown,
            UsedBank = cd.IsBankTime
         }).ToArray();
         receiveTicks = cds.ReceiveTime;
      }

      public Common.CountdownModel ToViewModel(Func<int, TSeatType> svrToViewIdx, string tips) {
         Common.CountdownModel viewModel = new Common.CountdownModel() {
            expireTimeList = new float[Countdowns.Length],
            gameType = Common.AppController.GameType,
            SeatModel = RoomCommDataBase.GetRoomSeatModel()
         };
         for (int i = 0; i < Countdowns.Length; i++) {
            TUpdatePlayerCountdownMsg cd = Countdowns[i];
            TSeatType seatType = svrToViewIdx(cd.SeatIndex);
            // For example, 2500 ms becomes 2.5 s added to the current unscaled time.
            float countDown = cd.CountdownTimeMs / 1000f;
            float expireTime = UnityEngine.Time.unscaledTime + countDown;
            // The array has one slot per countdown, so every mapped seat value must be below
            // Countdowns.Length.
            viewModel.expireTimeList[(int)seatType] = expireTime;
            viewModel.tip = tips;
         }
         return viewModel;
      }
   }
}
