/*
 * Runs a simulated loading bar. StartRestore advances it in random steps. StopRestore stops those
 * steps, fills the bar steadily to full, and then hides the view.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Components.Attributes;
using UnityEngine;
using UnityEngine.UI;

public class RoomRestoreView : MonoBehaviour
{
    [AllowNone]
    [SerializeField]
    private Image ImgSlider;

    /// <summary>
    /// 启动房间加载
    /// </summary>
    public void StartRestore()
    {
        ImgSlider.fillAmount = 0;
        gameObject.SetActive(true);
        StartCoroutine(RestoreAction());
    }

    private IEnumerator RestoreAction()
    {
        while (ImgSlider.fillAmount < 1.0f)
        {
            // Each step waits 0.1–1.0 s and adds 10–30 % of that delay. Example: a 0.5 s wait adds
            // 0.05–0.15.
            float delaySec = UnityEngine.Random.Range(0.1f, 1.0f);
            yield return new WaitForSeconds(delaySec);

            var toFill = UnityEngine.Random.Range(delaySec * 0.1f, delaySec * 0.3f);
            ImgSlider.fillAmount += toFill;
        }
    }

    private IEnumerator FillAction()
    {
        while (ImgSlider.fillAmount < 1.0f)
        {
            // Adds 0.02 per frame, so a bar starting empty fills in at most 50 frames.
            ImgSlider.fillAmount += 0.02f;
            yield return null;
        }

        gameObject.SetActive(false);
    }

    /// <summary>
    /// 停止加载功能，启动加载进度条补充进度
    /// </summary>
    public void StopRestore()
    {
        // An inactive view is skipped because it cannot start coroutines.
        if (!gameObject.activeSelf)
        {
            return;
        }
        StopAllCoroutines();
        StartCoroutine(FillAction());
    }

}
