/*
 * Renders a target object with a camera into a RenderTexture and shows it on the RawImage on the
 * same object. Install creates a disabled camera under the target if none is assigned, snapshots
 * the camera, sizes a texture to the image and shows it. Uninstall hides the image, destroys a
 * generated camera or restores an assigned one from the snapshot, and releases the texture.
 * _needInstall lets Install run once per Uninstall, so the nested calls from enabling and from
 * changing the target don't install twice. Every LateUpdate reapplies camSettings, so the camera
 * keeps following the target.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Components.UI
{
    /// <summary>
    /// UI3D渲染器
    /// </summary>
    [RequireComponent(typeof(RawImage))]
    public partial class UI3DRenderer : MonoBehaviour
    {
        #region Fileds
        //相机设置
        public CameraSettings camSettings = new CameraSettings();

        //渲染到ui上的相机
        [Attributes.AllowNone]
        public Camera renderCam;

        //Camera渲染的目标对象
        [Attributes.AllowNone]
        [SerializeField]
        public Transform targetObject;

        //目标对象层
        public int objectLayer;

        [SerializeField]
        bool _IsCamGenTex = true;

        /// <summary>
        /// True while the RawImage is showing the texture; only then do size changes rebuild it.
        /// </summary>
        bool _isEnabled = false;
        bool _needInstall = true;

        //是否是自动生成相机
        bool _isGeneratedCam = false;

        //缓存相机设置
        CameraSettings _origCamSettings;
        RenderTexture _origRtt;

        //记录target的layer
        int _targetLayer = -1;

        //真正的渲染目标对象
        [Attributes.AllowNone]
        [SerializeField]
        Transform _tobj;
        #endregion Fileds

        //运行时目标对象
        public Transform runtimeTargetObj
        {
            get
            {
                // Lazily falls back to targetObject through the setter, which installs it and sets
                // enabled according to whether a target exists.
                if (_tobj == null)
                {
                    runtimeTargetObj = targetObject;
                }
                return _tobj;
            }
            set
            {
                var old = _tobj;
                _tobj = value;

                //此次系若干设置为true，表示此轮Update需要install
                var changed = _tobj != old;
                // Swapping targets tears down the old setup before building the new one; Uninstall
                // resets _needInstall, which lets the following Install proceed.
                if (changed)
                {
                    Uninstall(old);
                    Install(_tobj);
                }
                // Changing enabled triggers OnEnable or OnDisable, so a null target switches the
                // component off.
                enabled = _tobj != null;
            }
        }

        #region Life cycle
        private void OnEnable()
        {
            DoEnable();
        }

        protected virtual void DoEnable()
        {
            if (runtimeTargetObj == null)
            {
                enabled = false;
                return;
            }
            // If the getter above has just installed the target, _needInstall is already false and
            // this call returns at once.
            Install(runtimeTargetObj);
        }

        private void OnDisable()
        {
            DoDisable();
        }

        protected virtual void DoDisable()
        {
            Uninstall(runtimeTargetObj);
        }

        private void Update()
        {
            DoUpdate();
        }

        protected virtual void DoUpdate()
        {
            if (camSettings.parent != runtimeTargetObj)
            {
                camSettings.parent = runtimeTargetObj;
            }
        }

        private void LateUpdate()
        {
            DoLateUpdate();
        }

        protected virtual void DoLateUpdate()
        {
            RefreshCameraSetting();
        }

        protected void RefreshCameraSetting()
        {
            camSettings.ApplyTo(renderCam, runtimeTargetObj, _targetLayer);
        }

        void Install(Transform target)
        {
            if (!_needInstall) { return; }
            // The flag is cleared before the null check, so a null target also blocks further
            // installs until the next Uninstall.
            _needInstall = false;

            if (target == null)
            {
                return;
            }

            //初始化渲染相机
            InitRenderCam(target);
            //缓存相机设置
            CacheCamera();

            //覆盖配置
            camSettings.enabled = true;

            //刷新相机Texture
            RefreshRenderTexture();

            //渲染到ui上
            ToggleImage(true);

            //记录目标的layer
            _targetLayer = target.gameObject.layer;

            //绑定父节点
            camSettings.parent = runtimeTargetObj;
            RefreshCameraSetting();
        }

        void Uninstall(Transform target)
        {
            //撤销渲染到ui上
            ToggleImage(false);

            //恢复相机
            RestoreCamera();

            //释放target-texture
            ReleaseRenderTexture();

            //记录目标的layer
            _targetLayer = -1;

            //next time must be reInstall
            _needInstall = true;
        }

        private void InitRenderCam(Transform target)
        {
            //未指定相机创建自动创建
            if (renderCam == null)
            {
                var name = $"{target.name}'s UI Cam";
                var uiCamObj = new GameObject(name, new[] { typeof(Camera) });
                uiCamObj.transform.SetParent(target, false);
                renderCam = uiCamObj.GetComponent<Camera>();
                renderCam.enabled = false;
                _isGeneratedCam = true;
            }
        }

        private void CacheCamera()
        {
            // Taken after InitRenderCam but before camSettings is applied, so the snapshot holds
            // the camera's prior state for RestoreCamera.
            _origCamSettings = CameraSettings.Snapshot(renderCam);
            _origRtt = renderCam.targetTexture;
            if (_isGeneratedCam)
            {
                _origCamSettings.enabled = false; //自动创建的相机，原始相机关闭显示
            }
        }

        private void RestoreCamera()
        {
            if (renderCam == null) { return; }
            if (_isGeneratedCam)
            {
                //自动创建的相机，直接删除
                Destroy(renderCam.gameObject);
                // Cleared so that the next InitRenderCam creates a fresh camera.
                renderCam = null;
            }
            else
            {
                if (_origCamSettings != null) // 因为DoDisable这些方法可能会在Awake之前或不执行Awake，此方法可能渲染不出来。
                {
                    renderCam.targetTexture = _origRtt;
                    _origCamSettings.ApplyTo(renderCam, null);
                }
            }
        }
        #endregion Life cycle

        #region UI
        RawImage _img;
        private RawImage Img => _img ?? (_img = GetComponent<RawImage>());
        Vector2 _imgSize;

        //响应ui尺寸改变，camera继续渲染到RenderTexture，以保证图像清晰度
        private void OnRectTransformDimensionsChange()
        {
            if (!_isEnabled) { return; }

            DoRectTransformDimensionsChange();
        }

        protected virtual void DoRectTransformDimensionsChange()
        {
            //刷新相机Texture
            RefreshRenderTexture();

            //渲染到ui上
            ToggleImage(true);
        }

        RenderTexture _rtt;
        private void RefreshRenderTexture()
        {
            if (!_IsCamGenTex)
                return;

            if (renderCam == null || Img == null)
            {
                return;
            }
            var isDirty = false;

            var size = Img.rectTransform.rect.size;
            // A new texture is needed on first use, when the image size changes, or when none
            // exists. Example: a 300.7 x 200.2 rect gives a 300 x 200 texture with a 16-bit depth
            // buffer.
            if (_imgSize == Vector2.zero || size != _imgSize || _rtt == null)
            {
                isDirty = true;
                _imgSize = size;
            }

            if (isDirty)
            {
                if (_rtt != null)
                {
                    // The camera is detached first, so it is not left pointing at the texture that
                    // is about to be destroyed.
                    renderCam.targetTexture = null;
                    Destroy(_rtt);
                }
                _rtt = new RenderTexture((int)_imgSize.x, (int)_imgSize.y, 16, RenderTextureFormat.ARGB32);
            }
            renderCam.targetTexture = _rtt;
        }

        private void ReleaseRenderTexture()
        {
            if (_rtt != null)
            {
                // Release frees the texture's GPU memory but keeps _rtt, so a later install at the
                // same image size reuses this object.
                _rtt.Release();
            }
        }

        private void ToggleImage(bool isOn)
        {
            // With _IsCamGenTex off, neither this method nor RefreshRenderTexture touches the
            // texture or the RawImage.
            if (!_IsCamGenTex)
                return;

            //从相机取出RenderTexture，放入ui的Raw image
            if (isOn)
            {
                Img.texture = _rtt;
                Img.enabled = true;
            }
            else
            {
                Img.enabled = false;
                Img.texture = null;
            }

            _isEnabled = isOn;
        }
        #endregion UI
    }
}
