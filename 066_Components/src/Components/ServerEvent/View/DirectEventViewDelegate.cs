/*
 * Shows a direct event by activating this object and writing the model's title and message into
 * two FlagViews. DestroyView only deactivates the object, and the close callback is not used.
 */
using System;
using Components.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Components.ServerEvent.View
{   
    public class DirectEventViewDelegate : MonoBehaviour, IDirectEventViewDelegate
    {
        public void InitView(DirectEventViewModel model, Action onClose)
        {
            gameObject.SetActive(true);
            viewTitle.Show( model.Title, false );
            viewContent.Show( model.Message, false );
        }
        
        public void DestroyView()
        {
            gameObject.SetActive(false);
        }
        [SerializeField]
        private FlagView viewTitle;
        [SerializeField]
        private FlagView viewContent;
    }
}
