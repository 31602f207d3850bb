/*
 * Shows or hides the player's own info panel from a model: reset hides it, and otherwise the panel
 * is filled from the player model. The returned task is already complete.
 */
using System.Threading.Tasks;
using Common.GameModel;
using UnityEngine;

namespace Components.UI
{
    public class MyInfoView : ModelingView<MyInfoView.Model>
    {
        public class Model
        {
            public bool reset;
            public PlayerModel playerModel;
        }
        
        [SerializeField]
        private PlayerPanelView myInfoPanel;

        public override Task UpdateView(Model model)
        {
            if (model.reset)
            {
                myInfoPanel.Hide();
            }
            else
            {
                myInfoPanel.Show(model.playerModel);
            }
            return Task.CompletedTask;
        }
    }
}
