/*
 * Wraps a Button with a label, a tap capture and an optional alpha hit-test threshold. Setting
 * text to null or empty hides the whole object, and show toggles it directly.
 */
using DG.Tweening;
using ViewComponents.Async;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Components;

namespace Components.UI
{
    /// <summary>
    /// 树型结构按钮，每个按钮对应动画，动画播放时不能进行下一个按钮响应
    /// </summary>
    [System.Obsolete("请使用FlagView")] 
    [Components.Attributes.AllowNone]
    public class ButtonView : MonoBehaviour
    {
        public Button button;
        [SerializeField] private Text textBtn;
        [SerializeField] private float eventAlphaThreshold = -1f;
        [SerializeField] private UITapCapture onTap;

        public Button.ButtonClickedEvent onClick
        {
            get { return button.onClick; }
        }

        //不能重载onClick的set方法，后置重载规则
        public void SetSingleListener(UnityEngine.Events.UnityAction callback)
        {
            // RemoveAllListeners clears only runtime listeners; ones saved on the Button in the
            // inspector stay.
            onClick.RemoveAllListeners();
            onClick.AddListener(callback);
        }

        public UITapCapture onTapEvents => onTap;

        public string text
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    gameObject.SetActive(false);
                }
                else
                {
                    gameObject.SetActive(true);
                    textBtn.text = value;
                }

            }
        }

        public bool show
        {
            set { gameObject.SetActive(value); }
        }

        void Awake()
        {
            // Only values in [0, 1) are applied; the default -1 keeps the image's own threshold.
            // Example: 0.5 lets clicks on pixels with alpha below 0.5 pass through the button.
            if (eventAlphaThreshold >= 0 && eventAlphaThreshold < 1)
            {
                button.image.alphaHitTestMinimumThreshold = eventAlphaThreshold;
            }
        }
    }
}
