/*
 * A message carrying the players of a room. The parameterless constructor sizes the players array
 * to the game's minimum player count, through the virtual MakePlayerInfos. The generic subclass
 * overrides that method to allocate a T[], so its typed players property can cast the stored
 * elements.
 */
using System.Linq;
using GameBase;

namespace Components.PlayerInfo {
    /// <summary>
    /// 房间玩家信息
    /// 作为 game.common 事件队列消息传递，座位数组按当前游戏的最少玩家数创建。
    /// 需要特定玩家信息类型时，使用 RoomPlayersModel&lt;T&gt; 子类化。
    /// </summary>

    [System.Serializable]
    [EventQueueMessage("", "game.common")]
    public class RoomPlayersModel {

        public bool hideInfo;

        public PlayerInfoModel[] players;

        public RoomPlayersModel() {
            Reset();
        }

        /// <summary>
        /// Neither this constructor nor the params one calls Reset, so here players stays null.
        /// </summary>
        public RoomPlayersModel(bool hideInfo) {
            this.hideInfo = hideInfo;
        }

        public RoomPlayersModel(params PlayerInfoModel[] players) {
            this.players = players;
        }

        public void Reset() {
            MakePlayerInfos();
        }

        protected virtual void MakePlayerInfos() {
            // Because the base constructor calls this virtual method, a subclass override runs
            // before the subclass's own constructor body.
            players = new PlayerInfoModel[TOnlineGameInfos.instance().minPlayerCount];
        }
    }

    public abstract class RoomPlayersModel<T> : RoomPlayersModel where T : PlayerInfoModel {
        
        /// <summary>
        /// A new array is built on every read, so writing into the returned array never reaches
        /// base.players.
        /// </summary>
        public new T[] players { get { return base.players.Cast<T>().ToArray(); } }

        protected sealed override void MakePlayerInfos() {
            base.players = new T[TOnlineGameInfos.instance().minPlayerCount];
        }
    }
}
