/*
 * Plays a click sound, chosen by UIType, for the Selectable on this object. Clickability is
 * sampled on pointer-up and consumed by the following left-button click. So each up/click pair
 * plays at most one sound, and only when the control was interactable and active at release.
 */
using Components;
using Components.Audio;
using Components.Config;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// UI点击音效组件
/// </summary>
[DisallowMultipleComponent]
[RequireComponent(typeof(Selectable))]
public class UIClickSound : MonoBehaviour, IPointerClickHandler, IPointerUpHandler
{
    private Selectable _attachSelectable = null;

    [Header("UI点击音效组件")]
    [Tooltip("此UI的类型")]
    public SelectableUIType UIType = Components.Config.SelectableUIType.None;

    private bool cacheClickable = false;

    void Awake()
    {
        // Kept only if the Selectable handles clicks or submits (a Button does both); otherwise it
        // stays null and no sound ever plays.
        _attachSelectable = getSelectable;
    }

    Selectable getSelectable
    {
        get
        {
            var selectable = GetComponent<Selectable>();

            bool isClickSel = selectable is IPointerClickHandler;
            bool isPointerOverSel = selectable is ISubmitHandler;

            if (!isClickSel && !isPointerOverSel)
            {
                return null;
            }

            return selectable;
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        // Pointer-up is delivered before the click, so this records the state before any click
        // handler can change it.
        cacheClickable = isClickable;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if(eventData.button != PointerEventData.InputButton.Left)
        {
            return;
        }
        if(!cacheClickable)
        {
            return;
        }
        cacheClickable = false;
        PlayClickEffect();
    }

    private bool isClickable
    {
        get
        {
            if(_attachSelectable == null)
            {
                return false;
            }

            if(!_attachSelectable.interactable)
            {
                return false;
            }

            if(!_attachSelectable.IsActive())
            {
                return false;
            }

            return true;
        }
    }

    private void PlayClickEffect()
    {
        // Without an audio centre the click is silent.
        if (UIAudioClipCenter.Instance == null)
        {
            return;
        }
        var clip = UIAudioClipCenter.Instance.Config.GetAudio(UIType);
        App.audioPlayer.PlayOneShot(clip);
    }
}
