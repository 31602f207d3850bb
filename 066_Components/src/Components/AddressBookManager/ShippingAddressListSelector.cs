/*
 * A list dialog for picking or editing addresses from a ShippingAddressBook. UpdateModel shows or
 * hides it, resets the selection, fills the fixed pool of rows and wires the add, close and
 * confirm buttons. Clicking a row stores its address and highlights only that row, and confirm
 * hands the stored address back.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Components.AddressBookManager
{
    public class ShippingAddressListSelector : Components.ModelingViewInTime<ShippingAddressListSelector.Model>
    {
        [Serializable]
        public class Model
        {
            public bool isShow;
            public ShippingAddressBook addressBook;
            public Action<ShippingAddress> onEditAddress;
            public Action<ShippingAddress> onConfirm;
            public Action onAddAddress;
            public Action onClose;
            public bool isOnlyEditMode;
        }

        [SerializeField]
        private Text title;
        [SerializeField]
        private string selectAddressTitle = "选择收货地址";
        [SerializeField]
        private List<ShippingAddressItem> addressItems;
        [SerializeField]
        private Button confirmButton;
        [SerializeField]
        private Button addButton;
        [SerializeField]
        private Button closeButton;
        [SerializeField]
        private GameObject emptyTip;

        private ShippingAddress selectedAddress;
        protected override void UpdateModel(Model model, ref float timeTaken)
        {
            gameObject.SetActive(model.isShow);
            if (!model.isShow) return;
            title.text = selectAddressTitle;
            // Cleared before the rows are filled, so no selection from an earlier showing
            // survives.
            selectedAddress = null;

            ShowAddressItem(model);

            // Adding is hidden when the book reports it is full.
            addButton.gameObject.SetActive(!model.addressBook.IsFull());
            addButton.onClick.RemoveAllListeners();
            addButton.onClick.AddListener(() => { model.onAddAddress(); });

            closeButton.onClick.RemoveAllListeners();
            closeButton.onClick.AddListener(() =>
            {
                model.onClose();
            });

            confirmButton.onClick.RemoveAllListeners();
            confirmButton.gameObject.SetActive(!model.isOnlyEditMode);
            confirmButton.onClick.AddListener(() => {
                // If the book has no addresses, selectedAddress is still null when passed on.
                model.onConfirm(selectedAddress);
            });
        }
        /// <summary>
        /// Rows are a fixed serialized pool: address i goes to row i. Addresses beyond the pool
        /// size get no row, and unused rows are hidden.
        /// </summary>
        private void ShowAddressItem(Model model)
        {
            var book = model.addressBook;
            List<ShippingAddress> addresses = book.addresses;

            for (int i = 0, len = addressItems.Count; i < len; i++)
            {
                if (i < addresses.Count)
                {
                    var addr = addresses[i];

                    var isDefaultAddress = book.IsDefaultAddress(addr);
                    addressItems[i].Show(addr, isDefaultAddress, model.onEditAddress, OnSelect);
                }
                else
                {
                    addressItems[i].Hide();
                }
            }

            // The first address is selected by default.
            if (addresses.Count > 0) OnSelect(addressItems[0], addresses[0]);

            emptyTip.SetActive(addresses.Count == 0);
        }
        private void OnSelect(ShippingAddressItem item, ShippingAddress addr)
        {
            selectedAddress = addr;
            addressItems.ForEach(x => x.SetSelected(x == item));
        }
    }
}
