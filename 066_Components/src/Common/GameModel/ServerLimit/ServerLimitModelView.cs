/*
 * Shows a popup for each ServerLimitModel under a UI canvas and forwards the player's answer. Only
 * one popup exists at a time: a model that arrives while one is open only replaces the stored
 * callback, leaving the text as first shown. The popup reports confirm or decline to
 * OnPopupCallback, which passes the result to GAImportRoom, destroys the popup and runs the
 * callback only on confirm.
 */
using Components;
using Components.Attributes;
using UnityEngine;
using UnityEngine.UI;

namespace Common.GameModel.ServerLimit
{
    [AllowNone]
    public class ServerLimitModelView : ModelingViewInTime<ServerLimitModel>
    {
        [SerializeField]
        private ServerLimitPopup popupPrefab;
        [SerializeField]
        private Canvas uiCanvas;
        [SerializeField]
        private float showTimeSec = 10.0f;

        private ServerLimitPopup popup;
        private System.Action callback;

        protected override void UpdateModel(ServerLimitModel model, ref float timeTaken)
        {
            if (popup == null)
            {
                popup = InstantiatePopup();
                popup.Show(model.Force, model.Round, model.CurrentServer, model.SuggestServer, showTimeSec);

            }
            callback = model.callback;
        }

        private ServerLimitPopup InstantiatePopup()
        {
            var popup = Instantiate(popupPrefab);
            // False keeps the prefab's local layout relative to the canvas instead of its world
            // position.
            popup.transform.SetParent(uiCanvas.transform,false);
            popup.transform.localScale = Vector3.one;
            popup.gameObject.SetActive(true);

            GAImportRoom.HigherRoomShow();

            popup.setCallback(OnPopupCallback);
            return popup;
        }

        private void OnPopupCallback(bool isConfirm)
        {
            GAImportRoom.HigherRoomResult(isConfirm);
            Destroy(popup.gameObject);
            popup = null;
            // Clearing the field first lets the next model open a fresh popup; on decline the
            // callback is skipped.
            if (isConfirm)
            {
                callback();
            }
        }
        [ContextMenu("Test")]
        private void Test()
        {
            // Editor menu entry that feeds sample values and an empty callback through
            // UpdateModel.
            UpdateModel(new ServerLimitModel
            {
                CurrentServer = "000",
                SuggestServer = "111",
                Force = false,
                Round = 10,
                callback = () =>{ }
            }, ref _defaultTimeTaken);
        }
    }
}
