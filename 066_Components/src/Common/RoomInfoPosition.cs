namespace Common
{
    /// <summary>
    /// 邀请界面详情展示在那个区域
    /// </summary>
    public enum RoomInfoPosition
    {
        /// <summary>
        /// UNKNOWN is 0, so an unset field reads as UNKNOWN.
        /// </summary>
        UNKNOWN, UI, TABLE
    }
}
