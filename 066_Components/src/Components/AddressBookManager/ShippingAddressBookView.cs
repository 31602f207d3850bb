/*
 * Runs the shipping-address flow for one user. It loads the user's book from
 * ShippingAddressStoreHelper, then switches between an editor panel and a list selector, hiding
 * one before it shows the other. Each save or delete writes the book back through the helper
 * before the next panel opens, and most editor actions publish a click topic. The flow ends in
 * AfterSelectAddress, which hides the view, records the chosen address (or null) as the helper's
 * selection and passes it to the caller's callback.
 */
using System;
using Components.DataCenter;
using Components.Topic;
using UnityEngine;
using ActionTopic = Components.Topic.ActionTopic;

namespace Components.AddressBookManager
{
    public class ShippingAddressBookView : ModelingView<ShippingAddressBookView.Model>
    {
        [SerializeField] private ShippingAddressEditor addressEditor;
        [SerializeField] private ShippingAddressListSelector addressSelector;
        
        private string userName;
        private Action<ShippingAddress> getAddressCallback;
        /// <summary>
        /// Loaded again on every UpdateView. The editor callbacks change it in place, and
        /// SaveAddressBook then stores it.
        /// </summary>
        private ShippingAddressBook addressBook;
        /// <summary>
        /// When true, saving the first address goes back to the selector instead of finishing the
        /// flow.
        /// </summary>
        private bool _isOnlyEditMode;
        [Serializable]
        public class Model
        {
            public string userName;
            public Action<ShippingAddress> getShippingAddressCallBack;
            public bool isOnlyEditMode;
        }
        /// <summary>
        /// An empty book skips the selector and opens the add editor. Outside edit-only mode, that
        /// editor finishes the flow as soon as the first address is saved or the editor is closed.
        /// </summary>
        public override System.Threading.Tasks.Task UpdateView(Model model)
        {
            userName = model.userName;
            getAddressCallback = model.getShippingAddressCallBack;
            _isOnlyEditMode = model.isOnlyEditMode;
            addressBook = ShippingAddressStoreHelper.GetShippingAddressesBook(userName);
            gameObject.SetActive(true);
            if (addressBook.addresses.Count == 0)
            {
                ShowAddAddressEditor(!_isOnlyEditMode);
            }
            else
            {
                ShowAddressSelector();
            }

            return System.Threading.Tasks.Task.CompletedTask;
        }
        
        /// <summary>
        /// Opens the editor for a new address with the delete button hidden. With
        /// isUseAddressDirectly set, saving picks the new address and closing returns null to the
        /// caller; without it, both go back to the selector.
        /// </summary>
        async private void ShowAddAddressEditor(bool isUseAddressDirectly)
        {
            CloseShippingAddressListSelector();
            await addressEditor.UpdateView(new ShippingAddressEditor.Model()
            {
                isShow = true,
                isAddNewAddress = true,
                isUseAddressDirectly = isUseAddressDirectly,
                hideDeleteButton = true,
                OnSave = (addr, isDefaultAddr) =>
                {
                    // The address is added before saving, so the stored book already contains the
                    // new entry in its default-first order.
                    addressBook.AddAddress(addr, isDefaultAddr);
                    SaveAddressBook();
                    if (isUseAddressDirectly)
                    {
                        AfterSelectAddress(addr);
                    }
                    else
                    {
                        ShowAddressSelector();
                    }
                    App.Topics.Publish(ExtendGlobalDataCenter.BuildActionClickTopic(App.database,
                        ActionTopic.ClickId.ClickSaveAddress));
                },
                OnClose = () =>
                {
                    if (isUseAddressDirectly)
                    {
                        AfterSelectAddress(null);
                    }
                    else
                    {
                        ShowAddressSelector();
                    }
                    App.Topics.Publish(ExtendGlobalDataCenter.BuildActionClickTopic(App.database,
                        ActionTopic.ClickId.ClickCloseAddress));
                }
            });
            // This runs after the editor's UpdateView has completed, so the add-click topic is
            // published after the panel has been asked to show.
            await App.Topics.Publish(ExtendGlobalDataCenter.BuildActionClickTopic(App.database,
                ActionTopic.ClickId.ClickAddAddress));
        }

