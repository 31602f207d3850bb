/*
 * Shows or hides a team result panel driven by a view model that wraps TeamScoreResult. With
 * isShuangGuan set, only the ShuangGuan view is shown and the frame time is shuangGuanShowTime.
 * Otherwise the normal view gets a win/lose/draw marker and the red and blue team totals, the
 * optional scoreboard callback runs, and the time is normalTeamScoreShowTime.
 */
using System;
using Components;
using Components.UI;
using GameBase;
using GameBase.EngineImport;
using UnityEngine;

namespace Common.GameModel.GameResult.View {
    /// <summary>
    /// 显示多轮积分的情况
    /// </summary>
	public class TeamScoreResult3DView : ModelingViewInTime<TeamScoreResult3DView.TeamScoreResultViewModel> {
        [SerializeField] private GameObject shuangGuanView;

        [SerializeField] private GameObject normalTeamScoreView;


        [Serializable]
        public class TeamScoreResultViewModel {
            public bool isShow;
            public TeamScoreResult teamScoreResult;
            public Action showScoreBoardAction;
        }

        [HeaderAttribute("分数")]
        [SerializeField] 
        private NumberView redTeamScore;
        [SerializeField]
        private NumberView blueTeamScore;

        [ArrayLabel("赢", "输", "平局")][SerializeField]
        GameObject[] gameOverTypes;

        [SerializeField] private float shuangGuanShowTime = 2;
        [SerializeField] private float normalTeamScoreShowTime = 2;

        protected override void UpdateModel(TeamScoreResultViewModel model, ref float timeTaken) {
            // When isShow is false, the whole object is hidden and the method returns without
            // setting timeTaken.
            gameObject.SetActive(model.isShow);
            if (!model.isShow) return;
            var isShuangGuan = model.teamScoreResult.isShuangGuan;
            shuangGuanView.SetActive(isShuangGuan);
            normalTeamScoreView.SetActive(!isShuangGuan);
            if (isShuangGuan) {
                timeTaken = shuangGuanShowTime;
                return;
            }
            ShowTeamScores(model.teamScoreResult);
            model.showScoreBoardAction?.Invoke();
            timeTaken = normalTeamScoreShowTime;
        }

        private void ShowTeamScores(TeamScoreResult teamScoreResult) {
            gameObject.SetActive(true);
            // All markers are cleared before one is enabled, so a previous result's marker does
            // not stay visible.
            gameOverTypes.ForEach(go => go.SetActive(false));
            // Uses 0 when the local team won, 1 when another team won and 2 when there is no
            // winner.
            var idx = teamScoreResult.hasWinner ? (teamScoreResult.isSelfWin ? 0 : 1) : 2;
            gameOverTypes[idx].SetActive(true);

            redTeamScore.Clear();
            blueTeamScore.Clear();

            // Team 0 is shown as red and team 1 as blue, so teamScores needs at least two entries.
            redTeamScore.Show(teamScoreResult.teamScores[0]);
            blueTeamScore.Show(teamScoreResult.teamScores[1]);
        }
    }
}
