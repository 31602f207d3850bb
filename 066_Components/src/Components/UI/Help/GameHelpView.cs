/*
 * Keeps this view active only when the model's game type equals the inspector's gameType, so only
 * the matching instance shows. The full-rule button appears only when a ShowFullRule action is
 * supplied.
 */
using System;
using Common;
using UnityEngine;

namespace Components.UI.Help
{
    public class GameHelpView : ModelingViewInTime<GameHelpView.Model>
    {
        [SerializeField]GameType gameType;
        [SerializeField] private FlagView showFullRule;
        protected override void UpdateModel(Model model, ref float timeTaken)
        {
            gameObject.SetActive(model.GameType == gameType);
            if (model.GameType != gameType)
                return;
            showFullRule.goActive.SetActive(model.ShowFullRule != null);
            // The null-conditional call makes a click do nothing when no action was given.
            showFullRule.SetSingleListener(()=> model.ShowFullRule?.Invoke());
        }

        public struct Model
        {
            public GameType GameType ;
            public Action ShowFullRule;
        }
    }
}
