/*
 * Shows a full-screen loading overlay with a progress bar and percent label while an H5 mini game
 * loads, kept in static state so there is at most one overlay. Show instantiates the prefab from
 * the popup config or else from Resources. It parents the prefab under the highest-sorted active
 * screen-space root canvas, or under a dedicated overlay canvas, and caches the bar and text
 * views. When no prefab is found it falls back to the Waiting indicator. SetProgress clamps
 * progress and keeps it from moving backwards while shown, and Hide tears everything down and
 * resets the cached state so the next Show starts fresh.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace Components.H5MiniGame
{
    internal static class H5MiniGameLoading
    {
        /// <summary>
        /// Also used as the instance's name.
        /// </summary>
        private const string PrefabName = "H5MiniGameLoading";
        private const string TopBarName = "TopBar";
        private const string BarTextName = "BarText";
        /// <summary>
        /// Progress is capped here, so SetProgress(1f) still shows 95% and a 0.95 fill.
        /// </summary>
        private const float MaxVisibleProgress = 0.95f;
        /// <summary>
        /// A floor for the drawn fill only, not for the label: at progress 0.03 the label reads 3%
        /// while the bar is filled to 0.10.
        /// </summary>
        private const float MinVisibleProgress = 0.10f;
        /// <summary>
        /// Sorting order of the fallback overlay canvas, which is created only when no suitable
        /// root canvas exists.
        /// </summary>
        private const int OverlaySortingOrder = 32120;

        /// <summary>
        /// Guards re-entry: a second Show only brings the existing overlay to the front, and Hide
        /// does nothing until Show has run.
        /// </summary>
        private static bool _shown;
        /// <summary>
        /// Set when Show could not create the prefab and used the Waiting indicator instead, so
        /// Hide knows to clear it.
        /// </summary>
        private static bool _usingFallbackWaiting;
        private static GameObject _instance;
        private static GameObject _overlayCanvasObject;
        private static RectTransform _topBar;
        private static Image _topBarImage;
        private static TMP_Text _barText;
        private static Text _legacyBarText;
        /// <summary>
        /// Last clamped value passed to SetProgress; both Show and Hide reset it to 0.
        /// </summary>
        private static float _progress;

        public static void Show()
        {
            if (_shown)
            {
                BringToFront();
                return;
            }

            // State is set before the instance is created, so _shown stays true even on the
            // fallback path and Hide later clears the Waiting indicator.
            _shown = true;
            _usingFallbackWaiting = false;
            _progress = 0f;
            _instance = CreateLoadingInstance();
            // With no prefab, the shared Waiting indicator is shown instead and no progress views
            // are cached, so later SetProgress calls only record the value.
            if (_instance == null)
            {
                _usingFallbackWaiting = true;
                Waiting.CreateInstance("正在加载H5小游戏...");
                return;
            }

            ConfigureInstance(_instance);
        }

        /// <summary>
        /// Clamps to [0, 0.95]. While shown, a lower value is ignored, so calls of 0.4 then 0.2
        /// leave progress at 0.4. When not shown the value is stored as given, but Show resets it
        /// to 0.
        /// </summary>
        public static void SetProgress(float progress)
        {
            var next = Mathf.Clamp(progress, 0f, MaxVisibleProgress);
            if (_shown && next < _progress)
            {
                // Fill should never visually roll back when first paint arrives.
                next = _progress;
            }

            _progress = next;
            UpdateProgressVisual();
        }

        /// <summary>
        /// Destroys the prefab instance and the overlay canvas if one was made, so a later Show
        /// picks a root canvas again or rebuilds the overlay. It then clears the cached views so
        /// later SetProgress calls update nothing.
        /// </summary>
        public static void Hide()
        {
            if (!_shown)
            {
                return;
            }

            _shown = false;
            if (_usingFallbackWaiting)
            {
                _usingFallbackWaiting = false;
                Waiting.ClearInstance();
            }

            if (_instance != null)
            {
                Object.Destroy(_instance);
                _instance = null;
            }

            if (_overlayCanvasObject != null)
            {
                Object.Destroy(_overlayCanvasObject);
                _overlayCanvasObject = null;
            }

            _topBar = null;
            _topBarImage = null;
            _barText = null;
            _legacyBarText = null;
            _progress = 0f;
        }

        /// <summary>
        /// Prefers the popup config's instantiation and loads from Resources only when that is
        /// unavailable or returns null. Returns null when neither source yields an object.
        /// </summary>
        private static GameObject CreateLoadingInstance()
        {
            var popupConfig = GameBase.PopupConfig.Instance;
            var loading = popupConfig != null ? popupConfig.InstantiatePopup(PrefabName) : null;
            if (loading != null)
            {
                return loading;
            }

            var prefab = Resources.Load<GameObject>(PrefabName);
            return prefab != null ? Object.Instantiate(prefab) : null;
        }

        /// <summary>
        /// Parenting with worldPositionStays false keeps the prefab's local layout relative to the
        /// new canvas. SetProgress(_progress) then pushes the initial 0 to the freshly cached
        /// views, and BringToFront draws the overlay above its siblings.
        /// </summary>
        private static void ConfigureInstance(GameObject instance)
        {
            instance.name = PrefabName;

            var rootCanvas = FindRootCanvas();
            Transform parent = rootCanvas != null ? rootCanvas.transform : EnsureOverlayCanvasTransform();
            instance.transform.SetParent(parent, false);

            var rect = instance.transform as RectTransform;
            if (rect != null)
            {
                StretchToFullScreen(rect);
            }

            CacheProgressViews(instance.transform);
            SetProgress(_progress);
            BringToFront();
        }

        /// <summary>
        /// Clears the cached references first, so a prefab lacking TopBar or BarText leaves them
        /// null. TopBar's scale is reset to 1 because UpdateProgressVisual drives its x scale when
        /// TopBar has no Image. Both the TMP and the UGUI text components are looked up, and
        /// whichever exists gets updated.
        /// </summary>
        private static void CacheProgressViews(Transform root)
        {
            _topBar = null;
            _topBarImage = null;
            _barText = null;
            _legacyBarText = null;

            var topBar = FindChildRecursive(root, TopBarName);
            if (topBar != null)
            {
                _topBar = topBar as RectTransform;
                if (_topBar != null)
                {
                    _topBar.localScale = Vector3.one;
                }

                _topBarImage = topBar.GetComponent<Image>();
                ConfigureProgressImage(_topBarImage);
            }

            var barText = FindChildRecursive(root, BarTextName);
            if (barText != null)
            {
                _barText = barText.GetComponent<TMP_Text>();
                _legacyBarText = barText.GetComponent<Text>();
            }
        }

        private static void UpdateProgressVisual()
        {
            // The 0.001 nudge keeps float error from flooring a value stored just below a whole
            // percent, such as 0.29f times 100, one step too low.
            var percent = Mathf.FloorToInt(_progress * 100f + 0.001f);
            var label = percent + "%";

            if (_barText != null)
            {
                _barText.text = label;
            }

            if (_legacyBarText != null)
            {
                _legacyBarText.text = label;
            }

            var visibleFill = Mathf.Max(_progress, MinVisibleProgress);
            // Keep the real percent in the label, but never show an empty bar
            // on the first loading paint.
            if (_topBarImage != null)
            {
                // When the bar has an Image, fillAmount carries the progress and the scale stays
                // at 1. Otherwise the x scale stands in for the fill, and the early return keeps
                // both from being applied.
                _topBarImage.fillAmount = visibleFill;
                return;
            }

            if (_topBar != null)
            {
                _topBar.localScale = new Vector3(visibleFill, 1f, 1f);
            }
        }

        /// <summary>
        /// Forces a left-to-right horizontal fill whatever the prefab's Image settings, so
        /// fillAmount 0.4 covers the left 40% of the bar.
        /// </summary>
        private static void ConfigureProgressImage(Image image)
        {
            if (image == null)
            {
                return;
            }

            image.type = Image.Type.Filled;
            image.fillMethod = Image.FillMethod.Horizontal;
            image.fillOrigin = (int)Image.OriginHorizontal.Left;
            image.fillClockwise = true;
        }

        /// <summary>
        /// Picks the active, non-world-space root canvas with the highest sortingOrder. On ties the
        /// first one found wins, because the comparison is strict. Returns null when none qualify,
        /// which sends the caller to the overlay canvas.
        /// </summary>
        private static Canvas FindRootCanvas()
        {
            var canvases = Object.FindObjectsOfType<Canvas>();
            Canvas bestCanvas = null;
            for (var i = 0; i < canvases.Length; i++)
            {
                var candidate = canvases[i];
                if (candidate == null || !candidate.isRootCanvas || !candidate.gameObject.activeInHierarchy ||
                    candidate.renderMode == RenderMode.WorldSpace)
                {
                    continue;
                }

                if (bestCanvas == null || candidate.sortingOrder > bestCanvas.sortingOrder)
                {
                    bestCanvas = candidate;
                }
            }

            return bestCanvas;
        }

        /// <summary>
        /// Created once and reused until Hide destroys it, and DontDestroyOnLoad keeps it across
        /// scene loads. The scaler weighs width and height equally against a 1920x1080 reference,
        /// and the GraphicRaycaster lets the overlay receive UI raycasts.
        /// </summary>
        private static Transform EnsureOverlayCanvasTransform()
        {
            if (_overlayCanvasObject != null)
            {
                return _overlayCanvasObject.transform;
            }

            _overlayCanvasObject = new GameObject("H5MiniGameLoadingCanvas");
            Object.DontDestroyOnLoad(_overlayCanvasObject);

            var canvas = _overlayCanvasObject.AddComponent<Canvas>();
            canvas.renderMode = RenderMode.ScreenSpaceOverlay;
            canvas.sortingOrder = OverlaySortingOrder;

            var scaler = _overlayCanvasObject.AddComponent<CanvasScaler>();
            scaler.uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;
            scaler.referenceResolution = new Vector2(1920f, 1080f);
            scaler.matchWidthOrHeight = 0.5f;

            _overlayCanvasObject.AddComponent<GraphicRaycaster>();
            return _overlayCanvasObject.transform;
        }

        /// <summary>
        /// Anchors the overlay to the full parent rect with zero offsets and resets scale and
        /// rotation, so the prefab's authored values cannot shrink or tilt it.
        /// </summary>
        private static void StretchToFullScreen(RectTransform rect)
        {
            rect.anchorMin = Vector2.zero;
            rect.anchorMax = Vector2.one;
            rect.offsetMin = Vector2.zero;
            rect.offsetMax = Vector2.zero;
            rect.pivot = new Vector2(0.5f, 0.5f);
            rect.localScale = Vector3.one;
            rect.localRotation = Quaternion.identity;
        }

        /// <summary>
        /// Makes the overlay the last child of its parent so it renders above the other children of
        /// that canvas. It does nothing on the fallback path, where _instance is null.
        /// </summary>
        private static void BringToFront()
        {
            if (_instance == null)
            {
                return;
            }

            _instance.transform.SetAsLastSibling();
        }

        /// <summary>
        /// Depth-first search that checks the node itself first, so the root can match; it returns
        /// the first match in child order.
        /// </summary>
        private static Transform FindChildRecursive(Transform root, string name)
        {
            if (root == null)
            {
                return null;
            }

            if (root.name == name)
            {
                return root;
            }

            foreach (Transform child in root)
            {
                var found = FindChildRecursive(child, name);
                if (found != null)
                {
                    return found;
                }
            }

            return null;
        }
    }
}
