/*
 * Tracks the check items that gate one registration page. The page is valid only when every item
 * is valid, and it is checking while any item still is. Invalid-input hints go to the first
 * failing item.
 */
using System.Collections.Generic;
using Components.Register;

namespace Components.Register
{
    [System.Serializable]
    public class RegisterPage
    {
        /// <summary>
        /// A page with no items counts as valid.
        /// </summary>
        public bool IsValid
        {
            get
            {
                foreach (var item in Items)
                {
                    if (!item.IsValid)
                        return false;
                }
                return true;
            }
        }

        public bool IsChecking
        {
            get
            {
                foreach (var item in Items)
                {
                    if (item.IsChecking)
                        return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Adding an item already present does nothing, and removing an absent item also does
        /// nothing.
        /// </summary>
        public void SetCheckItemEffective(TCheckItem item, bool isEffective)
        {
            var index = Items.IndexOf(item);
            if (isEffective)
            {
                if (index < 0) Items.Add(item);
            }
            else
            {
                if (index >= 0) Items.RemoveAt(index);
            }
        }

        /// <summary>
        /// Only the first invalid item, in insertion order, is focused and hinted.
        /// </summary>
        public void HintInvalidItem(string error)
        {
            foreach (var item in Items)
            {
                if (!item.IsValid)
                {
                    item.InputFieldItem.ActivateInputField();
                    item.SetInvalidHint(error);
                    break;
                }
            }
        }

        // Page中项目的列表
        private List<TCheckItem> Items = new List<TCheckItem>();
    }
}
