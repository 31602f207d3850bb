/*
 * Shows a countdown tip whose text depends on the current game phase, taken from an inspector-set
 * table of phase and tip pairs. A phase with no entry, or whose entry has an empty tip, hides the
 * tip instead.
 */
using System;
using UnityEngine;
using GameBase;
using Components;

namespace SDH.View
{
    public class GameStageTipsView : ModelingViewInTime<GameStageTipsView.Model>
    {
        public struct Model
        {
            public SDHGamePhase phase;

            /// <summary>
            /// A Model built without an argument uses the NotStarted phase.
            /// </summary>
            public Model(SDHGamePhase phase = SDHGamePhase.NotStarted)
            {
                this.phase = phase;
            }
        }

        [Serializable]
        private struct StageTip
        {
            public SDHGamePhase phase;
            public string tip;
        }

        [SerializeField]
        private StageTip[] phaseTips;

        [SerializeField]
        private Common.CountdownTip tips;

        protected override void UpdateModel(Model model, ref float timeTaken)
        {

            string tipStr = getTip(model.phase);
            // A null result (no matching entry) and an empty string both hide the tip.
            if (string.IsNullOrEmpty(tipStr))
            {
                tips.Hide();
            }
            else
            {
                tips.text = tipStr;
                tips.Show();
            }
        }

        private string getTip(SDHGamePhase phase)
        {

            // This is a linear scan, so when a phase is listed twice the first entry wins.
            foreach (var item in phaseTips)
            {
                if (item.phase == phase)
                {
                    return item.tip;
                }
            }
            return null;
        }
    }
}
