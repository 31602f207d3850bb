/*
 * Shows a number or word with a font size and gradient picked from configs, and animates each
 * change. With a TextWithNotification on this object it follows that text's changes. Otherwise, if
 * the prefab sits on another object, each value gets a fresh clone while the previous clone plays
 * out and is destroyed; if not, the prefab text itself is updated. The first SetText plays the
 * show animation before applying the text, and Hide plays the out animation before the effect
 * counts as hidden.
 */
using Components;
using Components.Attributes;
using Components.UI;
using Components.UIAnimation;
using DG.Tweening;
using System;
using System.Linq;
using UIComponents.Main;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using ViewComponents.Data;

/// <summary>
/// 大文字呈现特效，比如在集卡目标界面的分数，铜钱等文字迁移改变后的动画文字
/// </summary>
[ExecuteInEditMode]
public class RankTextEffect : MonoBehaviour
{
    [SerializeField, Tooltip("是否由文本驱动？")]
    private bool drivedByText;
    [SerializeField]
    private Text textPrefab;
    [AllowNone, SerializeField]
    private UIAnimationInOutPlaylist showAnims;
    [SerializeField]
    private UIAnimationPlaylist[] endAnims;
    [SerializeField]
    private Config[] configs;

    private Text currentText;

    private bool isVisible;
    private bool isReplaceMode;

    private void Awake()
    {
        if (drivedByText)
        {
            currentText = GetComponent<TextWithNotification>();
            // Without that component the effect falls back to being set only by calls.
            if (currentText == null)
            {
                drivedByText = false;
            }
            else
            {
                (currentText as TextWithNotification).textChanged.AsObservable().Subscribe(SetText);
            }
        }
        isReplaceMode = !drivedByText && gameObject != textPrefab.gameObject;
        if (currentText == null && !isReplaceMode)
        {
            currentText = textPrefab;
        }
        // The prefab stays hidden until NewTextPlayIn activates it, or activates a clone of it.
        if (!drivedByText)
        {
            textPrefab.gameObject.SetActive(false);
        }
    }

    public Tween Show()
    {
        // Returns null when already visible or when there is no show animation; SetText uses that
        // to decide whether to wait.
        if (isVisible) { return null; }
        isVisible = true;
        if (showAnims != null)
        {
            return showAnims.PlayIn().tween;
        }
        return null;
    }

    public void Hide()
    {
        if (!isVisible) { return; }
        if (showAnims != null)
        {
            // isVisible stays true until the out animation ends, so a SetText made during it
            // counts as visible.
            showAnims.PlayOut().tween.OnComplete(DestroyCurrent);
        }
        else
        {
            DestroyCurrent();
        }
    }

    public void SetValue(int value)
    {
        SetText(value.ToString());
    }

    public void SetText(string str)
    {
        if (!isVisible)
        {
            var tween = Show();
            if (tween != null)
            {
                // The text is applied once the show animation finishes, and the retry then finds
                // the effect visible.
                tween.OnComplete(() => SetText(str));
            }
            else
            {
                SetText(str);
            }
            return;
        }
        if (!isReplaceMode)
        {
            var text = currentText;
            // When driven by the text, it already holds str, so only style and animation are
            // applied.
            if (!drivedByText)
            {
                text.text = str;
            }
            UpdateTextConfig(text, str);
            NewTextPlayIn(text);
        }
        else
        {
            var text = InstantiateText();
            text.text = str;
            UpdateTextConfig(text, str);
            // Must come before NewTextPlayIn, which replaces currentText with the new clone.
            OldTextPlayOut();
            NewTextPlayIn(text);
        }
    }

    private Text InstantiateText()
    {
        var text = GameObject.Instantiate(textPrefab, textPrefab.transform.parent);
        text.gameObject.SetActive(true);
        // The prefab is inactive, so clones start inactive too; they are activated and placed
        // where the prefab sits.
        text.rectTransform.anchoredPosition = textPrefab.rectTransform.anchoredPosition;
        return text;
    }

    private void UpdateTextConfig(Text text, string str)
    {
        if (configs.Length == 0) { return; }
        // The first matching config wins and the last is the fallback: with ranges 0-99 and
        // 100-999, "1500" matches neither and gets the second one's size and colours.
        var config = Array.Find(configs, v => v.IsInRange(str));
        if (config == null)
        {
            config = configs[configs.Length - 1];
        }
        text.fontSize = config.fontSize;
        text.GetComponent<ITextGradientColor>()?.SetColors(config.colors);
    }

    private void OldTextPlayOut()
    {
        if (currentText == null) { return; }
        var oldText = currentText;
        if (oldText.GetComponent<UIAnimationInOutPlaylist>() == null)
        {
            GameObject.Destroy(oldText.gameObject);
            return;
        }
        oldText.GetComponent<UIAnimationInOutPlaylist>().PlayOut().tween.OnComplete(() =>
        {
            GameObject.Destroy(oldText.gameObject);
        });
    }

    private void NewTextPlayIn(Text text)
    {
        currentText = text;
        text.gameObject.SetActive(true);
        var inOutPlaylist = text.GetComponent<UIAnimationInOutPlaylist>();
        if (inOutPlaylist == null)
        {
            // Without an in animation the end animations play right away.
            Array.ForEach(endAnims, v => v.Play());
            return;
        }
        inOutPlaylist.InitializeAnimations();
        var inTween = inOutPlaylist.PlayIn().tween;
        inTween.OnComplete(() =>
        {
            Array.ForEach(endAnims, v => v.Play());
        });
    }

    private void DestroyCurrent()
    {
        // Only clones are destroyed; in other modes the text object stays.
        if (isReplaceMode && currentText != null)
        {
            GameObject.Destroy(currentText.gameObject);
        }
        isVisible = false;
    }

    [Serializable]
    public class Config
    {
        [Tooltip("数值范围，左右闭区间")]
        public IntRange valueRange;
        [Tooltip("文本范围")]
        public string[] strRange;
        [Tooltip("颜色梯度")]
        public Color[] colors;
        [Tooltip("字体大小")]
        public int fontSize = 36;

        public bool IsInRange(string str)
        {
            // Numeric strings are checked only against the closed range; strRange applies only to
            // strings that do not parse.
            if (int.TryParse(str, out int val))
            {
                return val >= valueRange.Min && val <= valueRange.Max;
            }
            return strRange.Contains(str);
        }
    }
}
