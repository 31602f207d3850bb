/*
 * Shows one shared waiting popup whose background becomes a cancel button only after a delay.
 * CreateInstance reuses or instantiates the popup, fills in the message, clears earlier click
 * listeners, stores the cancel action and restarts a DOTween sequence. When the delay ends, that
 * sequence attaches OnClickBackground. A click runs the stored action and then ClearInstance
 * destroys the popup. The instance, callback and pending sequence are static, so a second call
 * replaces the first call's callback and timer.
 */
using System;
using DG.Tweening;
using GameBase;
using UnityEngine;
using UnityEngine.UI;

namespace Components
{
  public class CancellableWaiting : MonoBehaviour {
    public Text TextMessage;
    public Image TextBack;
    public Button backgroundBtn;

    private static CancellableWaiting g_Instance = null;
    private static Action cancelCallback = null;
    private static Sequence pendingSequence = null;
    /// <summary>
    /// Clears the static reference only when this object is the registered instance, so destroying
    /// another copy leaves the live popup reachable.
    /// </summary>
    void OnDestroy () {
      if (g_Instance == this)
        g_Instance = null;
    }

    public static void CreateInstance(string text, float cancellableDelayInSeconds = 3f, Action cancelAction = null)
    {
        if (g_Instance == null)
        {
            g_Instance = PopupConfig.Instance.InstantiatePopup(PopupConfig.GetPopupPrefabName(SystemPopup.CancellableWaiting)).GetComponent<CancellableWaiting>();
        }

        g_Instance.TextMessage.text = string.IsNullOrEmpty(text) ? "" : text;
        g_Instance.TextBack.gameObject.SetActive(!string.IsNullOrEmpty(text));

        // Listeners are removed before the new delay starts, so a repeated call makes the
        // background unclickable again. With the default 3 seconds, a click works only from 3
        // seconds after the latest call.
        g_Instance.backgroundBtn.onClick.RemoveAllListeners();
        
        cancelCallback = cancelAction;

        // Killing the running sequence keeps an earlier timer from attaching the listener before
        // the new delay has passed.
        if (pendingSequence != null && pendingSequence.IsActive())
            pendingSequence.Kill();
        pendingSequence = DOTween.Sequence()
            .AppendInterval(cancellableDelayInSeconds)
            .AppendCallback(() =>
            {
                // The popup may have been cleared before the delay ended; in that case no listener
                // is attached.
                if (g_Instance == null) return;
                if (g_Instance.backgroundBtn == null) return;
                
                g_Instance.backgroundBtn.onClick.AddListener(OnClickBackground);
            });
        
        TextLog.writeLine(TLogType.ltLog, "CancellableWaiting.CreateInstance");
    }

    public static void OnClickBackground()
    {
        TextLog.writeLine(TLogType.ltLog, "CancellableWaiting.OnClickBackground!");
        if (cancelCallback != null)
        {
            cancelCallback.Invoke();
        }
        g_Instance.backgroundBtn.onClick.RemoveAllListeners();
        ClearInstance();
    }

    public static void SetCancelCallback(Action callback)
    {
        cancelCallback = callback;
    }

    public static void ClearInstance () {
      if (g_Instance != null) {
        UnityEngine.Object.Destroy (g_Instance.gameObject);
        g_Instance = null;

        Resources.UnloadUnusedAssets ();
      }
      
      TextLog.writeLine(TLogType.ltLog, "CancellableWaiting.ClearInstance");
    }
  }
};
