/*
 * Shows one round's scores on a scoreboard and switches on one result object: win, lose or draw.
 */
using Components;
using Components.UI;
using GameBase.EngineImport;
using UnityEngine;

namespace Common.GameModel.GameResult.View {
    /// <summary>
    /// 只显示单轮的分数, 某个人赢
    /// </summary>
	public class ScoreResultView : ModelingViewInTime<ScoreResult> {
        [SerializeField] private ScoreboardView scores;
        [ArrayLabel("赢", "输", "平局")][SerializeField]GameObject[] result;

        protected override void UpdateModel(ScoreResult model, ref float timeTaken) {
            scores.Show(model.scores);
            // Uses 0 when the local seat won, 1 when another seat won and 2 when there is no
            // winner.
            var idx = model.hasWinner ? (model.isSelfWin ? 0 : 1) : 2;
            for (var i = 0; i < result.Length; i++) {
                result[i].SetActive(i==idx);
            }
        }
    }
}
