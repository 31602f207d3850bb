/*
 * Fills a final score board from its model: title, description, a header row, one row per user
 * score and a set of labelled action buttons. Rows are rebuilt on each update, each entry taking
 * the prefab whose style matches and falling back to the first prefab. Buttons beyond the number
 * of interactions are hidden, and interactions beyond the number of buttons are dropped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Components.UI;
using System.Threading.Tasks;
using Components;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Common.GameModel.View
{
    public class FinalGameScoreBoardView : ModelingView<FinalGameScoreBoardView.Model>
    {
        private List<FinalGameScoreItemView> _subViews = new List<FinalGameScoreItemView>();

        [Serializable]
        public class Model
        {
            public string title;
            public string description;
            public FinalGameScoreItemView.Model[] userScores;
            /// <summary>
            /// Each pair is a button label and its click handler.
            /// </summary>
            public (string, UnityEngine.Events.UnityAction)[] interactions;
            public FinalGameScoreItemView.Model header;
        }
        #region Editor

        [SerializeField] private Text titleText;
        [SerializeField] private Text descriptionText;
        [SerializeField] private FlagView[] interactionBtns;

        [SerializeField] private Transform viewRootTR;
        [SerializeField] private FinalGameScoreItemView[] itemPrefabs;

        [SerializeField] private FinalGameScoreItemView headerView;

        #endregion

        public override Task UpdateView(Model model)
        {
            titleText.text = model.title;
            descriptionText.text = model.description;
            headerView.UpdateView(model.header);
            // Previous rows are destroyed before new ones are added, so repeated updates don't
            // stack rows.
            foreach (var subview in _subViews)
            {
                Destroy(subview.gameObject);
            }
            _subViews.Clear();
            foreach (var userScore in model.userScores)
            {
                var subview = Instantiate(FindPrefabByStyle(userScore.style) ?? itemPrefabs.First(), viewRootTR);
                subview.UpdateView(userScore);
                _subViews.Add(subview);
            }

            var interactions = model.interactions;
            // With 2 interactions and 3 buttons, buttons 0 and 1 are filled and button 2 is
            // hidden; with 4 interactions only the first 3 get buttons.
            var btnNum = Mathf.Min(interactions.Length, interactionBtns.Length);
            for (var i = 0; i < btnNum; ++i)
            {
                interactionBtns[i]
                    .Show(true)
                    .Show(interactions[i].Item1)
                    .SetSingleListener(interactions[i].Item2);
            }

            for (var i = btnNum; i < interactionBtns.Length; ++i)
            {
                interactionBtns[i].Show(false);
            }

            // All work is synchronous, so the returned task is already complete.
            return Task.CompletedTask;
        }

        private FinalGameScoreItemView FindPrefabByStyle(FinalGameScoreItemView.Style style)
        {
            return itemPrefabs.FirstOrDefault(p => p.style == style);
        }
    }
}
