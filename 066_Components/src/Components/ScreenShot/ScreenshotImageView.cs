using System;
using System.Threading.Tasks;
using Components.Audio;
using Components.Cam;
using Components.EditorExtension;
using Components.QRCode;
using Components.UI;
using GameBase;
using Nornerio.CoreData.Pattern;
using UniRx;
using UnityEngine;
using ViewComponents.Async;
using ViewComponents.ScreenCapture;
using Object = UnityEngine.Object;

namespace Components.ScreenShot
{
    /// <summary>
    /// Lays out the share image before a capture: hides every optional part first, then shows only
    /// what the chosen image type needs.
    /// </summary>
    public class ScreenshotImageView : MonoBehaviour
    {
        [SerializeField]
        [ShowAs("赠送提示")]
        private string format = "<color=#ff00ff>{0}</color>赠送您";

        [SerializeField]
        private Canvas canvas;

        [SerializeField]
        private Prop.PropAndRewardObjectConfig config;

        [SerializeField]
        private Transform propRoot;

        [SerializeField]
        private GameObject goPropArea;

        [SerializeField]
        private GameObject goBackground;

        [SerializeField]
        private QRCodeView qrCodeView;

        [SerializeField]
        private FlagView txtTips;

        [SerializeField]
        private FlagView txtPropName;

        [SerializeField]
        private AudioClip audioScreenshot;

        /// <summary>
        /// A hide model only deactivates the object. Any other image type throws.
        /// </summary>
        public void UpdateView(ScreenshotImageViewModel model)
        {
            gameObject.SetActive(model.IsShow);
            if (model.IsShow)
            {
                txtTips.Show(false);
                goBackground.SetActive(false);
                goPropArea.SetActive(false);
                switch (model.ImageType)
                {
                    case ScreenshotImageType.TransferProp:
                        // The build methods are async and not awaited here, so UpdateView returns
                        // before the layout and OnShowDone finish.
                        BuildTransferProp(model);
                        break;
                    case ScreenshotImageType.Screenshot:
                        BuildScreenshot(model);
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        private async Task BuildScreenshot(ScreenshotImageViewModel model)
        {
            var c = CameraManager.main;
            // Screen-space camera mode puts the canvas in front of the given camera so that
            // camera's render includes it.
            canvas.renderMode = RenderMode.ScreenSpaceCamera;
            canvas.worldCamera = c;
            // A plane distance of 1 keeps the overlay close to the main camera, in front of the
            // scene it captures.
            canvas.planeDistance = 1f;

            var options = new ScreenShotOptions()
            {
                CameraOptions = new[]
                {
                    new ScreenShotCameraOption()
                    {
                        Camera = CameraManager.main,
                        Depth = 100f,
                        RenderDelegate = CameraRenderDelegate,
                    }
                }
            };

            if (model.OnShowBegin != null)
            {
                // OnShowBegin runs before the QR code is shown and before the frame wait. In the
                // screenshot test it takes the capture itself.
                await model.OnShowBegin(options);
            }

            qrCodeView.Show(model.QRCodeToShow);
            // Waits one frame end so the QR code and texts are drawn before the sound plays and
            // OnShowDone gets the options.
            await new WaitForEndOfFrame();
            App.audioPlayer.PlayOneShot(audioScreenshot);
            model.OnShowDone(options);
        }

        /// <summary>
        /// The prop image renders through the UI camera rather than the main camera, at plane
        /// distance 50.
        /// </summary>
        private async Task BuildTransferProp(ScreenshotImageViewModel model)
        {
            var c = SingletonSceneMonoBehaviour<CameraManager>.FindInstance.UICamera;
            canvas.renderMode = RenderMode.ScreenSpaceCamera;
            canvas.worldCamera = c;
            canvas.planeDistance = 50f;

            // Clears the previous prop so repeated shares never stack models under propRoot.
            propRoot.DestroyAllChildren();

            var options = new ScreenShotOptions()
            {
                CameraOptions = new[]
                {
                    new ScreenShotCameraOption()
                    {
                        Camera = c,
                        Depth = 100f,
                        RenderDelegate = CameraRenderDelegate,
                    }
                }
            };

            // ShareProp never sets OnShowBegin, so this is skipped for models built there.
            if (model.OnShowBegin != null)
            {
                await model.OnShowBegin(options);
            }

            config.CreateProp(model.PropToShow, propRoot, false);
            // The giver's name fills the {0} slot of format, wrapped in its colour tag.
            txtTips.Show(true).Show(string.Format(format, model.Sharer), false);
            txtPropName.Show(model.PropToShow.name, false);
            goBackground.SetActive(true);
            goPropArea.SetActive(true);
            qrCodeView.Show(model.QRCodeToShow);
            await new WaitForEndOfFrame();
            App.audioPlayer.PlayOneShot(audioScreenshot);
            model.OnShowDone(options);
        }

        /// <summary>
        /// Every capture camera is rendered through the pipeline helper with the main camera as the
        /// second argument, whichever camera is being captured.
        /// </summary>
        private Task CameraRenderDelegate(Camera c)
        {
            RenderPipelineHelper.Render(c, CameraManager.main);
            return Task.CompletedTask;
        }

        [Cheers.ClickMe]
        private void TestShareScreenshot()
        {
            UpdateView(ScreenshotImageViewModel.ShareScreenshot("url",
                null,
                async option =>
                {
                    var file = CacheHelper.GetFullPath("screenShotTmp.jpg");
                    (await ViewComponents.ScreenCapture.ScreenShot.Take(new ScreenShotOptions()
                    {
                        Width = Screen.width,
                        Height = Screen.height,
                        CameraOptions = option.CameraOptions,
                        onCaptureGPUFrame = () =>
                        {
                            // Hides the share view once the GPU frame is grabbed, so it is only on
                            // screen for the capture.
                            UpdateView(ScreenshotImageViewModel.Hide());
                        }
                    })).SaveAsJpgFileThenDestroyResource(file);
                    DebugWrapper.LogError(file);
                }));
        }
    }
}
