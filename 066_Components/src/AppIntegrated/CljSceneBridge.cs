/*
 * Hands the serialized root canvas, font and prop config to the Clojure system's UI setup once the
 * system is inited and a bridge has started; a test action dispatches a dynamic-ui event carrying
 * the serialized UI string.
 */
using Nornerio.UI.Unity;
using UnityEngine;
using Cheers;
using Components.Prop;
using Nornerio.ClojureTool;
using Nornerio.ResourceManager;
using Nornerio.UI;
using Components;
using TMPro;

namespace AppIntegrated
{
    public class CljSceneBridge : MonoBehaviour
    {
        /// <summary>
        /// The last bridge that ran Start; CheckAndStartRender reads it.
        /// </summary>
        private static CljSceneBridge _instance;
        [SerializeField] APrefabView rootCanvas;
        [SerializeField] TMP_FontAsset font;
        [SerializeField] PropAndRewardObjectConfig propCfg;
        [SerializeField] string ui;

        public static void CheckAndStartRender()
        {
            // Does nothing until the system exists and reports Inited and a live bridge is
            // registered; calling it from Start covers the case where the system was ready first.
            if (App.CljSystem?.Inited ?? false)
            {
                if (_instance)
                {
                    App.CljSystem.InitUI(_instance.rootCanvas, _instance.font, _instance.propCfg);
                }
            }
        }

        void Start()
        {
            _instance = this;
            CheckAndStartRender();
        }

        [ClickMe]
        public void TestUI()
        {
            App.CljSystem.Dispatch(
                Clj.Map(
                    Clj.Keyword("event-id"), Clj.Keyword("dynamic-ui"),
                    Clj.Keyword("ui-str"), ui
                ));
        }
    }
}
