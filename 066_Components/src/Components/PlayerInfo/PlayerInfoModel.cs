/*
 * Bundles one seat with that player's display info and change values; ToString nests each part's
 * own ToString in brackets.
 */
using GameBase;

namespace Components.PlayerInfo {
    /// <summary>
    /// 玩家信息变化和View模型
    /// </summary>
    [System.Serializable]
    public class PlayerInfoModel {
        public TSeatType seat;
        public PlayerInfoViewModel info;
        public PlayerInfoChangesModel changes;

        public override string ToString() {
            return string.Format("seat:[{0}], info:[{1}], changes:[{2}]", seat, info, changes);
        }            
    }

}
