/*
 * Places a logo overlay for share screenshots on a given camera. UpdateModel always applies the
 * camera and plane distance, then either hides the root or, with a camera present, starts a
 * coroutine. One frame later the coroutine shows or hides the logo root by needShowLogoAndQrCode
 * and hands the canvas to onShowLogo.
 */
using System;
using System.Collections;
using Cheers;
using UnityEngine;

namespace Components.Share
{
    public class ScreenShotLogoView : ModelingViewInTime<ScreenShotLogoView.Model>
    {
        [SerializeField] private Canvas _logoCanvas;
        [SerializeField] private GameObject _logoRoot;

        [SerializeField, Header("测试")] private Model testModel;
        
        protected override void UpdateModel(Model model, ref float timeTaken)
        {
            _logoCanvas.worldCamera = model.targetCamera;
            _logoCanvas.planeDistance = model.planeDistance;
            
            if (!model.isShow)
            {
                _logoRoot.SetActive(false);
                return;
            }
            
            // A visible overlay needs a camera, so a null camera throws instead of starting the
            // coroutine.
            if (model.targetCamera == null)
            {
                throw new Exception("分享截图:请指定摄像机。");
            }

            StartCoroutine(DelayShowLogo(model));
        }

        private IEnumerator DelayShowLogo(Model model)
        {
            // Waits one frame before toggling the root and calling back.
            yield return null;
            _logoRoot.SetActive(model.needShowLogoAndQrCode);
            model.onShowLogo(_logoCanvas);
        }

        [ClickMe("运行")]
        private void RunTestModel()
        {
            // Gives the test model a no-op callback, since DelayShowLogo invokes onShowLogo
            // without a null check.
            testModel.onShowLogo = canvas =>
            {
                
            };
            
            UpdateModel(testModel);
        }

        [Serializable]
        public class Model
        {
            public bool isShow;
            public Camera targetCamera;
            public float planeDistance;
            public Action<Canvas> onShowLogo;
            public bool needShowLogoAndQrCode = true;
        }
    }
}
