using Nornerio.CoreData.Pattern;
using System;

namespace Nornerio.CoreData.Hyperlink.Extends.Types
{
    /// <summary>
    /// 头像表情
    /// </summary>
    [Serializable]
    public enum AvatarEmotion
    {
        /// <summary>
        /// 未定义
        /// </summary>
        [UnknownField]
        None = -1,

        /// <summary>
        /// 平静
        /// </summary>
        [CommField("avatar-anim.emotion/peace")]
        Peace = 0,

        /// <summary>
        /// 闭眼
        /// </summary>
        [CommField("avatar-anim.emotion/blink")]
        Blink = 1,

        /// <summary>
        /// 嘴巴动
        /// </summary>
        [CommField("avatar-anim.emotion/speak")]
        Speak = 2,

        /// <summary>
        /// 笑
        /// </summary>
        [CommField("avatar-anim.emotion/laugh")]
        Laugh = 3,

        /// <summary>
        /// 哭
        /// </summary>
        [CommField("avatar-anim.emotion/cry")]
        Cry = 4,

        /// <summary>
        /// 生气
        /// </summary>
        [CommField("avatar-anim.emotion/angry")]
        Angry = 5,

        /// <summary>
        /// 打哈欠
        /// </summary>
        [CommField("avatar-anim.emotion/yawn")]
        Yawn = 6,

        /// <summary>
        /// 垃圾话
        /// </summary>
        [CommField("avatar-anim.emotion/trash-talk")]
        TrashTalk = 7,

        // Played by the client only (animation clip keys), never sent by the server.
        Sorry = 8,
        confident = 9,
        Wink = 10,
        Satisfied = 11,
        JustWon = 12,
        Happy = 13,
        EyeToEye = 14,
    }
}
