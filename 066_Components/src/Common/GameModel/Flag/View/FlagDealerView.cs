/*
 * Maps DealerFlag.setYes to a value: 0 for null, 1 for false and 2 for true. That value is used
 * both as the name-background colour index and as the flag slot for Show. When the seat has a
 * continuous-dealer flag and dealerTimes is non-zero, that flag shows the count and the base flag
 * is shown with slot 0 instead.
 */
using Nornerio.Bamboo.Utils;
using UnityEngine;

namespace Common.GameModel.Flag.View
{
    public class FlagDealerView : FlagViewHub<DealerFlag>
    {
        public PDK15.ContinuouslyDealerFlag[] continuousFlags;

        [SerializeField] Color[] spNameBackground;
        [SerializeField] string lianViewPath = string.Empty;

        protected override void UpdateModel(DealerFlag model, ref float timeTaken)
        {
            int value = model.setYes == null ? 0 : (model.setYes == true ? 2 : 1);

            var playerView = Common.GameModel.View.PlayerViewHub.Instance.GetPanel(model.index);

            if (playerView != null)
            {
                playerView.ImgNameBackground.color = spNameBackground.SafeGet(value);
            }

            // Seats beyond continuousFlags, or with a null entry, go straight to Show with the
            // mapped value.
            if (model.index < continuousFlags.Length && continuousFlags[model.index] != null)
            {
                if (model.dealerTimes != 0)
                {
                    continuousFlags[model.index].gameObject.SetActive(true);
                    continuousFlags[model.index].SetDealerCount(model.dealerTimes);
                    Show(model.index, 0);
                    return;
                }
                else
                {
                    continuousFlags[model.index].gameObject.SetActive(false);
                }
            }
            Show(model.index, value);
        }

        public override void Init(Transform trans, int playerCount)
        {
            base.Init(trans, playerCount);

            // Filled after the base flags. Each player child must have a node at lianViewPath,
            // since the Find result is not null-checked.
            continuousFlags = new PDK15.ContinuouslyDealerFlag[playerCount];
            for (int i = 0; i < playerCount; i++)
            {
                continuousFlags[i] = trans.GetChild(i).Find(lianViewPath).GetComponent<PDK15.ContinuouslyDealerFlag>();
            }
        }
    }
}
