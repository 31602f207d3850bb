/*
 * Draws the next-game panel from a NextGameModel: its visibility, the button label and click, two
 * tip texts and an optional rocket.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Common;
using Components.Attributes;
using Components.UI;

namespace Components.Game.View
{
	public class NextGameView : ModelingViewInTime<NextGameModel>
	{
		public FlagView vNextGame;
		public GameObject rootTips;
		public Text vTips;
		public Text vHighlightTips;
		[SerializeField, AllowNone] public GameObject goRocket;

		protected override void UpdateModel(NextGameModel model, ref float timeTaken)
		{
			gameObject.SetActive(model.show);
            // The listener passes this model's willQueueNext to onClick, which must be set before
            // the button is clicked.
            vNextGame.Show(model.txtBtn ?? string.Empty).SetSingleListener(() => model.onClick(model.willQueueNext));

			var hasTips = !string.IsNullOrEmpty(model.txtTips);
            var hasHighTips = !string.IsNullOrEmpty(model.txtHighlightTips);

            // The tips root shows if either text is non-empty; for example, with only highlight
            // tips the root shows and vTips stays hidden.
            rootTips.SetActive(hasTips || hasHighTips);
			vTips.text = model.txtTips ?? string.Empty;
            vTips.gameObject.SetActive(hasTips);
            vHighlightTips.text = model.txtHighlightTips ?? string.Empty;
            vHighlightTips.gameObject.SetActive(hasHighTips);

            // goRocket may be left unassigned; the bool cast uses Unity's null check.
            if ((bool)goRocket)
            {
                goRocket.SetActive(model.showRocket);
            }
        }

		public void Close()
		{
			gameObject.SetActive(false);
		}
	}
}
