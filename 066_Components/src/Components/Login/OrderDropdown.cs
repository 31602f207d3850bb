/*
 * Dropdown that toggles its list on click and raises the opened list's Canvas to
 * defaultSortingOrder; Select does nothing, so the control never takes selection through Select.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace Components.Login
{
    public class OrderDropdown : UnityEngine.UI.Dropdown
    {
        public int defaultSortingOrder = 30000;
        public override void OnPointerClick(PointerEventData eventData)
        {
            if (this.transform.Find("Dropdown List") == null)
            {
                base.OnPointerClick(eventData);
                this.transform.Find("Dropdown List").GetComponent<Canvas>().sortingOrder = defaultSortingOrder;
            }
            else
            {
                base.Hide();
            }
        }

        public override void Select()
        {
        }
    }
}
