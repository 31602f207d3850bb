/*
 * Sets up one event button: if an appearance model is given, it instantiates a prop appearance
 * under propApprRoot using the serialized config, then shows the title with onClick as the only
 * listener.
 */
using System;
using Components.Prop;
using UnityEngine;
namespace Components.ServerEvent.View
{
    public class ButtonWithPropAppearance : MonoBehaviour
    {
        [SerializeField]
        private Components.UI.FlagView btn;
        [SerializeField]
        private Transform propApprRoot;
        [SerializeField]
        private PropAndRewardObjectConfig _propAndRewardObjectConfig;
        public void UpdateView(string title,Action onClick,DirectEventViewModel.IButtonApprModel apprModel)
        {
            apprModel?.InstantiateApprObject(_propAndRewardObjectConfig,propApprRoot);
            btn.Show(title)
                .SetSingleListener(onClick.Invoke)
            ;
        }
    }
}
