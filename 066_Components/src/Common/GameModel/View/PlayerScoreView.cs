/*
 * Shows one player's score on the NumberView selected by the model's index. It can hide a zero
 * score, and it can toggle per-seat effect objects once the score reaches a threshold.
 */
using GameBase;
using UnityEngine;
using Components;
using Components.PlayerInfo;
using Components.UI;
using Components.Avatar;
using static Components.App;
using Components.Card;

namespace Common.GameModel.View
{
    public class PlayerScoreView : ModelingViewInTime<PlayerScoreModel>
    {
        [SerializeField]
        NumberView[] vScores;

        [SerializeField, Tooltip("数字为0时不显示")]
        bool hideIfZero;

        public int minEffectNormal;
        public GameObject[] goEffectNormal;
        public int minEffectHighlight;
        public GameObject[] goEffectHighlight;

        protected override void UpdateModel(PlayerScoreModel model, ref float timeTaken)
        {
            // When a zero score is hidden, the method returns before the effect objects are
            // touched, so they keep their previous state.
            if (model.score == 0 && hideIfZero)
            {
                vScores[model.index].Clear();
                vScores[model.index].Show(false);
                return;
            }
            else
            {
                vScores[model.index].Show(model.score);
            }

            // The effect arrays are optional: a null or empty array is skipped. Otherwise it must
            // have an entry at model.index.
            if (goEffectNormal != null && goEffectNormal.Length > 0)
            {
                // With minEffectNormal = 10, a score of 12 turns the normal effect on and a score
                // of 9 turns it off.
                goEffectNormal[model.index].SetActive(model.score >= minEffectNormal);
            }

            if (goEffectHighlight != null && goEffectHighlight.Length > 0)
            {
                goEffectHighlight[model.index].SetActive(model.score >= minEffectHighlight);
            }
        }
    }
}
