using System;
using Components.Cam;
using Components.Share;
using Components.UI;
using Components.UniShare;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Cheers;
using Nornerio.Bamboo.UniReport;
using UnityEngine;
using UnityEngine.Rendering.Universal;
using ViewComponents.Async;
using ViewComponents.Ext;
using ViewComponents.ScreenCapture;

namespace Components.Share
{
    /// <summary>
    /// Drives the screenshot share flow: capture, cache the JPG under one fixed name, then show the
    /// preview and platform picker. Each new capture overwrites that same file.
    /// </summary>
    public class ShareScreenShotCtrler : SubCtrler
    {
        private const string _screenShotPath = "screenShotTmp.jpg";
        /// <summary>
        /// Holds the last capture until the share is cancelled. A new capture replaces this
        /// reference without disposing the old one first.
        /// </summary>
        private DisposableResource<Texture2D> _cacheTexture;

        private Action OnShareFullScreenShotCancelOrCompleted;

        private const string GAShareScreenShot = "shareScreenShot";
        private const string GAReport_Create = "create";
        private const string GAReport_Cancel = "cancel";

        public ShareScreenShotCtrler Init()
        {
            return this;
        }
        
        public ShareScreenShotBtnView.Model CreateBtnModel()
        {
            var model = new ShareScreenShotBtnView.Model()
            {
                isShow = false,
                onClick = () =>
                {
                    // Plane distance 1 places the logo overlay one unit in front of the main
                    // camera before the capture runs.
                    CreateShareScreenShot(1, Camera.main);
                },
            };
            return model;
        }

        /// <summary>
        /// 分享全屏截图
        /// </summary>
        /// <param name="onPreprocess">截图前的前置处理，只有截图的时才调用，其余情况请用CreateShareScreenShot</param>
        /// <param name="onPostprocess">截图后的后置处理，只有截图的时才调用，其余情况请用CreateShareScreenShot</param>
        /// <param name="cameras">截图相机，传入null，则取默认相机</param>
        public void CreateShareFullScreenShot(Action onEnd, Action onPreprocess, Action onPostprocess, Camera[] cameras = null)
        {
            var screenShotOption = new ScreenShotOptions
            {
                CameraOptions = BuildCameraOptions(cameras),
                onCaptureGPUFrame = () =>
                {
                    // Hides the logo overlay once the GPU frame is captured, so the logo stays in
                    // the image but not on screen.
                    PushToView(new ScreenShotLogoView.Model { isShow = false });
                    onPostprocess?.Invoke();
                },
                onPreprocess = onPreprocess,
            };
            // onEnd only reaches the cancel path of the preview. Choosing a platform does not call
            // it.
            ScreenShotAndSaveCache(_screenShotPath, screenShotOption, sp => ShowShare(sp, onEnd));
        }

        public void CreateShareScreenShot(float planeDistance, Camera camera, Action onPostprocess = null, Action onPreprocess = null)
        {
            // 分享截图按钮点击
            App.uniReport.Report(new[] { GAShareScreenShot, GAReport_Create });
            // The capture waits until the logo view reports its canvas through onShowLogo, so the
            // logo is rendered into the shot.
            PushToView(new ScreenShotLogoView.Model
            {
                isShow = true,
                needShowLogoAndQrCode = FeatureConfig.AppType == AppType.NORNERIO,
                onShowLogo = c =>
                {
                    var screenShotOptions = new ScreenShotOptions
                    {
                        CameraOptions = new[]
                        {
                            new ScreenShotCameraOption()
                            {
                                // Captures only the logo canvas camera at depth 100, so it sorts
                                // after ordinary scene cameras.
                                Camera = c.worldCamera,
                                Depth = 100f,
                                RenderDelegate = t =>
                                {
                                    RenderPipelineHelper.Render(t, CameraManager.main);
                                    return Task.CompletedTask;
                                },
                            }
                        },
                        onCaptureGPUFrame = () =>
                        {
                            onPostprocess?.Invoke();
                            PushToView(new ScreenShotLogoView.Model { isShow = false });
                        },
                        onPreprocess = onPreprocess,
                    };
                    ScreenShotAndSaveCache(_screenShotPath, screenShotOptions, sp => ShowShare(sp));
                },
                planeDistance = planeDistance,
                targetCamera = camera,
            });
        }

