/*
 * Shows one per-game number on the settlement screen. The slot stays hidden until UpdateData
 * receives a value above _nullValue. It then counts the text up to that value over 0.5 seconds,
 * optionally prefixed with a multiply sign. UpdateData returns that animation's result, or a
 * default AnimResult when the slot stays hidden.
 */
using UnityEngine;
using UnityEngine.UI;
using Cheers;

namespace DDZ.Model.View
{
    /// <summary>
    /// 记录对局过程中的数据，包括炸弹，春天等，会在对局结束时统一处理
    /// </summary>
    public class GameDataSlot : MonoBehaviour
    {
        [SerializeField] private Text     _txtValue;
        [SerializeField] private bool     _hasMultiplySign;
        [Help("该数据无需显示的阈值，当数值大于该值时，这个游戏数据才在结算屏上显示\n" +
              "例如炸弹和春天的值为1时，表示没有翻倍，无需显示，因此这两个字段的nullValue为1")] 
        [SerializeField] private int      _nullValue;
        
        private void Awake()
        {
            _txtValue.text = "";
            gameObject.SetActive(false);
        }


        public AnimResult UpdateData(int value)
        { 
            // For example, with _nullValue 1, a value of 1 hides the slot, and a value of 2 shows
            // "× 2" when the sign is enabled.
            bool valid = value > _nullValue;
            gameObject.SetActive(valid);
            if (valid)
            {
                var format = (_hasMultiplySign ? "× " : "") + "{0}";
                return UIUtility.PlayNumberAnimationInFixedTime(_txtValue, value, null, format, null, 0.5f);
            }
            return new AnimResult();
        }

        [ClickMe("自动绑定子节点")]
        public void AutoBinding()
        {
            // A child named Value with a Text component must exist. Otherwise Find returns null
            // and GetComponent throws.
            _txtValue    = transform.Find("Value").GetComponent<Text>();
        }
    }
}
