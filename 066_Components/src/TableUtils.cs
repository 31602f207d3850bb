/*
 * Derives the table shape and seat direction from AppController.GameSign, and turns view seat
 * numbers into rotation angles. The app seat model pairs that seat direction with the online
 * game's minimum player count. A new model is built on every read, so each angle lookup reads the
 * current sign and player count.
 */
using Common;
using Components.PlayerInfo;
using GameBase;
using Common.GameModel;

public static class TableUtils
{
    private const PlayerSeatType NewGameSeatType = PlayerSeatType.Anticlockwise;
    private const PlayerSeatType OldMahjoneGameSeatType = PlayerSeatType.Anticlockwise;
    private const PlayerSeatType OldPokerZiPaiGameSeatType = PlayerSeatType.Clockwis;

    public static TableType CurTableType
    {
        get
        {
            TableType tableType;
            // Only the sign "3DNCGZ" gets a round table; every other sign is square.
            if (AppController.GameSign == "3DNCGZ")
                tableType = TableType.Round;
            else
                tableType = TableType.Square;
            return tableType;
        }
    }

    public static PlayerSeatType AppSeatType
    {
        get{
            string gameSign = AppController.GameSign;
            // Checks run in order. New games and mahjong games are anticlockwise. New-from-old
            // games are clockwise only in legacy replay. All other signs are clockwise.
            if (GameSigns.IsNewGame(gameSign))
                return NewGameSeatType;
            if (GameSigns.IsMahjoneGame(gameSign))
                return OldMahjoneGameSeatType;
            if (GameSigns.IsNewGameFromOld(gameSign))
            {
                bool isLegacyReplay = (AppController.Instance.IsLegacyReplay);
                return isLegacyReplay ? OldPokerZiPaiGameSeatType : NewGameSeatType;
            }
                return OldPokerZiPaiGameSeatType;
        }
    }

    public static PlayerSeatModel OldGameSeatModel
    {
        get
        {
            return new PlayerSeatModel
            {
                seatType = AppSeatType,
                playerCount = GameBase.TOnlineGameInfos.instance().minPlayerCount
            };
        }
    }
    public static PlayerSeatModel AppSeatModel
    {
        get
        {
            return OldGameSeatModel;
        }
    }

    //座位号对应的转角
    public static int ViewSeatToAngleIdx(this PlayerSeatModel seatModel, int viewSeat)
    {
        int playerCount = seatModel.playerCount;
        //添加人数为3特殊处理。
        if (viewSeat == 2 && playerCount == 3)
            viewSeat = 3;

        // Anticlockwise seating swaps view seats 1 and 3; seats 0 and 2 keep their positions.
        if (seatModel.seatType == PlayerSeatType.Anticlockwise)
        {
            if (viewSeat == 1)
                viewSeat = 3;
            else if (viewSeat == 3)
                viewSeat = 1;
        }
        // Five players step by 72 degrees, others by 90. With three anticlockwise players, seat 2
        // becomes 3, then swaps to 1, giving 90. With four anticlockwise players, seat 1 becomes
        // 3, giving 270.
        if (playerCount == 5)
            return viewSeat * 72;
        return viewSeat * 90;
    }
    
    public static int ViewSeatToAngleIdx(int viewSeat)
    {
        // Uses the app-wide seat model, rebuilt from the current game sign on each call.
        return ViewSeatToAngleIdx(AppSeatModel, viewSeat);
    }
}
