/*
 * On PC builds, makes a right mouse press invoke the button's onClick while the button is
 * interactable and enabled.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Components.UI
{
    /// <summary>
    /// 用Update不用UpDown事件是为了解决同一帧监听到UpDown事件导致不触发onClick的问题
    /// 右键按钮点击事件相应
    /// </summary>
    [RequireComponent(typeof(Button))]
    public class ButtonClickedByMouse : MonoBehaviour
    {
        Button btn;
        
        void Awake()
        {
            if (!FeatureConfig.IsPC)
            {
                // On other platforms the component removes itself, so Update never runs with btn
                // unset.
                GameObject.Destroy(this);
                return;
            }
            btn = GetComponent<Button>();
        }
       
        void Update()
        {
            // Input.GetMouseButtonDown is global, so a right press anywhere on screen triggers
            // this, not only a press over the button.
            if (btn.interactable && btn.enabled && Input.GetMouseButtonDown(1))
            {
                btn.onClick.Invoke();
            }
        }
    }
}
