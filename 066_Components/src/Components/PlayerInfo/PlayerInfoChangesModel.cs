/*
 * Holds a player's money and score before a change together with their deltas, plus the grade
 * before and after, so a view can animate the change. ToString prints all six values for logging.
 */
using GameBase;

namespace Components.PlayerInfo {
    /// <summary>
    /// 玩家信息变化，用于显示动画
    /// </summary>
    [System.Serializable]
    public class PlayerInfoChangesModel {
        public long oldMoney;
        public long moneyChange;
        public TGrade oldGrade;
        public TGrade newGrade;
        public long oldScore;
        public long scoreChange;

        public override string ToString() {
            return string.Format(
                "oldMoney:{0}, moneyChange:{1}, oldGrade:{2}, newGrade:{3}, oldScore:{4}, scoreChange:{5}", 
                oldMoney, 
                moneyChange, 
                oldGrade, 
                newGrade,
                oldScore,
                scoreChange
            );
        }
    }
}
