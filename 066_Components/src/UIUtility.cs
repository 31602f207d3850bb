/*
 * Animates numbers shown by a Text or a DigitSprite with DOTween, tints them, and converts
 * positions between RectTransforms. Both number animations size their duration with
 * DurationByTicks from the gap between the current and target value, and return the tween with
 * that duration in an AnimResult. The Text form reads its start value back from the text on
 * screen, and the DigitSprite form reads it from digit.Value. Tinting goes through SetTextColor2,
 * which prefers a gradient component. ToggleMoneyTickSfx attaches an AudioSource on first use and
 * leaves playback to AudioSourceMgr.
 */
using System;
using System.Text.RegularExpressions;
using Components.UI;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 数字滚动动画、数字颜色和界面坐标换算
/// </summary>
public static class UIUtility
{
    /// <summary>
    /// Each is a gradient with a paler top over a stronger bottom; the bottom colour is the one a
    /// text without a gradient component shows.
    /// </summary>
    public static readonly Color2 PositiveColor = new Color2 { topColor = new Color(1f, 0.95f, 0.6f), bottomColor = new Color(1f, 0.7f, 0.1f) };
    public static readonly Color2 NegativeColor = new Color2 { topColor = new Color(0.75f, 0.9f, 1f), bottomColor = new Color(0.35f, 0.6f, 0.95f) };

    /// <summary>
    /// Each unit of change takes minFrames seconds, capped at maxFrames, then times scaleDuration.
    /// </summary>
    static float DurationByTicks(long from, long to, float minFrames, float maxFrames, float scaleDuration)
    {
        // With the defaults, 0 to 50 takes 50 × 0.01 = 0.5 s, 0 to 500 is capped at 1 s, and an
        // unchanged value still takes the 0.01 s minimum. Each result is then multiplied by
        // scaleDuration.
        return Mathf.Clamp(Math.Abs(to - from) * minFrames, minFrames, maxFrames) * scaleDuration;
    }

    public static AnimResult PlayNumberAnimationByTicks(this Text text, long value, Color2 numberColor = null, Action onComplete = null,
        float minFrames = 0.01f, float maxFrames = 1f, string format = "{0}", float scaleDuration = 1f)
    {
        // Everything but digits and minus signs is stripped first, so "1,234 gold" gives 1234. If
        // parsing still fails, as with an empty text or "12-3", from stays 0 and the roll starts
        // at zero.
        long.TryParse(Regex.Replace(text.text ?? "", "[^0-9-]", ""), out var from);
        return PlayNumberAnimationInFixedTime(text, value, numberColor, format, onComplete, DurationByTicks(from, value, minFrames, maxFrames, scaleDuration), from);
    }

    public static AnimResult PlayNumberAnimationByTicks(DigitSprite digit, long value, Color2 numberColor = null, Action onComplete = null,
        float minFrames = 0.01f, float maxFrames = 1f, float scaleDuration = 1f)
    {
        // The colour is only changed when one is given; null keeps the digit's current colour.
        if (numberColor != null) SetNumberColor2(digit, numberColor);
        var duration = DurationByTicks(digit.Value, value, minFrames, maxFrames, scaleDuration);
        // The tween reads and writes digit.Value itself, so the roll starts from whatever the
        // digit shows now.
        var tween = DOTween.To(() => digit.Value, v => digit.Value = v, value, duration).OnComplete(() =>
        {
            // The exact target is set again on completion, so the last shown value is value
            // itself.
            digit.Value = value;
            onComplete?.Invoke();
        });
        return new AnimResult(tween, duration);
    }

    public static AnimResult PlayNumberAnimationInFixedTime(Text text, long value, Color2 numberColor, string format, Action onComplete, float duration, long from = 0)
    {
        if (numberColor != null) SetTextColor2(text, numberColor);
        // shown is the tween's private copy of the current value, captured by both lambdas, so the
        // text is only written during the tween and never read back.
        var shown = from;
        // A null format falls back to "{0}", the plain number.
        var tween = DOTween.To(() => shown, v => { shown = v; text.text = string.Format(format ?? "{0}", v); }, value, duration).OnComplete(() =>
        {
            text.text = string.Format(format ?? "{0}", value);
            onComplete?.Invoke();
        });
        return new AnimResult(tween, duration);
    }

    public static void SetNumberColor2(DigitSprite digit, Color2 color)
    {
        SetTextColor2(digit.NumText, color);
    }

    static void SetTextColor2(Text text, Color2 color)
    {
        // A text with a gradient component takes both colours. One without it can show only a
        // single colour, and the bottom one is used.
        var gradient = text.GetComponent<ITextGradientColor>();
        if (gradient != null)
        {
            gradient.SetColors(color);
        }
        else
        {
            text.color = color.bottomColor;
        }
    }

    /// <summary>
    /// Starts or stops the money-change sound on the number's own AudioSource, as BalanceRow does.
    /// </summary>
    public static void ToggleMoneyTickSfx(Component number, bool on)
    {
        var mgr = AudioSourceMgr.instance();
        // Nothing happens without a number or an AudioSourceMgr instance.
        if (number == null || mgr == null) return;
        var source = number.GetComponent<AudioSource>();
        // The AudioSource is added on first use and routed to the manager's system mixer group;
        // later calls reuse it.
        if (source == null)
        {
            source = number.gameObject.AddComponent<AudioSource>();
            source.outputAudioMixerGroup = mgr.systemMixer;
        }
        mgr.ToggleMoneyChangeSfx(source, on);
    }

    /// <summary>
    /// The anchoredPosition that puts rect where target is on screen.
    /// </summary>
    public static Vector2 CalcAnchoredPosOfRectTransform(RectTransform target, RectTransform rect)
    {
        var parent = rect.parent as RectTransform;
        // Without a RectTransform parent, the target's world position is returned with z dropped.
        if (parent == null) return target.position;
        // The target's position is first expressed in the parent's local space.
        Vector2 local = parent.InverseTransformPoint(target.position);
        var area = parent.rect;
        // The reference point is where rect's anchors sit for its pivot. With anchors (0,0)-(1,1),
        // pivot 0.5 and a parent rect from -400 to 400, the x reference is -400 + 800 × 0.5 = 0,
        // so the result is the local x itself.
        var anchorX = Mathf.Lerp(rect.anchorMin.x, rect.anchorMax.x, rect.pivot.x);
        var anchorY = Mathf.Lerp(rect.anchorMin.y, rect.anchorMax.y, rect.pivot.y);
        return local - new Vector2(area.xMin + area.width * anchorX, area.yMin + area.height * anchorY);
    }
}
