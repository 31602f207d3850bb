using System.Threading.Tasks;
using Cheers;
using Components.EventHubSystem;
using Components.Cam;
using Components.DataCenter;
using Components.UI;
using Components.UniShare;
using UnityEngine;
using UnityEngine.UI;
using ViewComponents.Ext;
using ViewComponents.ScreenCapture;

namespace Components.Share
{
    /// <summary>
    /// 截图并显示到RawImage
    /// </summary>
    public class ScreenShotView : MonoBehaviour, IEventListenerInScene
    {
        /// <summary>
        /// The view redraws when a Model is published on the scene hub.
        /// </summary>
        public void RegisterEventHub(IEventHubForScene hub)
        {
            hub.Register<Model>(UpdateView);
        }


        /// <summary>
        /// 数据结构
        /// </summary>
        public class Model
        {
            /// <summary>
            /// 是否显示
            /// </summary>
            public bool IsShow;
            /// <summary>
            /// 截图位置
            /// </summary>
            public Rect Rect;
            
            /// <summary>
            /// 渲染相机
            /// </summary>
            public Camera TargetCamera;
        }

        #region 渲染
        
        [SerializeField] private RawImage image;
        
        private DisposableResource<Texture2D> _cacheTexture;
        public async Task UpdateView(Model model)
        {
            if (!model.IsShow)
            {
                image.gameObject.SetActive(false);
                // Hiding also frees the last capture. The RawImage is turned off first so it never
                // draws a disposed texture.
                _cacheTexture?.Dispose();
                return;
            }
            
            //清理上一个缓存
            _cacheTexture?.Dispose();
            
            var option = new ScreenShotOptions
            {
                CameraOptions = new[]
                {
                    new ScreenShotCameraOption
                    {
                        Camera = model.TargetCamera,
                        Depth = model.TargetCamera.depth,
                        RenderDelegate = c =>
                        {
                            RenderPipelineHelper.Render(c, CameraManager.main);
                            return Task.CompletedTask;
                        },
                    }
                },
                Width = (int)model.Rect.width,
                Height = (int)model.Rect.height,
            };
            
            // Awaiting gives other updates a chance to run, so a hide that arrives during capture
            // can finish before this one sets the new texture.
            var cacheTexture = await ScreenShot.Take(option);

            _cacheTexture = cacheTexture;
            image.texture = _cacheTexture.Resource;
            image.gameObject.SetActive(true);
        }

        [ClickMe]
        public void ScreenShotTest()
        {
            // Not awaited, so any capture exception stays inside the returned task.
            UpdateView(new Model()
            {
                IsShow = true,
                Rect = new Rect(0, 0, Screen.width, Screen.height),
                TargetCamera = CameraManager.CurrentInstance.CurrentMainCamera
            });
        }

        #endregion
    }
}