        /// <summary>
        /// Turns cameras into capture options in depth order. Cameras that are disabled or render
        /// into a texture are dropped, so an empty result is possible.
        /// </summary>
        public ScreenShotCameraOption[] BuildCameraOptions(Camera[] cameras)
        {
            Camera baseCamera = null;
            if (cameras == null)
            {
                var cm = CameraManager.FindInstance;
                //自动找到界面上的所有相机，按照相机深度依次执行相机渲染
                cameras = UnityEngine.Object.FindObjectsByType<Camera>(FindObjectsSortMode.None)
                    .Where(c => cm == null || c != cm.UICamera)
                    .OrderBy(c => c.depth)
                    .ToArray();
                baseCamera = CameraManager.main;
            }
            else
            {
                //使用传入的相机
                //取最后一个Base类型的相机作为基础相机
                //没有则以CameraManager.main为基础相机执行渲染
                baseCamera = cameras
                    .LastOrDefault(c => c.TryGetComponent<UniversalAdditionalCameraData>(out var uaCamera) && uaCamera.renderType == CameraRenderType.Base);
                if (baseCamera == null)
                    baseCamera = CameraManager.main;
            }

            return cameras
                .Where(x => x.isActiveAndEnabled && x.targetTexture == null)
                .Select(c => new ScreenShotCameraOption()
                {
                    Camera = c,
                    Depth = c.depth,
                    RenderDelegate = a =>
                    {
                        // Every camera renders with the same base camera, so overlay cameras share
                        // its pipeline setup.
                        RenderPipelineHelper.Render(a, baseCamera);
                        return Task.CompletedTask;
                    },
                })
                .ToArray();
        }

        private void ScreenShotAndSaveCache(string cacheName, ScreenShotOptions options, Action<Texture> onShot)
        {
            ScreenShot.Take(options)
                .ContinueWithUnityContext(t => {
                    _cacheTexture = t.Result;
                    // The JPG on disk is what OnSelectPlatform shares, so it must be written
                    // before the picker can send anything.
                    File.WriteAllBytes(GameBase.CacheHelper.GetFullPath(cacheName), _cacheTexture.Resource.EncodeToJPG());
                    onShot(_cacheTexture.Resource);
                });
        }

        private void ShowShare(Texture spr, Action onHide = null)
        {
            PushToView(new ShareScreenShotView.Model
            {
                isShow = true, 
                screenShot = spr,
                onCancel = () =>
                {
                    CancelShare();
                    onHide?.Invoke();
                },
                whiteBorderPixels = 6f
            });
            // The preview and the platform picker are shown as a pair, and either one's close
            // button cancels both.
            PushToView(new ShareSelectViewModel
            {
                close = false,
                onClose = () =>
                {
                    CancelShare();
                    onHide?.Invoke();
                },
                onSelect = OnSelectPlatform
            });
            //屏幕的旁白Logo，保证截图后隐藏
            PushToView(new ScreenShotLogoView.Model { isShow = false });
        }

        private void CancelShare()
        {
            // 分享截图界面取消
            App.uniReport.Report(new[] {GAShareScreenShot, GAReport_Cancel});
            PushToView(new ShareSelectViewModel
            {
                close = true
            });
            PushToView(new ShareScreenShotView.Model { isShow = false });
            // Disposing frees the texture that the preview RawImage still points at, so the
            // preview is hidden first.
            _cacheTexture?.Dispose();
            OnShareFullScreenShotCancelOrCompleted?.Invoke();
        }

        private void OnSelectPlatform(SocialPlatform platformType)
        {
            // Shares the cached file, not the texture, so a platform can still be picked after a
            // later capture has overwritten it.
            var shareContent = ShareSDKWrapper.buildShareImage(GameBase.CacheHelper.GetFullPath(_screenShotPath));
            new ShareJob(
                new ShareJob.ShareEvent
                {
                    eventType = ShareJob.ShareEventType.ScreenShot,
                    sharePlatform = platformType
                },
                shareContent,
                isSucc =>
                {
                    // 截图分享结果
                    MessageBox.ShowMessage(isSucc ? "分享成功" : "分享失败");
                    App.uniReport.Report(new []
                    {
                        GAShareScreenShot, 
                        platformType.ToString(),
                        isSucc ? "success": "fail"
                    });
                });
            // Raised as soon as the share job is created, before its result arrives.
            OnShareFullScreenShotCancelOrCompleted?.Invoke();
        }
    }
}
