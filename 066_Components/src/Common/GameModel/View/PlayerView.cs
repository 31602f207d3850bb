/*
 * Forwards every player model it receives to a single PlayerPanelView, which does all of the
 * rendering.
 */
using GameBase;
using UnityEngine;
using Components;
using Components.PlayerInfo;
using Components.UI;
using Components.Avatar;
using static Components.App;
using Components.User;
using Components.Card;
using Components.ServerEvent;

namespace Common.GameModel.View
{
    public class PlayerView : ModelingViewInTime<PlayerModel> {
        public PlayerPanelView panel;

        protected override void UpdateModel(PlayerModel model, ref float timeTaken) {
            panel.Show(model);
        }
    }
}
