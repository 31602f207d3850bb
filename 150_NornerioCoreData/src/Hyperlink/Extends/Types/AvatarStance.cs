using Nornerio.CoreData.Pattern;
using System;

namespace Nornerio.CoreData.Hyperlink.Extends.Types
{
    /// <summary>
    /// 头像姿态
    /// </summary>
    [Serializable]
    public enum AvatarStance
    {
        /// <summary>
        /// 未定义
        /// </summary>
        [UnknownField]
        None = -1,

        /// <summary>
        /// 站立
        /// </summary>
        [CommField("avatar-anim.stance/standing")]
        Standing = 0,

        /// <summary>
        /// 站起
        /// </summary>
        [CommField("avatar-anim.stance/stand-up")]
        StandUp = 1,

        /// <summary>
        /// 就坐
        /// </summary>
        [CommField("avatar-anim.stance/sit-down")]
        SitDown = 2,

        /// <summary>
        /// 跳
        /// </summary>
        [CommField("avatar-anim.stance/jump")]
        Jump = 3,

        /// <summary>
        /// 角色孵化
        /// </summary>
        [CommField("avatar-anim.stance/dress-up")]
        DressUp = 4,

        /// <summary>
        /// 通用关系动画
        /// </summary>
        [CommField("avatar-anim.stance/generic")]
        Generic = 5,

        
        /// <summary>
        /// 移动到目标桌子的角色后播放 要能离开
        /// </summary>
        [CommField("avatar-anim.stance/move")]
        Move = 6,

        /// <summary>
        /// 组合动作
        /// </summary>
        [CommField("avatar-anim.stance/standing-group")]
        StandingGroup = AvatarAnimConstants.GroupAnimStart,

        // Played by the client only (animation clip keys), never sent by the server.
        TableTalk = 7,
        L_FootLoop = 8,
        handsF = 9,
        Walk = 10,
        Stand_idle_rot = 11,
        Stand_idle = 12,
        Portrait = 13,
        House_breeze = 14,
        HoldCard = 15,
    }
}
