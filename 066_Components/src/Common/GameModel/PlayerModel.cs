/*
 * Describes one player slot: seat index, join status, name display mode and the user's data, plus
 * optional overrides for score, wuxing, gem, game type and name display.
 */
using System;
namespace Common.GameModel
{
    using Components.UI.PlayerInfo;
    using GameBase;
    using Components.User;

    [Serializable]
    public struct PlayerModel
    {
        public int index;
        public Status status;
        public bool hideJoinedEffect;//加入游戏特效是否隐藏,PlayerManager插入新玩家的时候显示出来
        public UserAndAliasNameView.Mode nameMode;
        public UserData info;
        public long? forceWuxing; // 无需结算
        public long? forceGem; // 无需结算
        public GameType gameType; // 游戏类型
        public long? score; // 特殊值，不为空用这个值，而不用从UserData去拿
        public bool showPlayerName; // 强制显示玩家名称

        /// <summary>
        /// Every override starts empty: forceWuxing, forceGem and score are null, gameType is ALL,
        /// and both display flags are false. Callers set overrides after construction.
        /// </summary>
        public PlayerModel(int index, UserData info, Status status = Status.Joined, UserAndAliasNameView.Mode nameMode = UserAndAliasNameView.Mode.Default)
        {
            this.info = info;
            this.index = index;
            this.status = status;
            this.nameMode = nameMode;
            this.forceWuxing = null;
            this.forceGem = null;
            this.gameType = GameType.ALL;
            this.score = null;
            this.showPlayerName = false;
            this.hideJoinedEffect = false;
        }
        /// <summary>
        /// Shortcut that puts the player at index 0 with status Null instead of the default Joined,
        /// and with the default name mode.
        /// </summary>
        public PlayerModel(UserData info) : this(0, info, Status.Null) { }

        public enum Status
        {
            Null,
            Joined,
            Waitting,
            Playing,
            Quitted,
        }
    }
}
