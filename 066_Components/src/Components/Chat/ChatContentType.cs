using Nornerio.CoreData.Pattern;

namespace Components.Chat
{
    public enum ChatContentType
    {
        /// <summary>
        /// SystemEvent is 0; append new kinds at the end.
        /// </summary>
        SystemEvent, //系统事件：进入、退出游戏
        
        Text, //文字：chat
        
        Image, //图片：chat

        GameRecordShare, // 分享牌谱

        GamePropShare, // 游戏内推荐道具分享 
        
        TrashTalk // 游戏内话唠
    }
}
