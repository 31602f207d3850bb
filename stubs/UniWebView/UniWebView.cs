// Stand-in for the UniWebView plug-in: a web view component with its settings and events; this host has no native web view, so IsWebViewSupported is false and nothing loads.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum UniWebViewCacheMode { Default = 0, NoCache = 1, CacheElseLoad = 2, CacheOnly = 3 }
public enum UniWebViewTransitionEdge { None = 0, Top, Left, Bottom, Right }

public class UniWebViewNativeResultPayload
{
    public string ResultCode { get; set; }
    public string Data { get; set; }
}

public struct UniWebViewMessage
{
    public string RawMessage { get; }
    public string Scheme { get; }
    public string Path { get; }
    public Dictionary<string, string> Args { get; }

    // Parses "scheme://path?key=value&...".
    public UniWebViewMessage(string rawMessage)
    {
        RawMessage = rawMessage;
        Args = new Dictionary<string, string>();
        var parts = rawMessage.Split(new[] { "://" }, 2, StringSplitOptions.None);
        Scheme = parts[0];
        var rest = parts.Length > 1 ? parts[1] : "";
        int q = rest.IndexOf('?');
        Path = Uri.UnescapeDataString(q < 0 ? rest : rest.Substring(0, q));
        if (q < 0) return;
        foreach (var pair in rest.Substring(q + 1).Split('&'))
        {
            var kv = pair.Split(new[] { '=' }, 2);
            if (kv[0].Length > 0) Args[Uri.UnescapeDataString(kv[0])] = kv.Length > 1 ? Uri.UnescapeDataString(kv[1]) : "";
        }
    }
}

public class UniWebViewEmbeddedToolbar
{
    public bool IsShowing { get; private set; }
    public void Show() => IsShowing = true;
    public void Hide() => IsShowing = false;
}

public class UniWebView : MonoBehaviour
{
    public delegate void PageStartedDelegate(UniWebView webView, string url);
    public delegate void PageCommittedDelegate(UniWebView webView, string url);
    public delegate void PageFinishedDelegate(UniWebView webView, int statusCode, string url);
    public delegate void LoadingErrorReceivedDelegate(UniWebView webView, int errorCode, string errorMessage, UniWebViewNativeResultPayload payload);
    public delegate void MessageReceivedDelegate(UniWebView webView, UniWebViewMessage message);
    public delegate bool ShouldCloseDelegate(UniWebView webView);
    public delegate void OrientationChangedDelegate(UniWebView webView, ScreenOrientation orientation);
    public delegate void WebContentProcessTerminatedDelegate(UniWebView webView);

    /// <summary>
    /// None of these events is ever raised in this stub. The real UniWebView raises them from
    /// native page loads, messages and lifecycle callbacks.
    /// </summary>
    public event PageStartedDelegate OnPageStarted;
    public event PageCommittedDelegate OnPageCommitted;
    public event PageFinishedDelegate OnPageFinished;
    public event LoadingErrorReceivedDelegate OnLoadingErrorReceived;
    public event MessageReceivedDelegate OnMessageReceived;
    public event ShouldCloseDelegate OnShouldClose;
    public event OrientationChangedDelegate OnOrientationChanged;
    public event WebContentProcessTerminatedDelegate OnWebContentProcessTerminated;

    public static bool IsWebViewSupported => false;

    readonly List<string> schemes = new List<string>();
    public string Url { get; private set; }
    public Rect Frame { get; set; }
    public float Alpha { get; set; } = 1;
    public Color BackgroundColor { get; set; } = Color.white;
    public bool RestoreViewHierarchyOnResume { get; set; }
    public UniWebViewEmbeddedToolbar EmbeddedToolbar { get; } = new UniWebViewEmbeddedToolbar();
    public bool Visible { get; private set; }

    /// <summary>
    /// Load only records the address. Unlike the real web view, it fetches no page and starts no
    /// page events.
    /// </summary>
    public void Load(string url, bool skipEncoding = false, string readAccessURL = null) => Url = url;
    public void Reload() { }
    public void Stop() { }
    /// <summary>
    /// The transition arguments are ignored, and completionHandler runs at once. The real web view
    /// runs the handler after its transition ends.
    /// </summary>
    public bool Show(bool useTransition = false, UniWebViewTransitionEdge edge = UniWebViewTransitionEdge.None, float duration = 0.4f, Action completionHandler = null)
    {
        Visible = true;
        completionHandler?.Invoke();
        return true;
    }
    public bool Hide(bool fade = false, UniWebViewTransitionEdge edge = UniWebViewTransitionEdge.None, float duration = 0.4f, Action completionHandler = null)
    {
        Visible = false;
        completionHandler?.Invoke();
        return true;
    }
    /// <summary>
    /// The scheme list is never read in this stub, so adding a scheme changes no message handling.
    /// </summary>
    public void AddUrlScheme(string scheme) { if (!schemes.Contains(scheme)) schemes.Add(scheme); }
    /// <summary>
    /// These setters ignore their arguments here, while the real web view passes each one to its
    /// native view.
    /// </summary>
    public void SetAllowFileAccess(bool flag) { }
    public void SetAllowFileAccessFromFileURLs(bool flag) { }
    public void SetBackButtonEnabled(bool enabled) { }
    public void SetCacheMode(UniWebViewCacheMode cacheMode) { }
    public void SetShowSpinnerWhileLoading(bool flag) { }
    public void SetTransparencyClickingThroughEnabled(bool enabled) { }
    public void SetUseWideViewPort(bool flag) { }
    public void SetLoadWithOverviewMode(bool flag) { }
    // No page runs here: the handler gets an empty result.
    public void EvaluateJavaScript(string jsString, Action<UniWebViewNativeResultPayload> completionHandler = null) =>
        completionHandler?.Invoke(new UniWebViewNativeResultPayload { ResultCode = "0", Data = "" });
}
