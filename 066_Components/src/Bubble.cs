/*
 * Speech bubble that shows text for a set time and then fires the animator's Close trigger. Popup
 * activates the object, sets the hide deadline and updates the text through the inherited
 * UpdateText. Only the first call of a showing starts the Close coroutine and fires Open, so later
 * calls just extend the deadline. Close polls that deadline every 0.1 s, then ends the showing
 * without deactivating the object.
 */
using UnityEngine;
using System.Collections;
using Components.Attributes;


/// <summary>
/// 说话气泡
/// </summary>
[RequireComponent(typeof(RectTransform))]
public class Bubble: ResizeableTextBackground
{
    [AllowNone]
    public Animator BubbleAnimator;

    private float m_hideTime;
    
    public bool IsShowing { get; private set; }


    protected override void Awake()
    {
        IsShowing = false;
        base.Awake();

    }


    public void Popup(string words,float duration)
    {
        if (!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
        }

        // activeSelf can be true while a parent is inactive; the object is then switched back off
        // and nothing is shown.
        if (!gameObject.activeInHierarchy)
        {
            gameObject.SetActive(false);
            Debug.LogWarning("Need show but root hide");
            return;
        }
        
        // Example: Popup with duration 2 at t=5 and again at t=6 moves the deadline to 8, so Close
        // fires within 0.1 s after 8.
        m_hideTime = Time.time + duration;
        if (!IsShowing)
        {
            StartCoroutine(Close());
            if (BubbleAnimator != null)
            {
                BubbleAnimator.SetTrigger("Open");
            }
        }
        UpdateText(words);
        IsShowing = true;

    }

    private void OnDisable()
    {
        // Deactivation stops the close coroutine, so the next Popup starts a new showing.
        IsShowing = false;
    }

    IEnumerator Close()
    {
        while (Time.time < m_hideTime)
        {
            yield return new WaitForSeconds(0.1f);
        }

        if (BubbleAnimator != null)
        {
            BubbleAnimator.SetTrigger("Close");     
        }
        
        IsShowing = false;
    }
}
