/*
 * Binds the return button to the current model: its interactable state follows canReturn, and a
 * click calls the model's onReturn.
 */
using GameBase;
using UnityEngine;
using Components;
using Components.PlayerInfo;
using Components.UI;
using GameModel;
using static Components.App;
using UnityEngine.UI;

namespace Common.GameModel.View {
    public class ReturnView : ModelingViewInTime<ReturnModel> {
        public ButtonView btnReturn;

        protected override void UpdateModel(ReturnModel model, ref float timeTaken) {
            btnReturn.button.interactable = model.canReturn;
            // Clearing the listeners first keeps handlers from earlier updates from piling up, so
            // a click runs only the latest model's onReturn.
            btnReturn.onClick.RemoveAllListeners();
            btnReturn.onClick.AddListener(()=> {
                if (model.onReturn != null) {
                    model.onReturn ();
                }
            });
        }
    }
}
