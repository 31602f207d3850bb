/*
 * Rebuilds a row of buttons. Show destroys everything under btnsRoot, instantiates one BtnView per
 * model, and then activates this object, even when the array is empty.
 */
using Nornerio.CoreData.Prop;
using UnityEngine;
using ViewComponents.Data;

namespace Components.Prop.View
{
    public class BuyBtnsView : MonoBehaviour
    {
        [SerializeField]
        private BtnView btnPrefab;
        [SerializeField]
        private Transform btnsRoot;

        public void Show(BtnView.Model[] models)
        {
            Clear();
            foreach (var model in models)
            {
                var btn = Instantiate(btnPrefab,btnsRoot);
                // A button is interactable only when both interaction and its onClick are
                // non-null, because GetType never returns null for a real object.
                btn.SetInteractable(model.interaction?.onClick?.GetType() != null);
                btn.Show(model);
            }
            gameObject.SetActive(true);
        }

     

        private void Clear()
        {
            btnsRoot.DestroyChildren();
        }
    }
}
