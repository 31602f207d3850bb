/*
 * Collects constant message tag strings, most of them wrapped in angle brackets, grouped under the
 * inline comments; the class has no behaviour.
 */
namespace GameBase {

   /// <summary>
   /// Every member is a public const string, so its value is compiled into any code that uses it.
   /// </summary>
   public class RoomServerMsgType
   {
      // 通送 #
      public const string sgCountdown = "<sg_CountDown>";
      public const string sgDelegate = "<sg_Svr_Replace>";
      public const string sgPlayerTimeout = "<sg_Timeout>";
      public const string sgPlayerMoney = "<sg_Player_Money>";
      // 棋局服务器 #
      public const string sgGameID = "<sg_QiJu_ID>";
      public const string sgPlayerJoinedRoom = "<sg_Qiju_Join>";
      public const string sgPlayerChangeSeat = "<sg_Exch_Seat>";
      public const string sgWaitingToStartGame = "<sg_Qiju_WaitStart>";
      public const string sgPlayerReady = "<sg_Qiju_Start>";
      public const string sgChangeRoom = "<sg_Swap_Room>";
      public const string sgPlayerUpgrade = "<sg_GradeChange>";
      public const string sgGameHistory = "<sg_Pai_Pu>";
      public const string sgActivePlayer = "<sg_Hit_ActivePlayer>";
      public const string sgPlayerRunaway = "<sg_Runaway>";
      public const string sgPlayerExitRoom = "<sg_Qiju_PlayerOut>";
      public const string sgPlayerComeback = "<sg_Return>";
      public const string sgGameStarted = "<sg_Begin_Play>";
      public const string sgWinMoneyInfos = "<sg_Win_MoneyChange>";
      public const string sgGameBalance = "<sg_Win_Balance>";
      public const string sgPlayerChat = "<sg_Chat>";
      /// <summary>
      /// Unlike its neighbours, this value has no angle brackets, so it does not share the tag
      /// form.
      /// </summary>
      public const string csGameHistoryFlag = "Start";
      // bangui #
      public const string sgChestInfo = "<sg_Chest_Info>";
      // 战队 #
      public const string sConsortiaChat = "<s_Consortia_Chat>";
      public const string sChannelChat = "<s_Channel_Chat>";
   }
}
