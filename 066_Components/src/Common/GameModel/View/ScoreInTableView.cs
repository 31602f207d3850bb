/*
 * Shows a single score on one NumberView, clearing it when the score is zero and hideIfZero is
 * set. It also toggles a second-level effect object when the score reaches highFloor.
 */
using GameBase;
using UnityEngine;
using UnityEngine.UI;
using Components;
using Components.PlayerInfo;
using Components.UI;


namespace Common.GameModel.View
{
    public class ScoreInTableView : ModelingViewInTime<ScoreInTableModel>
    {
        [SerializeField]
        NumberView vScore;

        [SerializeField, Tooltip("数字为0时不显示")]
        bool hideIfZero;

        [Header("二级效果")]
        [SerializeField, Tooltip("二级效果的粒子物体")]
        GameObject highEffectGo;
        [SerializeField, Tooltip("二级效果的最低门槛")]
        int highFloor;

        protected override void UpdateModel(ScoreInTableModel model, ref float timeTaken)
        {
            // Unlike the per-seat score view, this does not return early, so the effect below is
            // updated even when the number is cleared.
            if (model.score == 0 && hideIfZero)
            {
                vScore.Clear();
            }
            else
            {
                vScore.Show(model.score);
            }

            if (highEffectGo != null)
            {
                // With highFloor = 100, a score of 100 or more turns the effect on.
                highEffectGo.SetActive(model.score >= highFloor);
            }
        }
    }
}
