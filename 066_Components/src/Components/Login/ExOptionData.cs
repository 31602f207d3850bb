/*
 * Dropdown option that can carry an arbitrary object alongside its display text.
 */
using UnityEngine.UI;

namespace Components.Login
{
    public class ExOptionData : Dropdown.OptionData
    {
        public object data;
    }
}
