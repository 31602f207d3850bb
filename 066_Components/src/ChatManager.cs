/*
 * Drives the chat input panel and the chat bubbles. Update opens the panel or sends its text on
 * Enter, and while the panel is open it feeds the arrow keys to the nested history helper, which
 * returns a line to put in the field. EndInput stores the text in history and raises
 * ChatInputEndEvent, or handles the debug.fps command, then refocuses the field. ShowChat sends
 * incoming messages to the system bubble or to the sender's seat bubble.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Diagnostics;
using GameBase;
using UnityEngine.Events;

/// <summary>
/// 聊天
/// </summary>
public class ChatManager : MonoBehaviour
{
    /// <summary>
    /// 聊天历史管理器
    /// </summary>
    private class ChatHistoryManager
    {
        /// <summary>
        /// 聊天历史最多保存的条数
        /// </summary>
        public static int HistoryMaxSize { get; set; }

        /// <summary>
        /// History is static, so every ChatManager shares it; the oldest entry sits at index 0 and
        /// the newest at the end.
        /// </summary>
        private static List<string> m_HistoryWords = new List<string>();
        /// <summary>
        /// StartInput sets this one past the newest entry, so the first Up arrow lands on the
        /// newest line.
        /// </summary>
        private static int m_HistoryIndex = -1;

        public static void StartInput()
        {
            m_HistoryIndex = m_HistoryWords.Count;
        }

        public static string UpdateHistoryInput(string currentText)
        {
            // An empty result tells Update to leave the field unchanged.
            if (m_HistoryWords.Count == 0) return string.Empty;

            if (Input.GetKeyUp(KeyCode.UpArrow))
            {
                // Typed text that was never sent is saved before stepping back, so the arrows can
                // reach it again.
                if (!string.IsNullOrEmpty(currentText) && !m_HistoryWords.Contains(currentText))
                {
                    m_HistoryWords.Add(currentText);
                }

                // Adding Count - 1 before the modulo steps back one place with wraparound: with 3
                // entries and index 3, (3 + 3 - 1) % 3 = 2, the newest; from index 0 it wraps to
                // 2.
                m_HistoryIndex = (m_HistoryIndex + m_HistoryWords.Count - 1) % m_HistoryWords.Count;
                return m_HistoryWords[m_HistoryIndex];
            }
            else if (Input.GetKeyUp(KeyCode.DownArrow))
            {
                // Steps forward with wraparound, so with 3 entries index 2 goes to 0.
                m_HistoryIndex = (m_HistoryIndex + 1) % m_HistoryWords.Count;
                return m_HistoryWords[m_HistoryIndex];
            }

            return string.Empty;
        }

        public static void AddHistory(string words)
        {
            if (string.IsNullOrEmpty(words)) return;

            // Sending a line again moves it to the end rather than keeping a duplicate.
            var oldIndex = m_HistoryWords.IndexOf(words);
            if (oldIndex != -1)
            {
                m_HistoryWords.RemoveAt(oldIndex);
            }

            // Drops the oldest entries until a slot is free, so at most HistoryMaxSize entries
            // remain after the add.
            while (m_HistoryWords.Count >= HistoryMaxSize)
            {
                m_HistoryWords.RemoveAt(0);
            }

            m_HistoryWords.Add(words);
        }
    }

    [System.Serializable]
    public class TChatEvent : UnityEvent<string, string>
    {
    }

    /// <summary>
    /// 输入聊天内容完成事件
    /// </summary>
    public TChatEvent ChatInputEndEvent;
    /// <summary>
    /// 系统聊天显示时间
    /// </summary>
    public float SystemTime = 5f;
    /// <summary>
    /// 普通玩家聊天显示时间
    /// </summary>
    public float NormalTime = 3f;

    /// <summary>
    /// 用户聊天气泡管理器
    /// </summary>
    public ChatBubble[] UserBubbles;
    /// <summary>
    /// 系统聊天气泡管理器
    /// </summary>
    public ChatBubble SystemBubble;

    public InputField ChatInput;

    public Animator ChatInputAnimator;

    public GameObject OpenChatBtnObj;

    private string m_ChatReceiver = string.Empty;
	private bool m_IsEnable = true;

    public bool IsInput
    {
        get; private set;
    }

	public bool EnableChat
	{
		get 
		{
			return m_IsEnable;
		}
		set {
			if (m_IsEnable != value) {
				m_IsEnable = value;
				OpenChatBtnObj.SetActive(m_IsEnable);
			}
		}
	}

    void Update()
    {
	
		if (!m_IsEnable)
			return;
		
        // Enter sends the text when the panel is open and opens the panel otherwise.
        if (Input.GetKeyUp(KeyCode.KeypadEnter) || Input.GetKeyUp(KeyCode.Return))
        {
            if (IsInput)
            {
                EndInput();
            }
            else
            {
                OnBtnOpenChatClick();
            }
        }

        if (IsInput)
        {
            var newWords = ChatHistoryManager.UpdateHistoryInput(ChatInput.text);
            if(!string.IsNullOrEmpty(newWords))
            {
                ChatInput.text = newWords;
                // ChatInput.text不能生效，那么使Caret随着设置的文字移动
                ChatInput.MoveTextEnd(false);

            }

        }
    }

    private void EndInput()
    {
        string text = ChatInput.text;
        // Empty text sends nothing and leaves the panel as it is.
        if (string.IsNullOrEmpty(text)) return;

        ChatHistoryManager.AddHistory(text);
        ChatInput.text = string.Empty;
        m_ChatReceiver = string.Empty;

        // This command is matched without regard to case. Instead of raising the event, it shows
        // the frame rate and clock readings in the first user bubble.
        if (text.ToLower().Equals("debug.fps"))
        {
            var fps = 1f / Time.deltaTime;
            var systemTime = (float)(System.DateTime.Now - System.Diagnostics.Process.GetCurrentProcess().StartTime).TotalSeconds;
            UserBubbles[0].ShowChat(string.Format("FPS:{0:F0}\nSysTime:{1:F3}\nRealTime:{2:F3}\nUnScaleTime:{3:F3}",
                                       fps,
                                       systemTime,
                                       Time.realtimeSinceStartup,
                                       Time.unscaledTime),
                                   NormalTime);
        }
        else if (ChatInputEndEvent != null)
        {
            // m_ChatReceiver was cleared above, so listeners receive an empty string as the
            // receiver.
            ChatInputEndEvent.Invoke(m_ChatReceiver, text);
        }
        // The panel stays open and focused for the next line, and the history cursor goes back
        // past the newest entry.
        StartInput();
    }

    private void StartInput()
    {
        ChatInput.text = string.Empty;
        ChatInput.ActivateInputField();
        ChatInput.Select();
        ChatHistoryManager.StartInput();
    }

    /// <summary>
    /// 显示聊天
    /// </summary>
    /// <param name="sender">Sender.</param>
    /// <param name="info">Info.</param>
    public void ShowChat(TSeatType sender, TChatInfo info)
    {
        ChatBubble bubble = null;
        float time = 0;
        // System messages ignore the sender and use the single system bubble with SystemTime.
        if (info.m_Type == TChatType.ctSystem)
        {
            bubble = SystemBubble;
            time = SystemTime;
        }
        else
        {
            // The seat value indexes UserBubbles directly, so it must fall within the array.
            bubble = UserBubbles[(int)sender];
            time = NormalTime;
        }

        if (bubble != null)
        {
            bubble.ShowChat(info.m_Content, time);
        }
        else
            DebugWrapper.LogError("Show Chat Error! Sender is Null: " + sender);
    }

    /// <summary>输入框输入值变化
    /// </summary>
    /// <param name="value"></param>
    public void OnInputValueChanged(string value)
    {
    }

    public void OnBtnOpenChatClick()
    {
        ChatInputAnimator.SetTrigger("Open");

        IsInput = true;
        OpenChatBtnObj.SetActive(false);

        StartInput();
    }

    public void OnBtnCloseChatClick()
    {
        ChatInputAnimator.SetTrigger("Close");

        IsInput = false;
        OpenChatBtnObj.SetActive(true);
    }

    public void OnBtnSendClick()
    {
        EndInput();
    }

    // Use this for initialization
    void Start()
    {
        ChatHistoryManager.HistoryMaxSize = 30;
    }
}
