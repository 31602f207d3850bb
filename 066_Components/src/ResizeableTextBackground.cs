/*
 * Resizes this RectTransform to fit TargetText. UpdateText sets the text, measures its preferred
 * size plus the text's insets, and clamps the result between MinSize and MaxSize.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Common;
using Components.Attributes;
using Debug = System.Diagnostics.Debug;

/// <summary>
/// 可以根据text内容调整背景自身大小，需要设置min和max约束
/// </summary>
[RequireComponent(typeof(RectTransform))]
public class ResizeableTextBackground : MonoBehaviour
{
    public Vector2 MaxSize = new Vector2(200, 100);
    public Vector2 MinSize = new Vector2(0, 0);
    [AllowNone]
    public UnityEngine.UI.Text TargetText;

    private RectTransform m_TextTrans;
    private RectTransform m_Trans;

    public virtual void UpdateText(String text)
    {
        if (TargetText != null)
        {
            m_Trans.sizeDelta = MaxSize;
            TargetText.text = text;

            // Adds the text's horizontal insets. Example: offsetMin.x 10 and offsetMax.x -10 add
            // 20, so a preferred width of 150 gives 170, which fits within 0–200.
            var textWidth = LayoutUtility.GetPreferredWidth(m_TextTrans) +
                                       (m_TextTrans.offsetMin.x - m_TextTrans.offsetMax.x);
            var textHeight = LayoutUtility.GetPreferredHeight(m_TextTrans) +
                                       (m_TextTrans.offsetMin.y - m_TextTrans.offsetMax.y);
            m_Trans.sizeDelta = new Vector2(Mathf.Clamp(textWidth , MinSize.x, MaxSize.x),
                Mathf.Clamp(textHeight, MinSize.y, MaxSize.y));
        }
    }

    protected virtual void Awake()
    {
        // Without a target text the cached transforms stay unset, and UpdateText does nothing.
        if (TargetText == null)
            return;
        
        m_TextTrans = TargetText.rectTransform;
        m_Trans = GetComponent<RectTransform>();
    }

}
