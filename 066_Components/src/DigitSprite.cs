/*
 * Shows a long value in a UI Text using a format string and sign rules, and recolours an optional
 * gradient component by sign. Setting Value stores the number and refreshes both text and colour.
 * ClearValue blanks the text without touching colours. The Text and the gradient component are
 * looked up lazily and cached.
 */
using Nornerio.Bamboo.Utils;
using Components.Attributes;
using UnityEngine;
using UnityEngine.Serialization;

[RequireComponent(typeof(UnityEngine.UI.Text))]
public class DigitSprite : MonoBehaviour
{
    [AllowNone]
    [FormerlySerializedAs("NumText")]
    [Header("Text节点，不配置会自动搜索")]
    [SerializeField]
    private UnityEngine.UI.Text text;
    private long _value;

    private Color[] colors
    {
        get { return _value >= 0 ? positiveColor : negativeColor; }
    }

    /// <summary>
    /// The Value Of Sprite 
    /// </summary>
    public long Value
    {
        set
        {
            _value = value;
            UpdateView();
        }
        get { return _value; }
    }

    public UnityEngine.UI.Text NumText
    {
        get
        {
            // Falls back to the Text on this object, which RequireComponent ensures exists.
            if (text == null)
            {
                text = this.GetComponent<UnityEngine.UI.Text>();
            }

            return text;
        }
    }


    [Header("显示格式：{0}会显示为数字")] public string format = "{0}";
    [FormerlySerializedAs("ShowSign")] [Header("显示数字符号位")] public bool showSign = true;
    [Header("0显示符号位")] public bool showZeroSign = true;
    [Header("颜色可变")] public bool autoChangeColor = true;
    [Header("非负数颜色，有默认值")] public Color[] positiveColor;
    [Header("负数颜色，有默认值")] public Color[] negativeColor;

    private Components.UI.ITextGradientColor _gradientColor;

    private Components.UI.ITextGradientColor Gradient
    {
        get
        {
            // Cached after the first successful lookup. When no gradient exists the lookup repeats
            // each time, and ChangeColor skips the update through ?.
            return _gradientColor ??
                   (_gradientColor = NumText.GetComponent<Components.UI.ITextGradientColor>());
        }
    }


    /// <summary>
    /// Clear The Value And Clean Sprite Image
    /// </summary>
    public void ClearValue()
    {
        NumText.text = string.Empty;
        // Writes the field directly, so colours are not refreshed.
        _value = 0;
    }

    void UpdateView()
    {
        ChangeColor();
        // In the sign format, 5 becomes "+5" and -5 becomes "-5". Zero becomes "+0", or "0" when
        // showZeroSign is off. The result then replaces {0} in format.
        NumText.text = string.Format(format, showSign ? _value.ToString(showZeroSign ? "+#;-#;+0" : "+#;-#;0") : _value.ToString());
    }

    void ChangeColor()
    {
        if (autoChangeColor)
        {
            // Zero counts as non-negative, and a null or empty colour array falls back to
            // UIUtility's default.
            Gradient?.SetColors(_value >= 0
                ? (positiveColor.IsNullOrEmpty() ? UIUtility.PositiveColor : positiveColor)
                : (negativeColor.IsNullOrEmpty() ? UIUtility.NegativeColor : negativeColor));
        }
    }
}
