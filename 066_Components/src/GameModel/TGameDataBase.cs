using GameBase;

namespace GameModel
{
    /// <summary>
    /// 游戏数据
    /// </summary>
    public class TGameDataBase
    {
        /// <summary>
        /// 己方玩家的桌位索引
        /// </summary>
        public int SelfSeatIndex { get; set; }

        /// <summary>
        /// 房间ID
        /// </summary>
        public string RoomId { get; set; }

        /// <summary>
        /// 服务器命名
        /// </summary>
        public string ServerName { get; set; }

        /// <summary>
        /// 操作键
        /// </summary>
        public int ActionKey { get; set; }

        /// <summary>
        /// 中途加入 
        /// </summary>
        public bool IsInHistroy { get; set; }

        /// <summary>
        /// 台面费
        /// </summary>
        public int Tax { get; set; }
        /// <summary>
        /// 是否要听用户点击要加牌还是翻拍
        /// </summary>
        public bool IsInChooseHit { get; set; }

        /// <summary>
        /// 本局开始数据
        /// </summary>
        public TGameStartMsg BeginPlay { get; set; }

        /// <summary>
        /// Resets per-round state to "unset" markers (-1 seat and action key, empty room id);
        /// ServerName and BeginPlay keep their previous values.
        /// </summary>
        public virtual void Restart()
        {
            SelfSeatIndex = -1;
            RoomId = "";
            Tax = 0;
            ActionKey = -1;
            IsInHistroy = false;
            IsInChooseHit = false;
        }
    }
}
