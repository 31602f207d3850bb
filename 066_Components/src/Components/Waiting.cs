/*
 * Shows one shared waiting popup with an optional message and removes it on request.
 * CreateInstance reuses the live popup or instantiates one, so repeated calls only update the
 * text. ClearInstance destroys the popup, drops the static reference and unloads unused assets.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Components
{
  public class Waiting : MonoBehaviour {
    public Text TextMessage;
    public Image TextBack;

    private static Waiting g_Instance = null;
    void OnDestroy () {
      // Clears the static reference only when this object is the registered instance, so a later
      // CreateInstance builds a fresh popup.
      if (g_Instance == this)
        g_Instance = null;
    }

    public static void CreateInstance (string text) {
      if (g_Instance == null) {
        g_Instance = GameBase.PopupConfig.Instance.InstantiatePopup(GameBase.PopupConfig.GetPopupPrefabName(GameBase.SystemPopup.Waiting)).GetComponent<Waiting> ();
      }

      g_Instance.TextMessage.text = string.IsNullOrEmpty(text) ? "" : text;
      // The text backing is hidden when the message is null or empty.
      g_Instance.TextBack.gameObject.SetActive (!string.IsNullOrEmpty (text));
      
      GameBase.TextLog.writeLine(GameBase.TLogType.ltLog, "Waiting.CreateInstance");
    }

    public static void ClearInstance () {
      if (g_Instance != null) {
        UnityEngine.Object.Destroy (g_Instance.gameObject);
        g_Instance = null;

        Resources.UnloadUnusedAssets ();
      }
      
      GameBase.TextLog.writeLine(GameBase.TLogType.ltLog, "Waiting.ClearInstance");
    }
  }
};
