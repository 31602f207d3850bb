/*
 * Shows text in a resizable background for a set duration, opening and closing through optional
 * Animator triggers. A call while the bubble is already showing only pushes m_hideTime later and
 * replaces the text, so one CloseChat coroutine serves overlapping calls. CloseChat polls every
 * 0.1 s until Time.time passes m_hideTime, then fires Close and clears IsShowChat.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;


[RequireComponent(typeof(RectTransform))]
public class ChatBubble : ResizeableTextBackground
{
    public Animator BubbleAnimator;

    private float m_hideTime;
    public bool IsShowChat { get; private set; }

    protected override void Awake()
    {
        IsShowChat = false;
        base.Awake();
    }

    public void ShowChat(string words, float duration)
    {
        // Always reset, so a second ShowChat extends the running coroutine's deadline instead of
        // starting another.
        m_hideTime = Time.time + duration;
        if (!IsShowChat)
        {
            StartCoroutine(CloseChat());
            if (BubbleAnimator != null)
            {
                BubbleAnimator.SetTrigger("Open");
            }
        }

        UpdateText(words);

        IsShowChat = true;
    }

    IEnumerator CloseChat()
    {
        while (Time.time < m_hideTime)
        {
            yield return new WaitForSeconds(0.1f);
        }
        if (BubbleAnimator != null)
        {
            BubbleAnimator.SetTrigger("Close");
        }
        IsShowChat = false;
    }
}
