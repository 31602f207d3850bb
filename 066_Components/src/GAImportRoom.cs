/*
 * Reports in-room analytics for the current game. Every method puts the game sign from
 * TOnlineGameInfos into the path, read fresh at each call, and passes the pieces to the GA.Report
 * overloads. UI clicks go through RoomUIDesignEvent under fieldGame, play flow under gamePlay and
 * delays under DelayCounter. Taxes are sent as money, value and resource sink reports. The nested
 * Share class reports the share steps of a game result, and one static flag makes the first-game
 * event fire once per run.
 */
using System;
using GameAnalyticsSDK;
using UnityEngine;
using Components.UniShare;

public class GAImportRoom : GA
{
    #region 统一的便捷子类
    /// <summary>
    /// Each method appends one value after the game sign, e.g. ClickEntry(true) adds "True", the
    /// text that bool.ToString gives.
    /// </summary>
    public class Share
    {
        public static void ClickEntry(bool hasAward)
        {
            GA.Report(GADesigns.Share_GameResult_ClickEntry, CurrentGameSign, hasAward.ToString());
        }

        /// <summary>
        /// Sends the enum member name through the string overload, so both overloads land on the
        /// same path.
        /// </summary>
        public static void ShareTo(SocialPlatform platformType)
        {
            ShareTo(platformType.ToString());
        }

        public static void ShareTo(string channel)
        {
            GA.Report(GADesigns.Share_GameResult_ShareTo, CurrentGameSign, channel);
        }

        public static void ShareSucc(SocialPlatform platformType)
        {
            GA.Report(GADesigns.Share_GameResult_ShareSucc, CurrentGameSign, platformType.ToString());
        }

        public static void ShareFail(SocialPlatform platformType)
        {
            GA.Report(GADesigns.Share_GameResult_ShareFail, CurrentGameSign, platformType.ToString());
        }
    }
    #endregion

    /// <summary>
    /// Read on every use, so a report names whichever game is current at the time of the call.
    /// </summary>
    protected static string CurrentGameSign => GameBase.TOnlineGameInfos.instance().gameSign;

    /// <summary>玩法类型</summary>
    public const string GAMEPLAY_CATEGORY = "gamePlay";
    /// <summary>房间游戏的UI设计</summary>
    const string ROOM_UI_CATEGORY = "fieldGame";
    #region  房间相关
    const string csFirstStartedGame = "FirstStartGame"; //pay format:游戏名
    /// <summary>
    /// Filled by string.Format with the scene id, e.g. "12" gives "Tax:12".
    /// </summary>
    const string csTax = "Tax:{0}"; //pay format:游戏名 pay format:房间名
    public const string csMoneyType = "USD";
    #endregion

    /// <summary>
    /// Builds the path as fieldGame, game sign, then the given events, e.g. HigherRoomResult(true)
    /// sends fieldGame, sign, lead, confirm.
    /// </summary>
    private static void RoomUIDesignEvent(params string[] events)
    {
        GA.Report(new string[] { ROOM_UI_CATEGORY, CurrentGameSign }, events);
    }

    #region 延迟

    /// <summary>
    /// Static, so once StartGame clears it, it stays false for the rest of the run.
    /// </summary>
    private static bool g_isFirstStartedGame = true;

    public static void RequestTimeout(string serverId, string operation, long time)
    {
        // Converts milliseconds to seconds, e.g. 2500 gives 2.5. The Timeout segment between
        // server id and operation keeps timeouts on a path apart from normal delays.
        GA.Report(time / 1000f, "DelayCounter", CurrentGameSign, serverId, "Timeout", SafeOperation(operation));
    }

    public static void RequestDelay(string serverId, string operation, long delayMs)
    {
        GA.Report(delayMs / 1000f, "DelayCounter", CurrentGameSign, serverId, SafeOperation(operation));
    }

    private static string SafeOperation(string operation)
    {
        // Trim removes angle brackets only at both ends, e.g. "<Join>" gives "Join" while inner
        // brackets stay. A null operation throws a NullReferenceException here.
        return operation.Trim('<', '>');
    }

    #endregion

    private static string FormatOnOff(bool val)
    {
        return val ? "on" : "off";
    }

    public static void DelayCounterError(Exception exception)
    {
        // Only logs the exception; no analytics event is sent.
        DebugWrapper.LogException(exception);
    }

    #region 游戏数据流程

    public static void StartGame(string scenesId, bool isGameHistroy)
    {
        // The first call in a run reports FirstStartGame even for a history replay, and later
        // calls skip it.
        if (g_isFirstStartedGame)
        {
            g_isFirstStartedGame = false;
            GA.Report(GAMEPLAY_CATEGORY, csFirstStartedGame, CurrentGameSign);
        }

        // History replays send no per-scene event.
        if (!isGameHistroy)
            GA.Report(GAMEPLAY_CATEGORY, CurrentGameSign, scenesId);
    }

    public static void TimeOfOneGame(float timeElapsed, bool isGameHistory)
    {
        // History games send nothing; otherwise the elapsed time goes as the value under gamePlay,
        // time1game, sign.
        if (isGameHistory)
            return;
        GA.Report(timeElapsed, GAMEPLAY_CATEGORY, "time1game", CurrentGameSign);
    }

