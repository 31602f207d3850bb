/*
 * Shows a popup message. New instantiates the popup and places it either under a parent at its
 * origin or at the main camera's screen centre, then resets scale and rotation and calls Show.
 * Show sets the text and runs a coroutine that turns the animator's Show flag on, waits, and turns
 * it off. If requested, the coroutine then destroys the object three seconds later.
 */
using GameBase;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Toast : MonoBehaviour
{
    private const string csPrefabPath = "Toast";

    [SerializeField]
    private Text m_text;
    [SerializeField]
    private Animator m_anim;

    private Coroutine m_showingCort;

    public static Toast New(string content, float timeSec, bool autoDestroy = true)
    {
        return New(null, content, timeSec, autoDestroy);
    }

    public void Show(string content, float timeSec, bool autoDestroy = true)
    {
        // Negative durations fall back to one second; zero is kept as it is.
        if(timeSec < 0f) { timeSec = 1.0f; }
        m_text.text = content;

        // Stopping the previous timer keeps an earlier call from hiding or destroying the toast
        // while the new text is shown.
        if(m_showingCort != null) { StopCoroutine(m_showingCort); }
        m_showingCort = StartCoroutine(DelayHide(timeSec, autoDestroy));
    }

    public static Toast New(Transform parent, string content, float timeSec, bool autoDestroy = true)
    {
        var toast = NewInstance();
        if (toast == null) { return null; }

        if (parent != null)
        {
            toast.transform.SetParent(parent);
            toast.transform.localPosition = Vector3.zero;
        }
        else
        {
            toast.transform.localPosition = GetCenterScreenPosition();
        }
        toast.transform.localScale = Vector3.one;
        toast.transform.localRotation = Quaternion.identity;
        toast.Show(content, timeSec, autoDestroy);
        return toast;
    }

    private IEnumerator DelayHide(float timeSec, bool autoDestroy)
    {
        m_anim.SetBool("Show", true);
        yield return new WaitForSeconds(timeSec);
        m_anim.SetBool("Show", false);

        if(autoDestroy)
        {
            Destroy(gameObject, 3.0f);
        }
    }

    private static Vector3 GetCenterScreenPosition()
    {
        return Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2, Camera.main.nearClipPlane));
    }

    private static Toast NewInstance()
    {
        return PopupConfig.Instance.InstantiatePopup<Toast>(null);
    }
}
