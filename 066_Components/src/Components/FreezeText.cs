/*
 * Keeps a Text showing a fixed string by rewriting it every frame while this component is enabled.
 * Freeze sets the text, the value and an optional timeout, then enables the component; Unfreeze or
 * the timeout disables it.
 */
using Components.Attributes;
using UnityEngine;
using UnityEngine.UI;

namespace Components
{
    /// <summary>
    /// 冻结文本
    /// </summary>
    public class FreezeText : MonoBehaviour
    {
        [SerializeField]
        [AllowNone]
        private string value;
        [SerializeField]
        [AllowNone]
        private Text text;

        private float? unfreezeTime;
        
        public void Freeze(Text text, string value, float timeout = 0)
        {
            this.text = text;
            this.value = value;
            if (timeout > 0)
            {
                // The timeout is measured against Time.time: a call at 10 s with timeout 2 stops
                // on the first frame after 12 s.
                unfreezeTime = Time.time + timeout;
            }
            else
            {
                unfreezeTime = null;
            }

            enabled = true;
        }

        public void Unfreeze()
        {
            enabled = false;
        }

        private void Update()
        {
            if (unfreezeTime != null)
            {
                // The value is still written on the frame the timeout passes, because disabling
                // only stops later Update calls.
                if (Time.time > unfreezeTime)
                {
                    Unfreeze();
                }
            }

            text.text = value;
        }
    }
}
