namespace DDZ
{
    /// <summary>
    /// 当前游戏阶段
    /// 繁体抢分模式(FtDouDiZhu)：NotStarted,Queueing,Joined,Started,DealCards,AskingScore,AskScoreEnd,Playing,GameOver,ShowBalance
    /// 四川抢分模式(ScDouDiZhu)：NotStarted,Queueing,Joined,Started,DealCards,AskScoreEnd,Playing,GameOver,ShowBalance
    /// 简单/经典自动地主(EzDouDiZhu/ClassicDouDiZhu)：NotStarted,Queueing,Joined,Started,DealCards,Playing,GameOver,ShowBalance
    /// </summary>
    public enum DDZGamePhase
    {
        /// <summary>
        /// The phases are listed in play order; each mode in the summary walks a subset of them, so
        /// code must not assume every phase occurs.
        /// </summary>
        NotStarted,  //未开始
        Queueing,  //排队中（玩家点击开始匹配之后，到加入游戏前）
        Joined,  //玩家已加入
        Started,  //倒计时开始前
        DealCards,  //发牌
        /// <summary>
        /// Only the traditional-Chinese grab mode passes through this phase; the Sichuan mode jumps
        /// straight to AskScoreEnd.
        /// </summary>
        AskingScore,  //繁体抢分阶段
        AskScoreEnd,  //抢分阶段结束
        Playing,  //出牌阶段
        GameOver,  //游戏结束
        ShowBalance  //显示结算界面
    }

    /// <summary>
    /// 倒番类型 独/跟/倒番
    /// </summary>
    public enum DaoFanType
    {
        /// <summary>
        /// Disabled is zero, so a default value means the dao-fan feature is off.
        /// </summary>
        Disabled,
        Dao,
        Gen,
        Fan
    }

    /// <summary>
    /// 斗地主的其他出牌牌型
    /// </summary>
    public enum OutComboType
    {
        /// <summary>
        /// Invalid is -1, so Single is zero, which means a default OutComboType reads as Single,
        /// not Invalid.
        /// </summary>
        Invalid = -1,
        Single,  //单张
        Pair,  //对子
        Triple,  //3张
        Bomb,  //炸弹
        Rocket,  //王炸
        Straight,  //顺子
        PairStraight,  //连对子
        TripleStraight,  //连3张
        TripleWithSingle,  //3带1
        TripleWithPair,  //3带2
        FourWithTwo,  //四带二(四带两个单张)
        /// <summary>
        /// Four with two pairs gets its own value even though the comment treats it as four with
        /// two.
        /// </summary>
        FourWithTwoPairs,  //四带两对，相当于四带二
        TriplesWithWings,  //飞机带2单(3连4单或3连5单或3连6单)
        TriplesWithPairs  //飞机带对子(3连6对)
    }
}
