/*
 * Shows one player's game score, jing gang score and total score, each tinted by sign. SetValue
 * sets up the gradient components on first use, fills the numbers, chooses between the detailed
 * and the total-only layout by seat, and colours each label and number.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace NCMJ.View
{
    public class ShangJingAndGang : MonoBehaviour
    {
        [SerializeField]
        DigitSprite numGameScore;
        [SerializeField]
        Text labelGameScore;
        [SerializeField]
        DigitSprite numJingGangScore;
        [SerializeField]
        Text labelJingGangScore;
        [SerializeField]
        DigitSprite numTotalScore;
        [SerializeField]
        GameObject goDetail;

        /// <summary>
        /// Slot 0 is the label and slot 1 is the number, for the game score and for the jing gang
        /// score alike.
        /// </summary>
        Components.UI.TextVerticalGradientColor[] paiGradients = new Components.UI.TextVerticalGradientColor[2];
        Components.UI.TextVerticalGradientColor[] gangGradients = new Components.UI.TextVerticalGradientColor[2];
        Components.UI.TextVerticalGradientColor sgNumGradient;

        bool inited = false;
        /// <summary>
        /// The gradient components are looked up once and cached, because SetValue runs init only
        /// while inited is false.
        /// </summary>
        void init()
        {
            paiGradients[0] = labelGameScore.GetComponent<Components.UI.TextVerticalGradientColor>();
            paiGradients[1] = numGameScore.GetComponent<Components.UI.TextVerticalGradientColor>();

            gangGradients[0] = labelJingGangScore.GetComponent<Components.UI.TextVerticalGradientColor>();
            gangGradients[1] = numJingGangScore.GetComponent<Components.UI.TextVerticalGradientColor>();

            sgNumGradient = numTotalScore.GetComponent<Components.UI.TextVerticalGradientColor>();

            inited = true;
        }

        public void SetValue(Model.NCMJPlayerBalance pb)
        {
            if (!inited)
                init();

            numGameScore.Value = pb.gameScore;
            numJingGangScore.Value = pb.jingGangScore;
            numTotalScore.Value = pb.totalScore;

            // The bottom seat shows the detailed breakdown and hides the total number; every other
            // seat shows only the total.
            goDetail.SetActive(pb.seat == GameBase.TSeatType.stBottom);
            numTotalScore.gameObject.SetActive(pb.seat != GameBase.TSeatType.stBottom);

            // Each part is coloured by its own value, for example game 5 and gang -2 give
            // positive, negative, and a positive total of 3.
            paiGradients.ForEach(text =>
            {
                SetTextColors(text, pb.gameScore);
            });
            gangGradients.ForEach(text =>
            {
                SetTextColors(text, pb.jingGangScore);
            });
            SetTextColors(sgNumGradient, pb.totalScore);
        }

        void SetTextColors(Components.UI.TextVerticalGradientColor text, int value)
        {
            // Only values above zero count as positive; zero gets the negative colour.
            Color2 co = value > 0 ? UIUtility.PositiveColor : UIUtility.NegativeColor;
            text.colorTop = co.topColor;
            text.colorBottom = co.bottomColor;
        }
    }
}
