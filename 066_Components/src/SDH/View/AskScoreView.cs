/*
 * Passes the model to the board. A hidden model hides the board at once; otherwise the board is
 * shown and the score set, animating unless the model is history. Both returned durations are
 * added to timeTaken.
 */
using GameBase;
using PokerGames.SDH.Room.View;
using Components;
using System;
using UnityEngine;

namespace SDH.View {
    public class AskScoreView : ModelingViewInTime<AskScoreView.Model> {
        [Serializable]
        public struct Model {
            public bool visible;
            public TSeatType host;
            public PlayerScore score;
            public int multiple;
            public bool isHistory;
        }

        [SerializeField] AskScoreBoard _askBoard;


        protected override void UpdateModel(Model model, ref float timeTaken) {
            if(!model.visible) {
                _askBoard.Hide(false);
            } else {
                // For history both calls run without animation and add 0.
                timeTaken += _askBoard.Show(!model.isHistory);
                timeTaken += _askBoard.SetScore(model.host, model.score, model.multiple, !model.isHistory);
            }
        }
    }
}
