/*
 * On PC builds, switches the input method editor off while the attached selectable is selected and
 * restores the previous mode when it is deselected. On other platforms the component removes
 * itself in Start.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Components.Login
{
    /// <summary>
    /// 禁止输入法
    /// </summary>
    [RequireComponent(typeof(Selectable))]
    public class BanIMEOnSelect : MonoBehaviour, ISelectHandler, IDeselectHandler
    {
        /// <summary>
        /// The IME mode that was active before the last selection. OnDeselect writes it back.
        /// </summary>
        private IMECompositionMode oldImeMode = IMECompositionMode.Auto;

        private void Start()
        {
            if (!FeatureConfig.IsPC)
            {
                // Removes only this component. The GameObject and its Selectable stay in place.
                GameObject.Destroy(this);
            }
        }

        private IEnumerator BanIME()
        {
            // Waits one frame so that Off is applied after the rest of this frame's selection
            // handling has run.
            yield return null;
            Input.imeCompositionMode = IMECompositionMode.Off;
        }

        public void OnSelect(BaseEventData eventData)
        {
            // The mode is saved before the coroutine changes it, so OnDeselect restores the value
            // that was active before selection.
            oldImeMode = Input.imeCompositionMode;
            StartCoroutine(BanIME());
        }

        public void OnDeselect(BaseEventData eventData)
        {
            Input.imeCompositionMode = oldImeMode;
        }
    }
}
