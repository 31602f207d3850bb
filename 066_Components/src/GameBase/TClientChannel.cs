namespace GameBase
{
    /// <summary>
    /// 客户端消息通道, named as EventChannel joins them
    /// </summary>
    public static class TClientChannel
    {
        public const string game_zzmj_comm = "game.zzmj.comm";
        public const string game_mj_view = "game.mj.view";
    }
}
