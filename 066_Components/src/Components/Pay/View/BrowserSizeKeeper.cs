/*
 * Holds the attached embedded browser at the inspector's fixed width and height. Awake resizes it
 * and hooks afterResize, so any later resize that yields a texture of another size is undone.
 * OnDestroy unhooks the handler.
 */
using ZenFulcrum.EmbeddedBrowser;
using UnityEngine;

namespace Components.Pay.View {
    [RequireComponent(typeof(ZenFulcrum.EmbeddedBrowser.Browser))]
    public class BrowserSizeKeeper : MonoBehaviour {
        [SerializeField]
        private int browserWidth = 134;
        [SerializeField]
        private int browserHeight = 134;

        private ZenFulcrum.EmbeddedBrowser.Browser browser;
        
        void Awake() {
            browser = GetComponent<ZenFulcrum.EmbeddedBrowser.Browser>();
            browser.afterResize += KeepBrowserSize;
            browser.Resize(browserWidth, browserHeight);
        }

        void OnDestroy()
        {
            browser.afterResize -= KeepBrowserSize;
        }
        
        private void KeepBrowserSize(Texture2D renderImg) {
            // Resizing only on a mismatch stops the resize it triggers from looping forever.
            if (renderImg.width != browserWidth || renderImg.height != browserHeight)
            {
                browser.Resize(browserWidth, browserHeight);
            }
        }
    }
}
