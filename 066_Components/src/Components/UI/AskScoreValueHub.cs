/*
 * Shows or hides score labels by index. ShowScore stores the over flag before calling Show, which
 * reads it. While the flag is false, the label at that index is activated and given the text; once
 * it is true, that label is hidden. HideAll deactivates every label.
 */
using UnityEngine;
using DG.Tweening;
using Cheers;

namespace Components.UI
{
    public class AskScoreValueHub : MonoBehaviour
    {
        [SerializeField]
        RankTextEffect[] scoreTexts;
        bool IsAskScoreOver = false;

        /// <summary>
        /// The index must be within scoreTexts, or the array access throws.
        /// </summary>
        public void ShowScore(bool isAskScoreOver, int index, string info, float delayTime)
        {
            IsAskScoreOver = isAskScoreOver;
            Show(index, info, delayTime);
        }

        void Show(int index, string info, float delayTime)
        {
            if (!IsAskScoreOver)
            {
                scoreTexts[index].gameObject.SetActive(true);
                scoreTexts[index].SetText(info);
            }
            else
            {
                scoreTexts[index].gameObject.SetActive(false);
            }
        }

        public void HideAll(bool isAskScoreOver, float time)
        {
            IsAskScoreOver = isAskScoreOver;
            scoreTexts.ForEach(x =>
            {

                x.gameObject.SetActive(false);
            });
        }

    }
}
