/*
 * Serializable view models tagged for the "game.ddz.view" queue: card counts per seat, bid state,
 * DaoFanModel choices, end-of-round info and a pass overlay. The per-seat arrays hold three
 * entries and use -1 for a value that is not known yet. The Clone methods pass data arrays through
 * copy helpers into new instances, but some callbacks are not carried over. DaoFanModel fills its
 * Info slots on demand and looks them up by seat.
 */
using System;
using System.Linq;
using ChinesePokerAI;
using GameBase;
using static PrettyLog;

namespace DDZ.Model
{
[Serializable, EventQueueMessage("", "game.ddz.view")]
public class CardCountModel {
    public int[] cardCount;

    //TSeatType 角色索引; string 气泡文本
    public Action<int, string> onUpdateBubble;
    public CardCountModel() {
        // One entry per seat, each starting at -1, so CardCountView treats no value here as 1 to 3
        // until real counts arrive.
        cardCount = new int[] { -1, -1, -1 };
    }
    /// <summary>
    /// Copies only cardCount, so onUpdateBubble on the clone stays null.
    /// </summary>
    public CardCountModel clone() {
        return new CardCountModel { cardCount = (int[])this.cardCount.Clone() };
    }
}

[Serializable, EventQueueMessage("", "game.ddz.view")]
public class AskScoreModel {
        /// <summary>
        /// int.MinValue is the default when no minimum has been set.
        /// </summary>
        public int minScore = int.MinValue;
        public int[] askScores;
        public bool canNotAskScore = true;

        public AskScoreState AskScoreState;
        public Action<int> onAskScoreClick;
        //int 秒；string 显示文本
        public Action<int, string> onUpdateBubble;
        
        public AskScoreModel()
        {
            askScores = new int[] {-1, -1, -1};
            AskScoreState = AskScoreState.NotStart;
        }

        /// <summary>
        /// onAskScoreClick is carried over but onUpdateBubble is not, and askScores goes through
        /// SysImport.ArrayCopy.
        /// </summary>
        public AskScoreModel Clone()
        {
            return new AskScoreModel()
            {
                askScores = SysImport.ArrayCopy(askScores),
                minScore = minScore,
                canNotAskScore = canNotAskScore,
                AskScoreState = AskScoreState,
                onAskScoreClick = onAskScoreClick,
                        
            };
        }
    }

[Serializable, EventQueueMessage("", "game.ddz.view")]
public class DaoFanModel
{
    [Serializable]
    public class Info
    {
        /// <summary>
        /// A negative seat marks the slot as unused, which FindInfo treats as free.
        /// </summary>
        public TSeatType seat = (TSeatType) (-1);
        public DaoFanType type;
        public int multiplier;
    }
    public DaoFanType[] opType;
    public Info[] infos;
    public TSeatType dealerSeat;
    
    public Action onRequest;
    
    //int 秒: string 显示文本
    public Action<int, string> onUpdateBubble;
    
    public TSeatType askDaoFanSeat;
    public DaoFanType askDaoFanType;
    /// <summary>
    /// Carries opType, infos and dealerSeat only. askDaoFanSeat, askDaoFanType, onRequest and
    /// onUpdateBubble keep their defaults on the copy.
    /// </summary>
    public DaoFanModel Clone()
    {
        return new DaoFanModel()
        {
            opType = SysImport.ArrayCopy(opType) as DaoFanType[],
            infos = SysImport.ArrayCopy(infos) as Info[],
            dealerSeat = dealerSeat
        };
    }

    /// <summary>
    /// opType is created with three entries on first use, and the seat value is the index, so seats
    /// must be 0 to 2.
    /// </summary>
    public void SetOpType(TSeatType seat, DaoFanType type)
    {
        if (opType==null)
        {
            opType = new DaoFanType[3];
        }
        opType[(int) seat] = type;
    }
    /// <summary>
    /// Returns the slot already holding this seat. If there is none, it returns the first slot that
    /// is null or whose seat is negative. It returns null when infos is null or when no slot
    /// matches either test. For example, with slots for seats 1 and 2, asking for seat 0 gives
    /// null.
    /// </summary>
    public Info FindInfo(TSeatType seat)
    {
        if (infos == null)
            return null;
        var info = infos.FirstOrDefault(i => i != null && i.seat == seat);
        info = info ?? infos.FirstOrDefault(i => i == null || (int) i.seat < 0);
        return info;
    }

    /// <summary>
    /// infos starts with two empty Info slots. A seat that already has a slot is overwritten in
    /// place, and a new seat takes the first free slot.
    /// </summary>
    public void SetPlayerDaoFan(TSeatType seat, DaoFanType type, int multiplier)
    {
        if (infos == null)
        {
            infos = new[] {new Info(), new Info()};
        }
		
        var info = FindInfo(seat);
        info.seat = seat;
        info.type = type;
        info.multiplier = multiplier;
    }
}

[Serializable, EventQueueMessage("", "game.ddz.view")]
public class GameInfoModel
{
    public int askedScore;
    public int bombCount;
    public TCardNo[] baseCards;

    /// <summary>
    /// 不抢地主
    /// </summary>
    public bool isGiveUp;

    public bool isSpring;
    
    public bool isHistory;
    
}
    
//展示Pass遮罩
[Serializable, EventQueueMessage("", "game.ddz.view")]
public class PassModel
{
    public TSeatType seat;
    public bool isHistory;

    public PassModel()
    {
            
    }
}
    
}
