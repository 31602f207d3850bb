namespace Components.PlayerInfo
{
    /// <summary>
    /// 玩家座位类型
    /// </summary>
	public enum PlayerSeatType
    {
        /// <summary>
        /// Null (0) marks an unset direction; keep Clockwis as spelled.
        /// </summary>
        Null = 0, // 无效类型
        Clockwis = 1, // 顺时针
        Anticlockwise = 2, // 逆时针
    }
}
