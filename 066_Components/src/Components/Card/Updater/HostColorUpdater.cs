/*
 * Applies the host colour from the host view model to one card area, either through an optional
 * sorter or directly on the area.
 */
using ChinesePokerAI;
using Components.Attributes;
using static SDH.View.HostView;
using SDH.View;

namespace Components.Card.Updater
{
    public class HostColorUpdater : ModelingViewInTime<HostView.Model>
    {
        [AllowNone]
        [UnityEngine.SerializeField]
        private CardsSorter sorter;
        [UnityEngine.SerializeField]
        private CardArea area;

        protected override void UpdateModel(HostView.Model model, ref float timeTaken)
        {
            // The host colour is applied only in the None (initial) and Complete phases.
            if(model.phase == HostView.Model.Phase.Complete || model.phase == HostView.Model.Phase.None)
            {
                // When a sorter is assigned, the area re-sorts only if SetHostColor reports true.
                // Without a sorter, the area sets the colour itself and no re-sort happens here.
                if(sorter)
                {
                    if (sorter.SetHostColor((TCardColor) model.hostType))
                    {
                        area.ReSort(false);
                    }
                }
                else
                {
                    area.SetHostColor((TCardColor)model.hostType);
                }
            }
        }
    }

}
