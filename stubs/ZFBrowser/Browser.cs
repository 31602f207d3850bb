// Stand-in for the ZenFulcrum Embedded Browser: the Browser component (URL, sizing, JS bridge registrations, events), PointerUIGUI, JSONNode; no page engine runs here.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ZenFulcrum.EmbeddedBrowser
{
    public static class BrowserNative
    {
        [Flags] public enum ContextMenuOrigin { None = 0, Editable = 1, Selection = 2, Other = 4 }
    }

    public interface INewWindowHandler { Browser CreateBrowser(Browser parent); }

    // A JSON value: objects by key, arrays by index, strings/numbers/bools by cast.
    public class JSONNode
    {
        readonly object value;
        public JSONNode(object value = null) { this.value = value; }
        public static readonly JSONNode InvalidNode = new JSONNode();
        public bool IsValid => value != null;
        public object Value => value;
        public JSONNode this[string key] => value is IDictionary<string, JSONNode> d && d.TryGetValue(key, out var v) ? v : InvalidNode;
        public JSONNode this[int index] => value is IList<JSONNode> l && index >= 0 && index < l.Count ? l[index] : InvalidNode;
        public int Count => value is IList<JSONNode> l ? l.Count : value is IDictionary<string, JSONNode> d ? d.Count : 0;
        public static explicit operator string(JSONNode n) => n?.value == null ? null : n.value as string ?? Convert.ToString(n.value, System.Globalization.CultureInfo.InvariantCulture);
        public static explicit operator int(JSONNode n) => n?.value == null ? 0 : Convert.ToInt32(n.value);
        public static explicit operator float(JSONNode n) => n?.value == null ? 0 : Convert.ToSingle(n.value);
        public static explicit operator double(JSONNode n) => n?.value == null ? 0 : Convert.ToDouble(n.value);
        public static explicit operator bool(JSONNode n) => n?.value is bool b && b;
        public static implicit operator JSONNode(string s) => new JSONNode(s);
        public static implicit operator JSONNode(double d) => new JSONNode(d);
        public static implicit operator JSONNode(bool b) => new JSONNode(b);
    }

    public class Browser : MonoBehaviour
    {
        public enum NewWindowAction { Ignore = 1, Redirect, NewBrowser, NewWindow }
        public const string LocalUrlPrefix = "localGame://game/";

        public BrowserNative.ContextMenuOrigin allowContextMenuOn = BrowserNative.ContextMenuOrigin.Editable;
        public event Action<JSONNode> onLoad, onFetchError, onCertError;
        public event Action onSadTab, onNavStateChange;
        public event Action<Texture2D> afterResize;

        readonly Dictionary<string, Action<JSONNode>> functions = new Dictionary<string, Action<JSONNode>>();
        string url = "about:blank";
        NewWindowAction newWindowAction = NewWindowAction.Redirect;
        INewWindowHandler newWindowHandler;
        Texture2D texture;

        public string Url { get => url; set => LoadURL(value, false); }
        public Texture2D Texture => texture;

        /// <summary>
        /// Only records the URL and raises onNavStateChange. The real Browser navigates to the page
        /// and later raises onLoad or onFetchError, events this stub never raises.
        /// </summary>
        public void LoadURL(string url, bool force = false, bool disableCache = false)
        {
            this.url = url ?? "about:blank";
            onNavStateChange?.Invoke();
        }

        public void Resize(int width, int height)
        {
            texture = new Texture2D(width, height);
            afterResize?.Invoke(texture);
        }

        public void SetNewWindowHandler(NewWindowAction action, INewWindowHandler handler)
        {
            newWindowAction = action;
            newWindowHandler = handler;
        }

        /// <summary>
        /// Stored but never called in this stub, where no page runs; in the real Browser the page's
        /// script calls the registered function.
        /// </summary>
        public void RegisterFunction(string name, Action<JSONNode> callback) => functions[name] = callback;
        /// <summary>
        /// An empty body, so no script runs; the real Browser evaluates the script in the loaded
        /// page.
        /// </summary>
        public void EvalJSCSP(string script, string scriptURL = "scripted command") { }
    }

    public class PointerUIGUI : MonoBehaviour
    {
        public bool enableMouseInput = true, enableTouchInput = true, enableInput = true;
    }
}
