/*
 * One row of the address list. Show activates the row, fills the name, phone and place texts,
 * plays the default-badge animation in or out and rewires the edit and select buttons to the given
 * address. SetSelected toggles the highlight animation, and Hide deactivates the row.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Components.AddressBookManager
{
    public class ShippingAddressItem : MonoBehaviour
    {
        [SerializeField]
        private Text nameText;
        [SerializeField]
        private Text phoneNumberText;
        [SerializeField]
        private Text placeText;
        [SerializeField]
        private Button selectButton;
        [SerializeField]
        private Button editButton;
        [SerializeField]
        private UIAnimation.UIAnimationInOutPlaylist selectedUIAnim;
        [SerializeField]
        private UIAnimation.UIAnimationInOutPlaylist setDefaultUIAnim;

        public void Show(ShippingAddress address, bool isDefault, Action<ShippingAddress> onEdit, Action<ShippingAddressItem, ShippingAddress> onSelect)
        {
            gameObject.SetActive(true);

            nameText.text = address.name;
            phoneNumberText.text = address.phoneNumber;
            placeText.text = address.place;

            SetDefault(isDefault);
            // Clearing first keeps one handler per button when a pooled row is shown again with a
            // different address.
            editButton.onClick.RemoveAllListeners();
            editButton.onClick.AddListener(() => onEdit(address));
            selectButton.onClick.RemoveAllListeners();
            // The row passes itself, so the list can highlight it and clear the others.
            selectButton.onClick.AddListener(() => onSelect(this, address));
        }
        private void SetDefault(bool isDefault)
        {
            if (isDefault) setDefaultUIAnim.PlayIn();
            else setDefaultUIAnim.PlayOut();
        }

        public void SetSelected(bool isSelected)
        {
            if (isSelected) selectedUIAnim.PlayIn();
            else
            {
                selectedUIAnim.PlayOut();
            }
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }
    }
}
