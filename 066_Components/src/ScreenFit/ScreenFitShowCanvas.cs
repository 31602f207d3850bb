/*
 * On Awake, when the screen needs fitting, insets the canvas's single child RectTransform to the
 * safe area. With zero children or more than one it logs an error and changes nothing.
 */
using System;
using UnityEngine;

namespace ScreenFit

{
    [Obsolete("use CanvasConfiger")]
    public class ScreenFitShowCanvas : MonoBehaviour
    {
        private void Awake()
        {
            FitNotRectScreen();
        }

        private void FitNotRectScreen()
        {
            if (!ScreenFitManager.IsNeedFitScreen())
            {
                return;
            }

            if (1 == transform.childCount)
            {
                RectTransform rectTransform = transform.GetChild(0).GetComponent<RectTransform>();
                ScreenFitManager.FitToArea(ref rectTransform, ScreenFitManager.SafeArea);
            }
            else
            {
                Debug.LogError("错误:Canvas下不止一个子物体");
            }
        }
    }
}