    public static void ShowBalanceFirst()
    {
        GA.Report(GAMEPLAY_CATEGORY, CurrentGameSign, "ShowBalanceFirst");
    }

    public static void DelegatePlaying(bool isDelegate)
    {
        GA.Report(GAMEPLAY_CATEGORY, CurrentGameSign, "DelegatePlaying", isDelegate.ToString());
    }

    #endregion

    #region 游戏交互

    public static void GameTax(string scenesId, int tax)
    {
        // Zero or negative tax sends nothing. With scene "5" and tax 30 it sends three reports: a
        // USD money report whose last part is "Tax_5" (':' becomes '_'), a value of 30 under
        // "Tax:5", and a resource sink of 30 in wx.
        if (tax > 0)
        {
            var csTaxOfRoom = string.Format(csTax, scenesId);
            //pay format:游戏名 pay format:房间名
            GA.Report(csMoneyType, tax, CurrentGameSign, csTaxOfRoom.Replace(':', '_'));
            GA.Report(Convert.ToSingle(tax), CurrentGameSign, csTaxOfRoom);

            GA.Report(GAResourceFlowType.Sink, "tax", CurrentGameSign, (long)tax, GA.Resource.ResourceCurrency.wx);
        }
    }

    public static void CardTax(int tax, string serverId)
    {
        // Same guard as GameTax: only positive tax is reported, both as USD money and as a
        // resource sink named cardTax.
        if (tax <= 0)
            return;

        GA.Report(csMoneyType, tax, CurrentGameSign, serverId, "cardTax");
        GA.Report(GAResourceFlowType.Sink, "cardTax", CurrentGameSign, (long)tax, GA.Resource.ResourceCurrency.wx);
    }

    #endregion

    #region 界面交互

    public static void StartButton()
    {
        RoomUIDesignEvent("start");
    }
    public static void ExitRoom()
    {
        RoomUIDesignEvent("return");
    }

    public static void CancelQueueing()
    {
        RoomUIDesignEvent("cancel");
    }

    public static void HigherRoomShow()
    {
        RoomUIDesignEvent("lead", "show");
    }

    public static void HigherRoomResult(bool isConfirmed)
    {
        RoomUIDesignEvent("lead", isConfirmed ? "confirm" : "cancel");
    }

    public static void PiaoButton()
    {
        RoomUIDesignEvent("piao");
    }

    public static void TrashTalk(string id)
    {
        RoomUIDesignEvent("trash_talk", id);
    }

    public static void TrashTalkSeedBuy(string id)
    {
        RoomUIDesignEvent("trash_talk_seed_buy", id);
    }

    public static void TrashTalkPropUse(string id)
    {
        RoomUIDesignEvent("trash_talk_prop_use", id);
    }

    public static void RoomChatNew(bool isOpen)
    {
        RoomUIDesignEvent("room_chat_toggle", isOpen.ToString());
    }

    public static void RoomChatSend(string gameSign)
    {
        RoomUIDesignEvent("chat_send", gameSign);
    }

    public static void FastNextGame()
    {
        RoomUIDesignEvent("fast_next_game");
    }

    public static void NextGameInGameResult()
    {
        RoomUIDesignEvent("next_game", "game_result");
    }

    public static void NextGameInBalance()
    {
        RoomUIDesignEvent("next_game", " balance");
    }

    public static void NextGameByClickBG()
    {
        RoomUIDesignEvent("next_game", "click_bg");
    }

    public static void TingPai(bool isTing)
    {
        var tempArg = isTing ? "click" : "cancel";
        RoomUIDesignEvent("ting_pai", tempArg);
    }

    public static void IsCanTingPai(bool isTing)
    {
        var tempArg = isTing ? "can" : "cannot";
        RoomUIDesignEvent("can_ting_pai", tempArg);
    }

    public static void CheckOutCardHistory(bool isPre)
    {
        RoomUIDesignEvent("out_card_history", isPre ? "pre" : "next");
    }

    /// <summary>
    /// 滴滴滴 检查催人出牌的请求触发
    /// </summary>
    /// <param name="validPos">上一个出牌的人正摸着牌 总共的冷却时间到了</param>
    /// <param name="validCooldown">当前自己的弹出窗的冷却时间有效</param>
    public static void CheckUrgePlayerTranshTalk(bool validPos, bool validCooldown)
    {
        // An invalid position reports invalidPos whatever the cooldown is; only with a valid
        // position does the cooldown choose between valid and invalidCooldown.
        if (validPos)
            RoomUIDesignEvent("urge_player_transh_talk", validCooldown ? "valid" : "invalidCooldown");
        else
            RoomUIDesignEvent("urge_player_transh_talk", "invalidPos");
    }

    public static void ExitFromBalance()
    {
        RoomUIDesignEvent("return", "from_balance");
    }

    public static void Gyroscope(bool isEnable)
    {
        var tempArg = isEnable ? "enable" : "disable";
        RoomUIDesignEvent("gyroscope", tempArg);
    }

    #endregion
}
