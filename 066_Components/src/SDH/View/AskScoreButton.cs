/*
 * A bid button placed in one grid cell. It shows its score and passes that score to the onClick
 * callback. CanAsk turns the button on or off.
 */
using Components.Attributes;
using Components.Layout.Responsive;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace SDH.View {
    [RequireComponent(typeof(Button), typeof(GridCard))]
    public class AskScoreButton : MonoBehaviour {
        [SerializeField] Text _txtScore;

        int _score;
        public int Score {
            get => _score;
            set {
                _score = value;
                _txtScore.text = _score.ToString();
            }
        }

        /// <summary>
        /// Write-only; there is no getter for reading the state back.
        /// </summary>
        public bool CanAsk { set => GetComponent<Button>().interactable = value; }

        public void Init(int score, int row, int col, Action<int> onClick) {
            Score = score;
            GetComponent<GridCard>().Range = new CellRange(col, row, 1, 1);
            // Every button starts disabled until a CanAsk assignment enables it.
            GetComponent<Button>().interactable = false;

            var button = GetComponent<Button>();
            button.onClick.AddListener(() => {
                // Reports Score at click time, so a later Score assignment changes the value
                // reported.
                onClick?.Invoke(Score);
            });
        }
    }
}
