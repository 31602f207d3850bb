/*
 * Hosts an embedded browser popup as a lazily created singleton that survives scene loads. OpenURL
 * sets the title, the return text and the URL, forwards navigation changes as the current URL, and
 * forces IME composition on while remembering the previous mode. Close destroys the popup and
 * restores that mode; OnClickReturn also runs the caller's onClose once. InnerBrowserOpener sends
 * new windows into the same browser.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

using Object = UnityEngine.Object;

namespace Components.Browser
{
    public class InnerBrowserOpener : ZenFulcrum.EmbeddedBrowser.INewWindowHandler
    {
        public ZenFulcrum.EmbeddedBrowser.Browser CreateBrowser(ZenFulcrum.EmbeddedBrowser.Browser parent)
        {
            return InnerBrowser.Instance.Browser;
        }
    }

    public class InnerBrowser : MonoBehaviour
    {
        static InnerBrowser instance;

        public static InnerBrowser Instance
        {
            get
            {
                // Unity's null check is also true once Close has destroyed the object, so the next
                // access builds a fresh popup.
                if (instance == null)
                {
                    instance = GameBase.PopupConfig.Instance.InstantiatePopup<InnerBrowser>();
                    Object.DontDestroyOnLoad(instance.gameObject);
                }
                return instance;
            }
        }

        [SerializeField]
        GameObject browserGo;

        [SerializeField]
        Text txtTitle;
        [SerializeField]
        Text txtReturn;

        Action onClose;

        ZenFulcrum.EmbeddedBrowser.Browser browser;
        public ZenFulcrum.EmbeddedBrowser.Browser Browser
        {
            get
            {
                // Caches the browser component; the Unity-style test fetches it again if the
                // cached one has been destroyed.
                if (!browser)
                {
                    return browser = browserGo.GetComponent<ZenFulcrum.EmbeddedBrowser.Browser>();
                }
                return browser;
            }
        }

        public void OpenURL(
            string url, 
            string sTitle, 
            string sReturn, 
            Action onClose = null, 
            Action<string> onNavstateChange = null)
        {
            txtTitle.text = sTitle;
            txtReturn.text = sReturn;

            Browser.Url = url;
            Action navStateHandler = () => onNavstateChange?.Invoke(Browser.Url);
            Browser.onNavStateChange += navStateHandler;
            // The stored close action first unsubscribes this call's navigation handler, then runs
            // the caller's callback.
            this.onClose = () => 
            {
                Browser.onNavStateChange -= navStateHandler;
                onClose?.Invoke();
            };

            // Only the first mode is saved, so after several opens Close still restores the mode
            // from before the browser appeared.
            if (!oldImeMode.HasValue)
            {
                oldImeMode = Input.imeCompositionMode;
            }
            Input.imeCompositionMode = IMECompositionMode.On;
        }

        IMECompositionMode? oldImeMode = null;

        public void OnClickReturn()
        {
            Close();

            if (onClose != null)
            {
                onClose();
                onClose = null;
            }
        }

        public void Close()
        {
            // Close by itself leaves onClose uncalled; only OnClickReturn runs it.
            Destroy(this.gameObject);

            if (oldImeMode.HasValue)
            {
                Input.imeCompositionMode = oldImeMode.Value;
                oldImeMode = null;
            }
        }
    }
}
