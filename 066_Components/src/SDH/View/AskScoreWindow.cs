/*
 * Builds a grid of bid buttons from scoreSetting, with the highest score first, and picks each
 * button's prefab by its position. UpdateScoreButtonStates builds the buttons lazily on first use.
 * It stores the bid callback, enables every button whose score is at most maxScore, and disables
 * pass when a bid is mandatory. A click goes from the button to OnScoreButtonClick, then AskScore,
 * then the stored callback.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using PokerGames.SDH.Room.View;
using System.Collections.Generic;
using Components.Layout.Responsive;

namespace SDH.View {

    [PrettyLog.Provider("SDHView", "ask window", "red", "blue")]
    public class AskScoreWindow : MonoBehaviour {

        [Serializable]
        public struct ScoreSetting {
            public int minScore;
            public int maxScore;
            public int scoreInterval;

            /// <summary>
            /// scoreInterval must be above zero. Example: min 80, max 100, interval 15 gives
            /// 20/15+1 = 2, matching the two scores 100 and 85 that Scores yields.
            /// </summary>
            public int Count => (maxScore - minScore) / scoreInterval + 1;
            public IEnumerable<int> Scores {
                get {
                    // Descending, so index 0, the top-left cell, holds the highest score.
                    for(int score = maxScore; score >= minScore; score -= scoreInterval) {
                        yield return score;
                    }
                }
            }

        }

        public ScoreSetting scoreSetting;

        [SerializeField] AskScoreButton _scoreButtonPrefab;
        [SerializeField] AskScoreButton[] _scoreButtonPrefabs;
        /// <summary>
        /// Parallel to _scoreButtonPrefabs and expected ascending, since the search from the end
        /// takes the last entry whose minimum index is at or below the button index.
        /// </summary>
        [SerializeField] int[] _minIdxOfPrefs;
        [SerializeField] Button _passButton;
        [SerializeField] ResponsiveGrid _grid;

        AskScoreButton[] _scoreButtons;

        Action<int> _onAsk;

        void DestroyScoreButtons() {
            if(_scoreButtons == null) return;
            foreach(var button in _scoreButtons) {
                Destroy(button.gameObject);
            }
            _scoreButtons = null;
        }

        public void InitScoreButtons() {
            DestroyScoreButtons();

            _scoreButtons = new AskScoreButton[scoreSetting.Count];
            // Laying out first gives a valid Dimensions.columns for the row and column maths
            // below.
            _grid.Layout(true);
            int i = 0;
            foreach(var score in scoreSetting.Scores) {
                // Row-major order: with 4 columns, index 5 is row 1, column 1.
                var row = i / _grid.Dimensions.columns;
                var col = i % _grid.Dimensions.columns;
                AskScoreButton scoreButton = MakeScoreButton(i, score, row, col);
                _scoreButtons[i] = scoreButton;
                ++i;
            }
        }

        private AskScoreButton MakeScoreButton(int index, int score, int row, int col) {
            AskScoreButton prefab = _scoreButtonPrefab;
            // Example: minimum indices [0, 3] with index 4 select prefab 1, and index 2 selects
            // prefab 0; with no match the default prefab stays.
            for(int i = _scoreButtonPrefabs.Length - 1; i >= 0; i -= 1) {
                if(index >= _minIdxOfPrefs[i]) {
                    prefab = _scoreButtonPrefabs[i];
                    break;
                }
            }
            AskScoreButton scoreButton = Instantiate(prefab);
            scoreButton.Init(score, row, col, OnScoreButtonClick);
            // Passing false keeps the prefab's local transform rather than its world position.
            scoreButton.transform.SetParent(_grid.transform, false);
            return scoreButton;
        }

        public void OnScoreButtonClick(int score) {
            AskScore(score);
        }

        void AskScore(int score) {
            _onAsk?.Invoke(score);
        }

        /// <summary>
        /// maxScore is inclusive: a button whose score equals it stays enabled.
        /// </summary>
        public void UpdateScoreButtonStates(int maxScore, bool mustAsk, Action<int> onAskCallback) {
            if(_scoreButtons == null) {
                InitScoreButtons();
            }
            PrettyLog.Log("update score button. max {0} must? {1}", maxScore, mustAsk);
            // The callback is replaced on each update; clicks before the first update invoke
            // nothing because _onAsk is still null.
            _onAsk = onAskCallback;
            foreach(var button in _scoreButtons) {
                button.CanAsk = button.Score <= maxScore;
            }
            if(_passButton != null) {
                _passButton.interactable = !mustAsk;
            }
        }

        void OnEnable() {
            PrettyLog.Log("enable");
        }

        void OnDisable() {
            PrettyLog.Log("disable");
        }
    }
}
