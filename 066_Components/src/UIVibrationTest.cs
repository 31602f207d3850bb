/*
 * Debug panel for trying haptic feedback. Buttons append tokens to an input field, and the text is
 * deserialized into vibration data on each haptic request. Data with a single pattern plays one
 * haptic, and any other data plays as a pattern. A toggle picks press mode or click mode, which
 * shows the matching object and lets only the matching handler fire. Parse and playback errors are
 * shown in a message box instead of being thrown.
 */
using System;
using MoreMountains.NiceVibrations;
using UnityEngine;
using UnityEngine.UI;

public class UIVibrationTest : MonoBehaviour
{
    [SerializeField]
    private Button btnOpenClose;
    [SerializeField]
    private GameObject debugPanel;

    [SerializeField]
    private InputField vibrates;

    [SerializeField]
    private Toggle pressFlag;

    private VibrationData _vibrationData;

    [SerializeField]
    private GameObject clickGo;
    [SerializeField]
    private GameObject pressGo;

    void Awake()
    {
        btnOpenClose.onClick.AddListener(() => { debugPanel.SetActive(!debugPanel.activeSelf); });

        // Applied once before subscribing, so the shown object matches the toggle's initial state.
        OnPressFlagToggle(pressFlag.isOn);
        pressFlag.onValueChanged.AddListener(OnPressFlagToggle);
    }

    bool ParseText()
    {
        try
        {
            _vibrationData = VibrationDebugTool.Deserialization(vibrates.text);
        }
        catch (Exception ex)
        {
            Components.MessageBox.ShowMessage($"测试振动工具ParseText错误\n {ex}");
            return false;
        }
        return true;
    }

    public void OnPressFlagToggle(bool isOn)
    {
        clickGo.SetActive(!isOn);
        pressGo.SetActive(isOn);
    }

    public void OnPressHaptic()
    {
        if (!pressFlag.isOn)
        {
            return;
        }
        OnHaptic();
    }

    public void OnClickHaptic()
    {
        if (pressFlag.isOn)
        {
            return;
        }
        OnHaptic();
    }

    void OnHaptic()
    {
        try
        {
            if (ParseText())
            {
                // Only the first haptic type is used here; every other length, including zero,
                // goes to HapticPattern.
                if (_vibrationData.Patterns.Length == 1)
                {
                    MMVibrationManager.Haptic(_vibrationData.HapticTypeses[0]);
                }
                else
                {
                    MMVibrationManager.HapticPattern(_vibrationData.Patterns, _vibrationData.HapticTypeses);
                }
            }
        }
        catch (Exception ex)
        {
            Components.MessageBox.ShowMessage($"测试振动工具OnHaptic错误\n {ex}");
        }
    }

    public void OnClickAddLight()
    {
        // Each add button appends a space and a token ending in 100, so an empty field becomes "
        // l,100".
        vibrates.text = $@"{vibrates.text} l,100";
    }

    public void OnClickAddMedium()
    {
        vibrates.text = $@"{vibrates.text} m,100";
    }

    public void OnClickAddHeavy()
    {
        vibrates.text = $@"{vibrates.text} h,100";
    }

    public void OnClickAddSelection()
    {
        vibrates.text = $@"{vibrates.text} s,100";
    }

    public void OnClickAddNone()
    {
        vibrates.text = $@"{vibrates.text} n,100";
    }

    public void ClearInput()
    {
        vibrates.text = "";
    }
}
