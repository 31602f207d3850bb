/*
 * Shows the haidi result by playing the "haidi" action effect on the player at the model's wind,
 * with the drawn tile, and reports the effect's length through timeTaken.
 */
using Mahjong;

namespace CSMJ.Room
{
    public class HaiDiResultView : Components.ModelingViewInTime<HaiDiResultView.Model>
    {
        public struct Model
        {
            public WindDirection wind;
            public int tileCode;
        }

        [UnityEngine.SerializeField] CSMJPlayerInfoManager PlayerInfoManager;

        protected override void UpdateModel(Model model, ref float timeTaken)
        {
            if (PlayerInfoManager != null)
            {
                // Does nothing if no manager is assigned or the found effect is not an
                // ActionTileFx; in those cases timeTaken is left unchanged.
                var actionTileFx = PlayerInfoManager[model.wind].FindActionFx("haidi") as ActionTileFx;
                if (actionTileFx == null) { return; }
                actionTileFx.Init(new System.Collections.Hashtable { { "tileCodes", new[] { model.tileCode } } });
                actionTileFx.PlayOnce(null);
                timeTaken = actionTileFx.TimeLength;
            }
        }
    }
}
