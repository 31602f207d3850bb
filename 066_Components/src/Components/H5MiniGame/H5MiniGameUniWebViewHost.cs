/*
 * Shows the validated mini game page full screen in a UniWebView that lives on one persistent
 * GameObject, and bridges the page's messages to the session. Open creates the view fully
 * transparent and loads the url. Every commit or finish injects the session's host context and a
 * black background. The view is revealed on a ready message carrying the session nonce, on a load
 * error, or after a 45 second timeout. Messages on the h5minigame scheme close the view, signal
 * ready, or request a prop purchase whose answer is evaluated back into the page. Update closes
 * the view when the login changes and refits it when the screen size changes.
 */
using System;
using System.Collections;
using System.Threading.Tasks;
using UnityEngine;

namespace Components.H5MiniGame
{
    public class H5MiniGameUniWebViewHost : MonoBehaviour
    {
        private const string ObjectName = "H5MiniGameUniWebViewHost";
        private const float ReadyTimeoutSeconds = 45f;
        /// <summary>
        /// Singleton reference shared by EnsureInstance, Awake and OnDestroy.
        /// </summary>
        private static H5MiniGameUniWebViewHost _instance;
        /// <summary>
        /// Injected after the host context on every commit and finish. It reuses one style element
        /// found by id, so repeated injection replaces the rules instead of adding more elements.
        /// </summary>
        private const string ForceOpaquePageBackgroundScript =
            "(function(){" +
            "var css='html,body,#GameDiv,#Cocos3dGameContainer,#GameCanvas,canvas{background:#000!important;}';" +
            "var root=document.head||document.documentElement;" +
            "if(!root){return;}" +
            "var style=document.getElementById('__h5_mini_game_opaque_style__');" +
            "if(!style){style=document.createElement('style');style.id='__h5_mini_game_opaque_style__';root.appendChild(style);}" +
            "style.textContent=css;" +
            "})();";

        private UniWebView _webView;
        private int _lastScreenWidth;
        private int _lastScreenHeight;
        private H5MiniGameSession _session;
        private Coroutine _bringToFrontCoroutine;
        private Coroutine _readyTimeoutCoroutine;
        /// <summary>
        /// Set once the view is visible. RevealWebView and the timeout both check it, so the reveal
        /// happens only once per open.
        /// </summary>
        private bool _webViewRevealed;

        public static bool Show(H5MiniGameHyperlink hyperlink)
        {
            // Delegates to H5MiniGameWebViewHost.Show, which validates the link and creates the
            // session.
            return H5MiniGameWebViewHost.Show(hyperlink);
        }

        internal static bool ShowValidated(
            string url,
            H5MiniGameHyperlink hyperlink,
            H5MiniGameSession session)
        {
            // Returns false without creating the host object when the platform has no web view.
            if (!UniWebView.IsWebViewSupported)
            {
                return false;
            }

            var host = EnsureInstance();
            host.Open(url, hyperlink, session);
            return true;
        }

        private static H5MiniGameUniWebViewHost EnsureInstance()
        {
            if (_instance != null)
            {
                return _instance;
            }

            var hostObject = new GameObject(ObjectName);
            UnityEngine.Object.DontDestroyOnLoad(hostObject);
            _instance = hostObject.AddComponent<H5MiniGameUniWebViewHost>();
            return _instance;
        }

        private void Awake()
        {
            // Any further instance is destroyed, so only the first host survives scene loads.
            if (_instance != null && _instance != this)
            {
                Destroy(gameObject);
                return;
            }

            _instance = this;
            DontDestroyOnLoad(gameObject);
        }

        private void Update()
        {
            if (_webView == null)
            {
                return;
            }

            // Checked every frame, so logging out or switching user closes the page and stops its
            // local server.
            if (_session != null && !_session.IsLoginStillValid)
            {
                CloseCurrentWebView(stopLocalServer: true, hideLoading: true);
                return;
            }

            // Comparing against the last applied size catches resizes that raise no orientation
            // event.
            if (_lastScreenWidth != Screen.width || _lastScreenHeight != Screen.height)
            {
                UpdateWebViewFrame();
            }
        }

