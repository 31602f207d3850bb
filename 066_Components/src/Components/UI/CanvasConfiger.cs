/*
 * On Awake, optionally points the Canvas at the UI camera found through CameraManager. Then, when
 * ScreenFitManager says the screen needs fitting, it fits the Canvas's child RectTransform to
 * ScreenFitManager.SafeArea. The camera step reads the serialized canvas field rather than
 * fetching the component, so that field must be set whenever autoFindUICamera is on.
 */
using Components.Cam;
using ScreenFit;
using UnityEngine;


namespace Components.UI
{
    /// <summary>
    /// 配置Canvas
    /// 使用方法，将脚本挂载在Canvas下，且保证Canvas下只有一个自物体，该脚本会找到对应的子物体进行配置
    /// </summary>
    [RequireComponent(typeof(Canvas))]
    public class CanvasConfiger : MonoBehaviour
    {
        public Canvas canvas;
        public bool autoFindUICamera;

        private void Awake()
        {
            SetUICamera();
            AdjustFitRectOnNotchDevice();
        }

        /// <summary>
        /// 设置UICamera
        /// </summary>
        void SetUICamera()
        {
            if (!autoFindUICamera)
            {
                return;
            }

            canvas.worldCamera = CameraManager.FindInstance.UICamera;
        }

        /// <summary>
        /// 适配刘海屏
        /// </summary>
        void AdjustFitRectOnNotchDevice()
        {
            if (false == ScreenFitManager.IsNeedFitScreen())
            {
                return;
            }

            // Exactly one child is required; a Canvas with no children also reaches the error
            // branch, and in either case nothing is fitted.
            if (1 == transform.childCount)
            {
                var childRect = transform.GetChild(0).GetComponent<RectTransform>();
                ScreenFitManager.FitToArea(ref childRect, ScreenFitManager.SafeArea);
            }
            else
            {
                Debug.LogError("错误:Canvas下不止一个子物体");
            }
        }
    }
}
