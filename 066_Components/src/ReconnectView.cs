/*
 * Shows a reconnect popup and retries joining the game room on a timer. Instance creates the popup
 * on first use, hides it and keeps it across scene loads. ReconnectStart, ignored while the static
 * IsReconnecting flag is set, shows the view and runs a coroutine that waits retryDuration before
 * each of up to retryTimes calls to ReconnectGameRoom. Hide stops that coroutine and clears the
 * flag; ReconnectFail acts only once every retry has been used.
 */
using UnityEngine;
using System.Collections;
using Common;
using Components;
using UnityEngine.UI;
using UnityEngine.Events;

public class ReconnectView : MonoBehaviour
{
    private const string TAG = "#ReconnectView#";

    private static ReconnectView s_instance;
    public static ReconnectView Instance  {
        get {
            if(s_instance == null) {
                s_instance = GameBase.PopupConfig.Instance.InstantiatePopup<ReconnectView>();
                s_instance.gameObject.SetActive(false);
                DontDestroyOnLoad(s_instance.gameObject);
            }
            return s_instance;
        }
    }

    private int m_maxRetryTimes = 0;
    private float m_retryDuration = 0;
    private int m_retryTimes = 0;
    private Coroutine reconnectRoutine;

    public static bool IsReconnecting { get; private set; }
    public void ReconnectStart(int retryTimes, float retryDuration)
    {
        if (IsReconnecting)
        {
            return;
        }
        // Negative inputs become zero; with zero retries the loop ends at once and the first
        // ReconnectFail shows the return dialog.
        m_maxRetryTimes = Mathf.Max(retryTimes, 0);
        m_retryDuration = Mathf.Max(retryDuration, 0);
        m_retryTimes = 0;
        gameObject.SetActive(true);
        IsReconnecting = true;
        if (reconnectRoutine != null)
        {
            StopCoroutine(reconnectRoutine);
        }
        reconnectRoutine = StartCoroutine(doReconnect(m_retryDuration));
    }

    /// <summary>
    /// 重连成功
    /// </summary>
    public void ReconnectSuccess()
    {
        Hide();
    }

    /// <summary>
    /// 重连失败
    /// </summary>
    public void ReconnectFail()
    {
        // Example: with 3 retries, failures after the first and second attempts are ignored while
        // the loop continues; after the third, m_retryTimes is 3 and the dialog appears.
        if (m_retryTimes >= m_maxRetryTimes)
        {
            // 达到最大重试次数 退回大厅
            ConfirmationBox.ShowMessage("重连失败，即将返回大厅！", (UnityAction<bool, object>)((box, obj) =>
            {
                ReturnToHomeWhenDisconnect();
            }), ConfirmationBoxButtons.Yes, "好的", "", null, true, ButtonLayoutType.OKButtonOnRight);
        }
    }
    
    IEnumerator doReconnect(float duration)
    {
        while (m_retryTimes < m_maxRetryTimes)
        {
            yield return new WaitForSeconds(duration);
            m_retryTimes += 1;
            AppController.Instance.ReconnectGameRoom();
        }
    }

    public void Hide()
    {
        gameObject.SetActive(false);
        IsReconnecting = false;
        if (reconnectRoutine != null)
        {
            StopCoroutine(reconnectRoutine);
        }
    }

    public void OnStopReconnectBtnClick()
    {
        //点击返回主页
        ReturnToHomeWhenDisconnect();
    }
    
   


    public void ReturnToHomeWhenDisconnect()
    {
        // Hide runs first so the flag and coroutine are cleared before leaving.
        Hide();
        Components.App.dataUpdater.SetIsDisconnectFromGame();
        AppController.Instance.ExitHallToHome();
    }
}
