/*
 * Fills the score panel from a PlayerBalanceScores, showing each part score only when it is
 * non-zero and the total always. Reset hides the whole panel, and SetData makes it visible again.
 */
using UnityEngine;
using Components.UIAnimation;
using DG.Tweening;
using Common;

namespace NCGZ.View.Balance
{
    public class PlayerBalanceScoresView : MonoBehaviour
    {
        [SerializeField]
        private DigitSprite normalScore;
        [SerializeField]
        private DigitSprite dunScore;
        [SerializeField]
        private DigitSprite kingScore;
        [SerializeField]
        private DigitSprite totalScore;
        [SerializeField]
        private DigitSprite gradeScore;

        public void SetData(PlayerBalanceScores scores)
        {
            gameObject.SetActive(true);
            SmartSet(normalScore, scores.normalScore);
            SmartSet(dunScore, scores.dunScore);
            SmartSet(kingScore, scores.kingScore);
            SmartSet(gradeScore, scores.gradeScore);
            totalScore.Value = scores.totalScore;
        }
        /// <summary>
        /// A zero hides the digit object instead of displaying 0, so a kingScore of 0 shows nothing
        /// for that entry.
        /// </summary>
        private void SmartSet(DigitSprite digitSprite, int score)
        {
            if (score != 0)
            {
                digitSprite.gameObject.SetActive(true);
                digitSprite.Value = score;
            }
            else
                digitSprite.gameObject.SetActive(false);
        }
        public void Reset()
        {
            gameObject.SetActive(false);
        }
    }
}
