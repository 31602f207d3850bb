/*
 * Polls the screen resolution and raises ResolutionChanged when the width or height differs from
 * the last recorded value. SetResolution and the FullScreen setter raise it immediately as well.
 * Current refers to the most recently awakened instance.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;

public class ResolutionHelper : MonoBehaviour
{
    public static ResolutionHelper Current { get; private set; }

    public UnityEvent ResolutionChanged;
    public float CheckRate = 1.0f;
    /// <summary>
    /// 最后获取的分辨率对象
    /// </summary>
    private Resolution m_lastResolution;
    void Awake()
    {
        Current = this;
    }
    void OnEnable()
    {
        m_lastResolution = Screen.currentResolution;
        StartCoroutine(CheckResolutionChange());
    }
    IEnumerator CheckResolutionChange()
    {
        while (true)
        {
            // The wait is 1/CheckRate seconds, so a CheckRate of 2 polls every 0.5 s.
            yield return new WaitForSeconds(1f / CheckRate);
            if (m_lastResolution.width != (Screen.currentResolution).width || m_lastResolution.height != (Screen.currentResolution).height)
            {
                ResolutionChange();
            }
        }
    }
    void ResolutionChange()
    {
        // The new baseline is stored before listeners run, so the next poll does not fire again.
        m_lastResolution = Screen.currentResolution;
        ResolutionChanged.Invoke();
    }
    public void SetResolution(int width, int height)
    {
        // Keeps the current fullscreen mode and refresh rate.
        Screen.SetResolution(width, height, Screen.fullScreen, Screen.currentResolution.refreshRate);
        ResolutionChange();
    }
    public bool FullScreen
    {
        get { return Screen.fullScreen; }
        set
        {
            Screen.fullScreen = value;
            ResolutionChange();
        }
    }
}
