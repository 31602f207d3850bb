/*
 * Shows or hides a waiting overlay from a WaitStartModel. When isOn is set, the root is shown and
 * the listed objects are hidden, and when it is off they swap.
 */
using Components.Model;
using UnityEngine;
using UnityEngine.UI;

namespace Components.Model.View {
    public class WaitStartView : Components.ModelingViewInTime<WaitStartModel> {
        [SerializeField] private GameObject _root;
        [SerializeField] private Text _txtMessage;
        [SerializeField] private GameObject[] _hideObjects;

        void Start() {
            // The model starts off, so the overlay begins hidden and the other objects visible.
            this.UpdateModel(new WaitStartModel(false));
        }

        protected override void UpdateModel(WaitStartModel model, ref float timeTaken) {
            // A null or empty message leaves the current text as it is.
            if(!string.IsNullOrEmpty(model.message) && _txtMessage != null) {
                _txtMessage.text = model.message;
            }

            _root.SetActive(model.isOn);

            foreach(var obj in _hideObjects) {
                if(obj != null) {
                    obj.gameObject.SetActive(!model.isOn);
                }
            }
        }

    }
}