        /// <summary>
        /// Edits an existing entry in place: the editor gets the same object along with its default
        /// status from the book. The delete button is hidden when only one address is left, so this
        /// editor cannot empty the book.
        /// </summary>
        async private void ShowEditAddressEditor(ShippingAddress addressToEdit)
        {
            CloseShippingAddressListSelector();
            await addressEditor.UpdateView(new ShippingAddressEditor.Model()
            {
                isShow = true,
                isAddNewAddress = false,
                address = addressToEdit,
                isDefaultAddress = addressBook.IsDefaultAddress(addressToEdit),
                OnSave = (addr, isDefaultAddr) =>
                {
                    // The edited object is already in the list, so AddAddress only updates the
                    // default id and the ordering.
                    addressBook.AddAddress(addr, isDefaultAddr, false);
                    SaveAddressBook();
                    ShowAddressSelector();
                    App.Topics.Publish(ExtendGlobalDataCenter.BuildActionClickTopic(App.database,
                        ActionTopic.ClickId.ClickSaveAddress));
                },
                hideDeleteButton = addressBook.addresses.Count == 1,
                OnDelete = (addr) =>
                {
                    // Removing the default address also clears the default id, and the selector
                    // then shows the entries that remain.
                    addressBook.RemoveAddress(addr);
                    SaveAddressBook();
                    ShowAddressSelector();
                    App.Topics.Publish(ExtendGlobalDataCenter.BuildActionClickTopic(App.database,
                        ActionTopic.ClickId.ClickRemoveAddress));
                },
                OnClose = () => ShowAddressSelector()
            });
            await App.Topics.Publish(ExtendGlobalDataCenter.BuildActionClickTopic(App.database,
                ActionTopic.ClickId.ClickEditAddress));
        }

        /// <summary>
        /// Hides the editor, then shows the list bound to the same addressBook object, so changes
        /// made through the editors appear without reloading. Confirm finishes the flow with the
        /// chosen address, close finishes it with null, and add opens the add editor in non-direct
        /// mode.
        /// </summary>
        private void ShowAddressSelector()
        {
            CloseShippingAddressEditor();
            addressSelector.UpdateModel(new ShippingAddressListSelector.Model()
            {
                isShow = true,
                isOnlyEditMode = _isOnlyEditMode,
                addressBook = addressBook,
                onEditAddress = ShowEditAddressEditor,
                onConfirm = (addr) =>
                {
                    AfterSelectAddress(addr);
                },
                onAddAddress = () => ShowAddAddressEditor(false),
                onClose = () => AfterSelectAddress(null)
            });
            
        }

        /// <summary>
        /// The selection is stored in the helper before the callback runs, so the helper already
        /// holds addr when the caller is notified.
        /// </summary>
        private void AfterSelectAddress(ShippingAddress addr)
        {
            Close();
            ShippingAddressStoreHelper.SelectedAddress = addr;
            getAddressCallback(addr);
        }

        /// <summary>
        /// This is async void, so callers start the hide request but do not wait for it to finish.
        /// </summary>
        async private void CloseShippingAddressEditor()
        {
            await addressEditor.UpdateView(new ShippingAddressEditor.Model()
            {
                isShow = false
            });
        }
        
        private void CloseShippingAddressListSelector()
        {
            addressSelector.UpdateModel(new ShippingAddressListSelector.Model()
            {
                isShow = false
            });
        }

        private void Close()
        {
            gameObject.SetActive(false);
        }

        private void SaveSelectedAddressIndex(ShippingAddress address)
        {
            
        }

        /// <summary>
        /// Stores the book under the userName captured in UpdateView.
        /// </summary>
        private void SaveAddressBook()
        {
            ShippingAddressStoreHelper.StoreShippingAddressesBook(userName, addressBook);
        }
    }   
}
