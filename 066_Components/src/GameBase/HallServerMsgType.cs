/*
 * Tags of messages from the hall server; HallCommBase.registerMsgProcs binds most of them to
 * handlers that read the remaining fields by index.
 */
namespace GameBase
{
    public class HallServerMsgType
    {
        public const string shRefreshServerInfo = "<sh_ServerInfo_Refresh>";
        public const string shRefreshUser = "<sh_UI>";
        public const string shRefreshUserNames = "<sh_UI_Names>";
        public const string shClearUsers = "<sh_UI_Clear>";
        public const string shInitCompletion = "<sh_Init_Finish>";
        public const string shUserLeave = "<sh_User_Leave>";
        public const string shPlayerChat = "<sh_Chat>";                             //大厅聊天
        /// <summary>
        /// The handler acts only when field 2 equals the local user name.
        /// </summary>
        public const string shSelfJoinRoom = "<sh_Qiju_Join_Self>";
        public const string shNotEnoughMoney = "<sh_NotEnough_Money>";
        public const string shQueuePlayerCount = "<sh_Queue>";                      //匹配队列人数
        /// <summary>
        /// Field 2, the room level, is optional.
        /// </summary>
        public const string shSelfQueueInfo = "<sh_Queue_Self>";
        public const string shQueueCompletion = "<sh_Queue_Ok>";
        public const string shGameTax = "<sh_PaiJu_SvMoney>";
        public const string shApplyDelay = "<s_Delay>";
        public const string shTotalOperationTime = "<sg_TimeBank_Total>";//总共的操作时间
        /// <summary>
        /// The handler reads field 2, subtracts the delay since receipt and clamps the result at 0.
        /// </summary>
        public const string shRemainOperationTime = "<sg_TimeBank_Cur>";//各个房间能用操作时间
        public const string shSceneAnimation = "<sh_Scene_Play>"; //场景动画相关
    }
}
