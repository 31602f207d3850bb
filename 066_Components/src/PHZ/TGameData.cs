/*
 * Holds the per-round state of a PHZ game. TGameData keeps shared round results (base cards, the
 * last dealt card, win data, fen ding, pattern and fan xing data) plus one TPlayerGameData per
 * seat, keyed by seat index. Restart empties or replaces all of these for a new round. The indexer
 * and the derived properties read from them. ZiPaiGameOverModel and ZiPaiGameOverCardAnim bundle
 * this data with callbacks and card commands for the game-over display.
 */
using System;
using System.Collections.Generic;
using GameBase;
using ScripCardType;

namespace PHZ
{

// 玩家游戏个人数据
public class TPlayerGameData {
    public TPlayerGameData() {
        
    }
    
    // ---------------------------------------------------------------
    // 属性、字段
    public Int32 TableHuXi;     // 桌面胡息
    public bool IsBaKuai;       // 是否有八块
    public int ChangeMoney { get; set; }
    public THandTiCard HandTiCard { get; set; }
    public THandWeiCard HandWeiCard { get; set; }

    // ---------------------------------------------------------------
    // 方法
    public void ClearHandCard() {
        this.m_HandCardNos.Clear();
    }

    public void AddHandCardNos(TScripCardNo[] cardNos) {
        m_HandCardNos.AddRange(cardNos);
    }
    public void AddHandCardNo(TScripCardNo cardNo) {
        m_HandCardNos.Add(cardNo);
    }

	/// <summary>
	/// Returns the live list, not a copy, so changes made by callers alter this player's hand
	/// directly.
	/// </summary>
	public List<TScripCardNo> HandCardNos{
		get{
			return m_HandCardNos;
		}
	}

    /// <summary>
    /// The hand list is cleared in place, so any reference taken from HandCardNos stays valid. The
    /// tile and wei records are replaced with new objects instead.
    /// </summary>
    public void Clear() {
        this.IsBaKuai = false;
        this.TableHuXi = 0;
        this.ClearHandCard();
        this.HandTiCard = new THandTiCard();
        this.HandWeiCard = new THandWeiCard();
        this.ChangeMoney = 0;
    }

    // ---------------------------------------------------------------
    // 字段
    private List<TScripCardNo> m_HandCardNos = new List<TScripCardNo>();
}


// 游戏数据
public class TGameData : GameModel.TGameDataBase {
    public TGameData() {
        // Seats are created once, keyed 0 to minPlayerCount minus one; with minPlayerCount 3 the
        // keys are 0, 1 and 2. Since the dictionary indexer is used, reading any other key through
        // this[index] throws KeyNotFoundException.
        for (int i = 0; i < TOnlineGameInfos.instance().minPlayerCount; i++) {
            TPlayerGameData playerGameData = new TPlayerGameData();
            this.PlayerGameDatas.Add(i, playerGameData);
        }

        this.FanXing = new List<TFanXing>();
    }

    public override void Restart() {
        base.Restart();

        this.DealCardLast.Clear();
        // Each result object is replaced with a new instance and then cleared, so an object from
        // the previous round still held elsewhere is left unchanged.
        this.WindCard = new TWinCard();
        this.WindCard.Clear();
        this.FenDing = new TFenDing();
        this.FenDing.Clear();
        this.WinPaiXing = new TWinPaiXing();
        this.WinPaiXing.Clear();
        this.WinMingTang = new TWinMingTang();
        this.WinMingTang.Clear();
        this.FanXing.Clear();
        // FanXingMoney is nullable, so it is reset to null rather than cleared.
        this.FanXingMoney = null;
        this.BaseCardNos.Clear();

        foreach (TPlayerGameData playerGameData in PlayerGameDatas.Values) {
            playerGameData.Clear();
        }

        this.SelfTableHuXi = 0;
    }

    // ---------------------------------------------------------------
    // 属性、字段

    // 基本牌
	public List<TScripCardNo> BaseCardNos = new List<TScripCardNo>();

    // 发最后一张牌
    public TDealCardLast DealCardLast;

    // 赢得牌
    public TWinCard WindCard { get; set; }

    // 胡牌牌型
    public TWinPaiXing WinPaiXing { get; set; }
    public TWinMingTang WinMingTang { get; set; }
	public TFenDing FenDing { get; set; }

	// 牌本身代表的番型
	public List<TFanXing> FanXing { get; set; }
	public TFanXingMoney? FanXingMoney { get; set; }

    // 玩家游戏个人数据
    public Dictionary<int, TPlayerGameData> PlayerGameDatas = new Dictionary<int, TPlayerGameData>();

    public Int32 SelfTableHuXi { get; set; }

    // ---------------------------------------------------------------
    // 方法
    public TPlayerGameData this[Int32 index] {
        get {
            return PlayerGameDatas[index];
        }
    }

    public Int32 WinSeatIndex {
        get {
            return WindCard.SeatIndex;
        }
    }

    /// <summary>
    /// When fen ding applies, its TunCount is used; otherwise the win ming tang's TotalBetCount is
    /// used. For example, IsFenDing true with TunCount 10 gives 10 whatever TotalBetCount is.
    /// </summary>
    public Int32 FinalTunCount {
        get {
            return FenDing.IsFenDing ? FenDing.TunCount : WinMingTang.TotalBetCount;
        }
    }

    public bool IsFenDing { get { return FenDing.IsFenDing; } }
}

public class ZiPaiGameOverModel {
    public int winnerViewIdx;
    public string winnerRegionId;
    public TGameData gameData;
    /// <summary>
    /// Not set by the constructor. It builds the game-over card animation from a CardManager.
    /// </summary>
    public Func<Components.Card.CardManager, ZiPaiGameOverCardAnim> showCard;
    public Action onDone;
    public Components.Game.NextGameModel NextGameModel;

    public ZiPaiGameOverModel(int winnerViewIdx, string winnerRegionId, TGameData gameData, Action onDone) {
        this.winnerViewIdx = winnerViewIdx;
        this.winnerRegionId = winnerRegionId;
        this.gameData = gameData;
        this.onDone = onDone;
    }
}

[Serializable]
public class ZiPaiGameOverCardAnim {
    public Components.Card.CardCmds dealLastCard;
    public Components.Card.CardCmds showWinCardFromOut;
    public Components.Card.CardCmds showHandCard;
    public Components.Card.CardCmds showWinCardFromHand;
    public Components.Card.CardCmds showWinCardFromPoint;
    public Components.Card.CardCmds showBaseCard;
}

}