        private void Open(string url, H5MiniGameHyperlink hyperlink, H5MiniGameSession session)
        {
            // Any previous view is closed first, but the local server is left running because url
            // may point at a server just started for this page. The loading overlay also stays up
            // until reveal.
            CloseCurrentWebView(stopLocalServer: false, hideLoading: false);
            _session = session;
            _webViewRevealed = false;
            StopReadyTimeout();
            // The view is a component on the host object, which is why closing destroys the
            // component and not the GameObject.
            _webView = gameObject.AddComponent<UniWebView>();
            _webView.RestoreViewHierarchyOnResume = true;
            _webView.OnShouldClose += HandleShouldClose;
            _webView.OnOrientationChanged += HandleOrientationChanged;
            _webView.OnPageStarted += HandlePageStarted;
            _webView.OnPageCommitted += HandlePageCommitted;
            _webView.OnPageFinished += HandlePageFinished;
            _webView.OnLoadingErrorReceived += HandleLoadingErrorReceived;
            _webView.OnMessageReceived += HandleMessageReceived;
            _webView.OnWebContentProcessTerminated += HandleWebContentProcessTerminated;
            // Navigations to h5minigame urls are delivered to HandleMessageReceived as messages
            // instead of being loaded.
            _webView.AddUrlScheme("h5minigame");
            _webView.SetAllowFileAccess(true);
            _webView.SetAllowFileAccessFromFileURLs(true);
            // The back button closes the view only when the link asks for it.
            _webView.SetBackButtonEnabled(hyperlink.CloseWhenBack);
            _webView.SetCacheMode(UniWebViewCacheMode.NoCache);
            _webView.SetShowSpinnerWhileLoading(true);
            _webView.SetTransparencyClickingThroughEnabled(false);
            _webView.SetUseWideViewPort(true);
            _webView.SetLoadWithOverviewMode(true);
            _webView.BackgroundColor = Color.black;
            // Starts fully transparent, so the loading overlay stays visible until RevealWebView
            // sets alpha to 1.
            _webView.Alpha = 0f;
            ConfigureToolbar();
            UpdateWebViewFrame();
            _webView.Load(url);
            _webView.Show(useTransition: true, edge: UniWebViewTransitionEdge.Bottom);
            UpdateWebViewFrame();
            ScheduleBringWebViewToFront();
            StartReadyTimeout();
        }

        private void ConfigureToolbar()
        {
            _webView.EmbeddedToolbar.Hide();
        }

        private void UpdateWebViewFrame()
        {
            _lastScreenWidth = Screen.width;
            _lastScreenHeight = Screen.height;
            // Covers the whole screen from the top-left corner. The recorded size lets Update
            // detect the next change.
            _webView.Frame = new Rect(0, 0, Screen.width, Screen.height);
            ScheduleBringWebViewToFront();
        }

        private void HandleOrientationChanged(UniWebView webView, ScreenOrientation orientation)
        {
            if (webView == _webView)
            {
                UpdateWebViewFrame();
            }
        }

        private void HandlePageStarted(UniWebView webView, string url)
        {
            // Events from a view that has already been replaced or closed are ignored, here and in
            // the other handlers.
            if (webView != _webView)
            {
                return;
            }

            // Bridge urls carry messages, not page loads, so they skip the url policy.
            if (H5MiniGameBridge.IsBridgeUrl(url))
            {
                return;
            }

            string error;
            Uri uri;
            if (H5MiniGameUrlPolicy.TryValidate(url, out uri, out error))
            {
                return;
            }

            // A navigation the policy rejects stops loading and closes the whole view, rather than
            // blocking only that page.
            webView.Stop();
            CloseCurrentWebView(stopLocalServer: true, hideLoading: true);
        }

