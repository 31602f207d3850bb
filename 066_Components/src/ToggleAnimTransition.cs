/*
 * Mirrors the Toggle on the same object onto the Animator bool parameter "isOn", both at start and
 * on every later change.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Toggle))]
public class ToggleAnimTransition : MonoBehaviour
{
    private Animator cacheAnimator;
    private Toggle cacheToggle;

    protected void Start()
    {
        cacheAnimator = GetComponent<Animator>();
        if (cacheAnimator == null)
        {
            PrettyLog.Warn(
                "No Animator Components Found On Object, ToggleAnimTransition can Not Work!");
            // Disabling does not remove the listener added below, so ToggleValueChanged still
            // checks for a missing Animator.
            enabled = false;
        }

        cacheToggle = GetComponent<Toggle>();
        cacheToggle.onValueChanged.AddListener(ToggleValueChanged);

        // Applies the initial state once, because onValueChanged reports only later changes.
        ToggleValueChanged(cacheToggle.isOn);
    }

    /// <summary>
    /// Toggle의 On, Off 상태에 따라 Animator의 Parameter "isOn"을 control
    /// </summary>
    private void ToggleValueChanged(bool isOn)
    {
        if (cacheAnimator != null)
        {
            cacheAnimator.SetBool("isOn", isOn);
        }
    }
}
