/*
 * Runs one H5 mini-game at a time in an embedded ZenFulcrum browser on a persistent singleton
 * object. ShowValidated tears down any previous page and opens the new one. The canvas then stays
 * invisible and ignores input until the page calls the ready function with the session nonce, or
 * until a 45-second timer runs out. Each load and navigation is checked as a blank page, a
 * browser-local URL, or against H5MiniGameUrlPolicy. A failed check, a certificate error, a
 * sad-tab event, the JS close call, the close button or lost login all lead to
 * CloseCurrentWebView, which drops the session and canvas.
 */
using System;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Components.H5MiniGame {
    /// <summary>
    /// H5 迷你游戏 ZFBrowser 宿主。
    ///
    /// 宿主只负责本地 Canvas/Browser、已验证 URL、JS bridge 和登录态监控；
    /// 游戏生命周期规则在 H5MiniGameSession 中。
    /// </summary>
    public class H5MiniGameZFBrowserHost : MonoBehaviour {
        private const string ObjectName = "H5MiniGameZFBrowserHost";
        /// <summary>
        /// 32760 sits near the top of sortingOrder's 16-bit range, so this overlay draws above
        /// overlay canvases with lower orders.
        /// </summary>
        private const int CanvasSortingOrder = 32760;
        /// <summary>
        /// Seconds to wait for a ready signal before the page is shown anyway.
        /// </summary>
        private const float ReadyTimeoutSeconds = 45f;

        private static H5MiniGameZFBrowserHost _instance;

        private ZenFulcrum.EmbeddedBrowser.Browser _browser;
        private GameObject _canvasObject;
        private CanvasGroup _canvasGroup;
        private H5MiniGameSession _session;
        private Coroutine _readyTimeoutCoroutine;
        private bool _webViewRevealed;

        /// <summary>
        /// Returns true once Open has been called; no check of the URL happens here.
        /// </summary>
        internal static bool ShowValidated(string url, H5MiniGameHyperlink hyperlink, H5MiniGameSession session) {
            EnsureInstance().Open(url, hyperlink, session);
            return true;
        }

        /// <summary>
        /// Builds the host on demand as a DontDestroyOnLoad object. AddComponent runs Awake at
        /// once, which already registers the new component as _instance.
        /// </summary>
        private static H5MiniGameZFBrowserHost EnsureInstance() {
            if (_instance != null) {
                return _instance;
            }

            GameObject go = new GameObject(ObjectName);
            DontDestroyOnLoad(go);
            _instance = go.AddComponent<H5MiniGameZFBrowserHost>();
            return _instance;
        }

        private void Awake() {
            // A second host, for example one placed in a scene, destroys its own object and leaves
            // the first host in charge.
            if (_instance != null && _instance != this) {
                Destroy(gameObject);
                return;
            }

            _instance = this;
            DontDestroyOnLoad(gameObject);
        }

        private void Update() {
            if (_browser == null || _session == null) {
                return;
            }

            // Login is polled every frame while a page is open; losing it closes the page with the
            // default full teardown.
            if (!_session.IsLoginStillValid) {
                CloseCurrentWebView();
            }
        }

        private void Open(string url, H5MiniGameHyperlink hyperlink, H5MiniGameSession session) {
            // Tears down any previous page but keeps the local server running and the loading UI
            // shown, unlike a normal close.
            CloseCurrentWebView(stopLocalServer: false, hideLoading: false);
            EnsureEventSystem();

            _session = session;
            // Reset before the canvas is built, so the new page starts hidden until it is ready or
            // the timer runs out.
            _webViewRevealed = false;
            CreateBrowserCanvas(hyperlink);
            RegisterBrowserEvents();
            // Browser events are hooked before LoadURL, and the ready timer starts once loading
            // has begun.
            _browser.LoadURL(url, disableCache: true);
            StartReadyTimeout();
        }
        private void CreateBrowserCanvas(H5MiniGameHyperlink hyperlink) {
            _canvasObject = new GameObject(
                "H5MiniGameZFBrowserCanvas",
                typeof(RectTransform), typeof(Canvas), typeof(CanvasGroup), typeof(CanvasScaler), typeof(GraphicRaycaster));
            _canvasObject.transform.SetParent(transform, false);

            var canvas = _canvasObject.GetComponent<Canvas>();
            canvas.renderMode = RenderMode.ScreenSpaceOverlay;
            canvas.sortingOrder = CanvasSortingOrder;
            _canvasGroup = _canvasObject.GetComponent<CanvasGroup>();
            // Starts fully transparent and ignoring input; RevealWebView turns all three settings
            // on.
            _canvasGroup.alpha = 0;
            _canvasGroup.interactable = false;
            _canvasGroup.blocksRaycasts = false;

            var scaler = _canvasObject.GetComponent<CanvasScaler>();
            scaler.uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;
            // The UI scales against a 1280x720 reference, weighing width and height equally.
            scaler.referenceResolution = new Vector2(1280, 720);
            scaler.matchWidthOrHeight = 0.5f;

            GameObject browserObject = new GameObject(
                "ZFBrowser",
                typeof(RectTransform), typeof(RawImage),
                typeof(ZenFulcrum.EmbeddedBrowser.Browser), typeof(ZenFulcrum.EmbeddedBrowser.PointerUIGUI));
            browserObject.transform.SetParent(_canvasObject.transform, false);

            var rect = browserObject.GetComponent<RectTransform>();
            rect.anchorMin = Vector2.zero;
            // Full-stretch anchors with zero offsets make the browser image fill the whole canvas.
            rect.anchorMax = Vector2.one;
            rect.offsetMin = Vector2.zero;
            rect.offsetMax = Vector2.zero;

            browserObject.GetComponent<RawImage>().color = Color.white;
            _browser = browserObject.GetComponent<ZenFulcrum.EmbeddedBrowser.Browser>();
            _browser.allowContextMenuOn = ZenFulcrum.EmbeddedBrowser.BrowserNative.ContextMenuOrigin.None;
            CreateCloseButton(hyperlink);
        }

        private void CreateCloseButton(H5MiniGameHyperlink hyperlink) {
            // Without the toolbar flag, no close button is made, and closing relies on the page or
            // on the automatic checks.
            if (!hyperlink.ShowToolbar) return;
            GameObject closeButtonObject = new GameObject(
                "CloseButton",
                typeof(RectTransform), typeof(Image), typeof(Button));
            closeButtonObject.transform.SetParent(_canvasObject.transform, false);

            var rect = closeButtonObject.GetComponent<RectTransform>();
            rect.anchorMin = new Vector2(1, 1);
            rect.anchorMax = new Vector2(1, 1);
            rect.pivot = new Vector2(1, 1);
            // Pinned to the top-right corner, 18 units in from each edge, with a size of 120 by
            // 52.
            rect.anchoredPosition = new Vector2(-18, -18);
            rect.sizeDelta = new Vector2(120, 52);

            var image = closeButtonObject.GetComponent<Image>();
            image.color = new Color(0, 0, 0, 0.62f);
            Button button = closeButtonObject.GetComponent<Button>();
            button.onClick.AddListener(() => CloseCurrentWebView());

            GameObject textObject = new GameObject(
                "Text",
                typeof(RectTransform), typeof(Text));
            textObject.transform.SetParent(closeButtonObject.transform, false);
            var textRect = textObject.GetComponent<RectTransform>();
            textRect.anchorMin = Vector2.zero;
            textRect.anchorMax = Vector2.one;
            textRect.offsetMin = Vector2.zero;
            textRect.offsetMax = Vector2.zero;

            Text text = textObject.GetComponent<Text>();
            text.text = "关闭";
            text.alignment = TextAnchor.MiddleCenter;
            text.color = Color.white;
            text.fontSize = 24;
            text.font = Resources.GetBuiltinResource<Font>("LegacyRuntime.ttf");
        }
        private void RegisterBrowserEvents() {
            _browser.onLoad += HandleLoad;
            _browser.onFetchError += HandleFetchError;
            _browser.onCertError += HandleCertError;
            _browser.onSadTab += HandleSadTab;
            _browser.onNavStateChange += HandleNavStateChange;
        }

        private void HandleLoad(ZenFulcrum.EmbeddedBrowser.JSONNode loadData) {
            // Falls back to the browser's current URL when the load event carries none.
            string loadedUrl = (string)loadData["url"];
            if (loadedUrl == null) {
                loadedUrl = _browser?.Url;
            }

            if (!ValidateNavigation(loadedUrl)) {
                return;
            }

            // Runs on every load that passes the check, so a reload or an in-game navigation gets
            // the bridge functions and host context again. StartReadyTimeout does nothing if a
            // timer is already running or the view is shown.
            RegisterNativeFunctions();
            InjectHostContext();
            StartReadyTimeout();
        }

        private void HandleFetchError(ZenFulcrum.EmbeddedBrowser.JSONNode error) {
            // 游戏或 vite dev server 自身失败时不应接管可恢复 UI；这里保留
            // loading 直到超时/游戏内状态，避免服务端异常造成硬跳转。
        }

        private void HandleCertError(ZenFulcrum.EmbeddedBrowser.JSONNode error) {
            CloseCurrentWebView();
        }

        private void HandleSadTab() {
            CloseCurrentWebView();
        }

        private void HandleNavStateChange() {
            if (_browser == null) {
                return;
            }

            // The result is ignored here because a failing URL has already triggered a close
            // inside ValidateNavigation.
            ValidateNavigation(_browser.Url);
        }

        private bool ValidateNavigation(string url) {
            // Empty URLs, about:blank and browser-local URLs are allowed. Any other URL must pass
            // H5MiniGameUrlPolicy, or the page is closed and false is returned.
            if (string.IsNullOrEmpty(url) || url == "about:blank") {
                return true;
            }

            if (url.StartsWith(ZenFulcrum.EmbeddedBrowser.Browser.LocalUrlPrefix)) {
                return true;
            }

            string unusedReason;
            Uri unusedUri;
            if (H5MiniGameUrlPolicy.TryValidate(url, out unusedUri, out unusedReason)) {
                return true;
            }

            CloseCurrentWebView();
            return false;
        }
        private void RegisterNativeFunctions() {
            if (_browser == null) {
                return;
            }

            // The page calls these global names. Use-prop arguments arrive in the order seedId,
            // reqId, nonce, and ready takes only the nonce.
            _browser.RegisterFunction("window.__H5MiniGameNativeClose", args => {
                CloseCurrentWebView();
            });
            _browser.RegisterFunction("window.__H5MiniGameNativeUseProp", args => {
                string seedId = (string)args[0];
                string reqId = (string)args[1];
                string nonce = (string)args[2];
                // The returned Task is started without being awaited, so the JS callback returns
                // at once; the answer reaches the page later through ResolveUseProp.
                HandleNativeUsePropAsync(reqId, seedId, nonce);
            });
            _browser.RegisterFunction("window.__H5MiniGameNativeReady", args => {
                string nonce = (string)args[0];
                HandleNativeReady(nonce);
            });
        }

        private void HandleNativeReady(string nonce) {
            if (_session == null) {
                return;
            }

            // A ready call counts only when the page echoes the session nonce exactly, compared
            // ordinally. A stale or missing nonce is ignored, and the timer keeps running.
            if (!string.Equals(nonce, _session.Nonce, StringComparison.Ordinal)) {
                return;
            }

            RevealWebView();
        }

        private async Task HandleNativeUsePropAsync(string reqId, string seedId, string nonce) {
            if (_session == null) {
                return;
            }

            // The session decides the outcome and reports it through ResolveUseProp, which
            // evaluates a resolve script in the page.
            await _session.HandleUsePropAsync(reqId, seedId, nonce, ResolveUseProp);
        }

        private void InjectHostContext() {
            if (_browser == null || _session == null) {
                return;
            }

            EvaluateJavaScript(_session.BuildHostContextScript(), "inject host context");
        }

        private void ResolveUseProp(string reqId, bool ok, string reason) {
            EvaluateJavaScript(H5MiniGameBridge.BuildResolveUsePropScript(reqId, ok, reason),
                $"resolve use-prop reqId={reqId}, ok={ok}, reason={reason}");
        }

        private void EvaluateJavaScript(string js, string label) {
            if (_browser == null) {
                return;
            }

            _browser.EvalJSCSP(js, label);
        }

        private void RevealWebView() {
            // This guard means a late timeout or a repeated ready call reveals the view only once.
            if (_webViewRevealed) {
                return;
            }

            _webViewRevealed = true;
            StopReadyTimeout();
            if (_canvasGroup != null) {
                _canvasGroup.alpha = 1;
                _canvasGroup.interactable = true;
                _canvasGroup.blocksRaycasts = true;
            }
            H5MiniGameLoading.Hide();
        }

        private void StartReadyTimeout() {
            // Does nothing without a browser, after the reveal, or while a timer is running, so
            // repeated loads do not stack timers.
            if (_browser == null || _webViewRevealed || _readyTimeoutCoroutine != null) {
                return;
            }

            _readyTimeoutCoroutine = StartCoroutine(ReadyTimeoutFallback());
        }

        private void StopReadyTimeout() {
            if (_readyTimeoutCoroutine == null) {
                return;
            }

            StopCoroutine(_readyTimeoutCoroutine);
            _readyTimeoutCoroutine = null;
        }

        private System.Collections.IEnumerator ReadyTimeoutFallback() {
            yield return new WaitForSeconds(ReadyTimeoutSeconds);
            // Cleared before the checks, so StartReadyTimeout can start a fresh timer later.
            _readyTimeoutCoroutine = null;
            if (_browser == null || _webViewRevealed) {
                yield break;
            }

            // Once 45 seconds pass, the page is shown even without a ready signal.
            RevealWebView();
        }

        private static void EnsureEventSystem() {
            if (EventSystem.current != null) {
                return;
            }

            // Created only when no EventSystem exists, so the browser and close button can receive
            // pointer input.
            DontDestroyOnLoad(new GameObject("EventSystem", typeof(EventSystem), typeof(StandaloneInputModule)));
        }
        private void CloseCurrentWebView(bool stopLocalServer = true, bool hideLoading = true) {
            StopReadyTimeout();
            // Captured before anything is cleared, so the audio mute is exited only if a browser,
            // canvas or session existed at entry.
            bool hadHostState = _browser != null || _canvasObject != null || _session != null;

            if (_browser != null) {
                // Only the reference is dropped here; the browser component goes away with the
                // canvas destroyed below, since it is the canvas's child.
                _browser = null;
            }

            // The session's transient state is reset before the session reference is dropped.
            _session?.ResetTransientState();
            _session = null;
            _webViewRevealed = false;
            if (stopLocalServer) {
                H5MiniGameLocalServerHost.StopCurrent();
            }

            if (_canvasObject != null) {
                Destroy(_canvasObject);
                _canvasObject = null;
            }

            _canvasGroup = null;
            if (hideLoading) {
                H5MiniGameLoading.Hide();
            }
            if (hadHostState) {
                H5MiniGameMainAudioMute.Exit();
            }
        }

        /// <summary>
        /// Destroying the host closes any open page and frees the singleton slot, so EnsureInstance
        /// can build a new host.
        /// </summary>
        private void OnDestroy() {
            CloseCurrentWebView();
            if (_instance == this) {
                _instance = null;
            }
        }
    }
}