        private void HandlePageCommitted(UniWebView webView, string url)
        {
            if (webView == _webView)
            {
                // Injection repeats on each commit and finish because a new document does not keep
                // scripts from the previous one. StartReadyTimeout does nothing if a timer is
                // already running or the view is revealed.
                InjectHostContext();
                StartReadyTimeout();
                ScheduleBringWebViewToFront();
            }
        }

        private void HandlePageFinished(UniWebView webView, int statusCode, string url)
        {
            if (webView != _webView)
            {
                return;
            }

            InjectHostContext();
            StartReadyTimeout();
            ScheduleBringWebViewToFront();
        }

        private void HandleLoadingErrorReceived(
            UniWebView webView,
            int errorCode,
            string errorMessage,
            UniWebViewNativeResultPayload payload)
        {
            if (webView != _webView)
            {
                return;
            }

            // A load error reveals the view at once, so the user sees the error page instead of
            // waiting for the timeout.
            RevealWebView();
        }

        private async void HandleMessageReceived(UniWebView webView, UniWebViewMessage message)
        {
            if (webView != _webView)
            {
                return;
            }

            // The scheme is matched ignoring case, but the normalised path must be exactly close,
            // ready or use-prop; anything else is ignored.
            if (!string.Equals(message.Scheme, "h5minigame", StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            // Leading and trailing slashes are trimmed, so /use-prop/ and use-prop are treated
            // alike.
            var path = NormalizeMessagePath(message.Path);
            if (path == "close")
            {
                CloseCurrentWebView(stopLocalServer: true, hideLoading: true);
                return;
            }

            if (path == "ready")
            {
                HandleReadyMessage(message);
                return;
            }

            if (path != "use-prop")
            {
                return;
            }

            await HandleUsePropMessageAsync(message);
        }

        private void HandleReadyMessage(UniWebViewMessage message)
        {
            if (_session == null)
            {
                return;
            }

            // A ready message without the current session nonce is ignored, which leaves the view
            // hidden until the timeout.
            var nonce = GetArg(message, "nonce");
            if (!string.Equals(nonce, _session.Nonce, StringComparison.Ordinal))
            {
                return;
            }

            RevealWebView();
        }

        private async Task HandleUsePropMessageAsync(UniWebViewMessage message)
        {
            if (_session == null)
            {
                return;
            }

            var reqId = GetArg(message, "reqId");
            var seedId = GetArg(message, "seedId");
            var nonce = GetArg(message, "nonce");
            // Missing arguments arrive as null. The session answers every failed check through
            // ResolveUseProp, except a missing reqId.
            await _session.HandleUsePropAsync(reqId, seedId, nonce, ResolveUseProp);
        }

        private static string GetArg(UniWebViewMessage message, string key)
        {
            // Returns null when the message has no arguments or lacks the key.
            if (message.Args == null)
            {
                return null;
            }

            string value;
            return message.Args.TryGetValue(key, out value) ? value : null;
        }

        private static string NormalizeMessagePath(string path)
        {
            return string.IsNullOrEmpty(path) ? string.Empty : path.Trim('/');
        }

        private void InjectHostContext()
        {
            if (_session == null)
            {
                return;
            }

            EvaluateJavaScript(_session.BuildHostContextScript(), "inject host context");
            EvaluateJavaScript(ForceOpaquePageBackgroundScript, "force opaque page background");
        }

        private void ResolveUseProp(string reqId, bool ok, string reason)
        {
            // The answer goes back by evaluating a bridge-built script in the current view.
            // EvaluateJavaScript drops it if no view is open.
            EvaluateJavaScript(
                H5MiniGameBridge.BuildResolveUsePropScript(reqId, ok, reason),
                string.Format("resolve use-prop reqId={0}, ok={1}, reason={2}", reqId, ok, reason));
        }

        private void EvaluateJavaScript(string js, string label)
        {
            if (_webView == null)
            {
                return;
            }

            _webView.EvaluateJavaScript(js, payload =>
            {
            });
        }

        /// <summary>
        /// Returning true lets UniWebView close the view itself, so state is cleared here without
        /// destroying the component. Otherwise this runs the same resets as CloseCurrentWebView,
        /// including stopping the local server and leaving the audio mute.
        /// </summary>
        private bool HandleShouldClose(UniWebView webView)
        {
            if (webView == _webView)
            {
                _webView = null;
                _session?.ResetTransientState();
                _session = null;
                _webViewRevealed = false;
                H5MiniGameLocalServerHost.StopCurrent();
                H5MiniGameLoading.Hide();
                StopReadyTimeout();
                StopBringWebViewToFrontWarmup();
                H5MiniGameMainAudioMute.Exit();
            }

            return true;
        }

        private void HandleWebContentProcessTerminated(UniWebView webView)
        {
            if (webView != _webView)
            {
                return;
            }

            CloseCurrentWebView(stopLocalServer: true, hideLoading: true);
        }

        private void RevealWebView()
        {
            // Repeat calls from later ready messages, load errors or the timeout do nothing once
            // the flag is set.
            if (_webView == null || _webViewRevealed)
            {
                return;
            }

            _webViewRevealed = true;
            _webView.Alpha = 1f;
            StopReadyTimeout();
            ScheduleBringWebViewToFront();
            H5MiniGameLoading.Hide();
        }

        private void StartReadyTimeout()
        {
            // At most one timer runs per open, and a revealed or closed view needs none.
            if (_webView == null || _webViewRevealed || _readyTimeoutCoroutine != null)
            {
                return;
            }

            _readyTimeoutCoroutine = StartCoroutine(ReadyTimeoutFallback());
        }

        private void StopReadyTimeout()
        {
            if (_readyTimeoutCoroutine == null)
            {
                return;
            }

            StopCoroutine(_readyTimeoutCoroutine);
            _readyTimeoutCoroutine = null;
        }

        private IEnumerator ReadyTimeoutFallback()
        {
            yield return new WaitForSeconds(ReadyTimeoutSeconds);
            // Cleared before the reveal, so the StopReadyTimeout call inside RevealWebView finds
            // nothing to stop.
            _readyTimeoutCoroutine = null;
            if (_webView == null || _webViewRevealed)
            {
                yield break;
            }

            RevealWebView();
        }

        private void CloseCurrentWebView(bool stopLocalServer = true, bool hideLoading = true)
        {
            // The timer is stopped even when there is no view, so a pending reveal cannot fire
            // later.
            StopReadyTimeout();
            if (_webView == null)
            {
                if (hideLoading)
                {
                    H5MiniGameLoading.Hide();
                }

                return;
            }

            // _webView is cleared before teardown, so callbacks from the old view fail the webView
            // == _webView checks.
            var webView = _webView;
            _webView = null;
            _webViewRevealed = false;
            _session?.ResetTransientState();
            // The session is dropped so the next open starts with a fresh nonce and login check.
            _session = null;
            if (stopLocalServer)
            {
                H5MiniGameLocalServerHost.StopCurrent();
            }

            if (hideLoading)
            {
                H5MiniGameLoading.Hide();
            }

            StopBringWebViewToFrontWarmup();
            // Only the UniWebView component is destroyed; the host GameObject stays for the next
            // open.
            Destroy(webView);
            H5MiniGameMainAudioMute.Exit();
        }

        private void OnApplicationFocus(bool hasFocus)
        {
            if (hasFocus)
            {
                ScheduleBringWebViewToFront();
            }
        }

        private void OnApplicationPause(bool pauseStatus)
        {
            if (!pauseStatus)
            {
                ScheduleBringWebViewToFront();
            }
        }

        private void ScheduleBringWebViewToFront()
        {
        }

        private void StopBringWebViewToFrontWarmup()
        {
        }

        private void OnDestroy()
        {
            if (_instance == this)
            {
                _instance = null;
            }

            // The overlay is hidden even when no view is open. The mute is left only if a view was
            // still open, matching the mute held while it was shown.
            H5MiniGameLoading.Hide();
            StopReadyTimeout();
            StopBringWebViewToFrontWarmup();
            if (_webView != null)
            {
                H5MiniGameMainAudioMute.Exit();
            }
        }
    }
}
