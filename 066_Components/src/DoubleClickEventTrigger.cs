/*
 * Raises OnDoubleClick when two pointer clicks on this object arrive within
 * maxClickIntervalInSecond of each other.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

/// <summary>
/// 双击触发器
/// </summary>
public class DoubleClickEventTrigger : MonoBehaviour, IPointerClickHandler
{
    /// <summary>
    /// 双击拦截 (单击触发的最大时长)
    /// </summary>
    public float maxClickIntervalInSecond = 0.3f;

    public UnityEvent OnDoubleClick;

    private float lastClickTimeInSecond = -1;
    private float clickCount = 0;

    public void OnPointerClick(PointerEventData pointerEventData)
    {
        var now = Time.realtimeSinceStartup;
        var elapse = now - lastClickTimeInSecond;
        lastClickTimeInSecond = now;
        // Each gap is measured from the previous click. Clicks at 1.0 s and 1.2 s fire; after the
        // reset, a click at 1.4 s counts as one, and a click at 1.5 s fires again.
        if (elapse < maxClickIntervalInSecond)
        {
            clickCount++;
            if (clickCount >= 2)
            {
                clickCount = 0;
                OnDoubleClick.Invoke();
            }
        }
        else
        {
            clickCount = 1;
        }
    }
}
