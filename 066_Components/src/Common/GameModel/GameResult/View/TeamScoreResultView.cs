/*
 * Shows team totals on a scoreboard with a win/lose/draw marker, then hides the scoreboard after
 * tShow seconds. An optional ShuangGuan step first flashes a win or lose object for tShow seconds.
 * When showShuangGuanOnly is set, that step replaces the normal display.
 */
using Components;
using Components.UI;
using GameBase;
using GameBase.EngineImport;
using UnityEngine;

namespace Common.GameModel.GameResult.View {
    /// <summary>
    /// 显示多轮积分的情况
    /// </summary>
	public class TeamScoreResultView : ModelingViewInTime<TeamScoreResult> {
        [SerializeField] private ScoreboardView scores;
        [SerializeField] private float tShow;
        [ArrayLabel("赢", "输", "平局")][SerializeField]GameObject[] result;
    
        #region 双关
        [HeaderAttribute("双关")]
        [SerializeField]
        bool showShuangGuan;
        [SerializeField]
        bool showShuangGuanOnly;
        [SerializeField]
        GameObject shuangGuanWinActive;
        [SerializeField]
        GameObject shuangGuanLoseActive;
        /// <summary>
        /// Returns true only when showShuangGuan, the model's isShuangGuan and showShuangGuanOnly
        /// are all set. The lose object is chosen whenever the local team did not win, a draw
        /// included.
        /// </summary>
        bool ShowShuangGuan(TeamScoreResult model) {
            if (showShuangGuan) {
                if (model.isShuangGuan) {
                    var goActive = model.isSelfWin ? shuangGuanWinActive : shuangGuanLoseActive;
                    if (goActive != null) {
                        goActive.SetActive(true);
                    }
                    StartCoroutine(PureCoroutine.Delay(()=> { if (goActive != null) goActive.SetActive(false); },tShow));
                    return showShuangGuanOnly;
               }
            }
            return false;
        }
        #endregion
        
        protected override void UpdateModel(TeamScoreResult model, ref float timeTaken) {
            if (ShowShuangGuan(model)) return;
            scores.Show(model.teamScores);
            var idx = model.hasWinner ? (model.isSelfWin ? 0 : 1) : 2;
            for (var i = 0; i < result.Length; i++) {
                result[i].SetActive(i==idx);
            }
            // The hide runs as a coroutine on this component, so Unity stops it if the object is
            // deactivated before tShow passes.
            StartCoroutine(PureCoroutine.Delay(()=>{scores.Show(false);},tShow));
        }
    }
}
