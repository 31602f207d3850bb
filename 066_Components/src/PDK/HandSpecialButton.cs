/*
 * Wraps a UI Button as a hand shortcut that forwards clicks to the onClick action and animates on
 * hover and press. Awake caches the Button and hooks its click. Start dims the background and
 * records the effect's scale, which press animations scale against. Hover fades the background to
 * full alpha and triggers Play on the Animator; leaving fades it back and triggers Stop. A left
 * press shrinks the effect to 80% and release restores it, and all of these visual reactions are
 * skipped while the button is not interactable.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Common;
using UnityEngine.EventSystems;

namespace PDK
{
    [RequireComponent(typeof(RectTransform), typeof(Button))]
    public class HandSpecialButton : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler, IPointerUpHandler
    {
        public float highlightFadeDuration = 0.2f;
        const float cfButtonBgFadedAlpha = 0.7f;

        [SerializeField] Image _imgButtonBg;
        [SerializeField] Animator _animFx;

        public Action onClick;

        Vector3 _fxOriginalScale;
        Button _underlyingButton;

        public RectTransform rectTransform { get { return (RectTransform)transform; } }
        /// <summary>
        /// Reads and writes the cached Button, so it can only be used after Awake has run.
        /// </summary>
        public bool Interactable
        {
            get { return _underlyingButton.interactable; }
            set
            {
                _underlyingButton.interactable = value;
            }
        }

        void Awake()
        {
            _underlyingButton = GetComponent<Button>();
            // Clicks go through OnClick, so handlers added to onClick later are still reached, and
            // a null onClick is ignored.
            _underlyingButton.onClick.AddListener(() => OnClick());
        }
        void Start()
        {
            // A duration of 0 applies the 0.7 alpha at once; hovering later fades between this
            // value and 1.
            _imgButtonBg.CrossFadeAlpha(cfButtonBgFadedAlpha, 0, true);
            _fxOriginalScale = _animFx.transform.localScale;
        }

        public void OnClick()
        {
            if (onClick != null) onClick();
        }

        public void OnMouseDown()
        {
            if (!Interactable) return;

            // Scales relative to the scale recorded in Start, so Start has to run first; for
            // example, an original scale of 1 shrinks to 0.8.
            _animFx.transform.DOScale(_fxOriginalScale * 0.8f, highlightFadeDuration);
        }
        public void OnMouseUp()
        {
            if (!Interactable) return;

            _animFx.transform.DOScale(_fxOriginalScale, highlightFadeDuration);
        }

        public void OnMouseEnter()
        {
            if (!Interactable) return;

            _imgButtonBg.CrossFadeAlpha(1, highlightFadeDuration, true);
            _animFx.SetTrigger("Play");
        }

        public void OnMouseLeave()
        {
            if (!Interactable) return;

            _imgButtonBg.CrossFadeAlpha(cfButtonBgFadedAlpha, highlightFadeDuration, true);
            _animFx.SetTrigger("Stop");
        }

        public void OnPointerEnter(PointerEventData eventData)
        {
            OnMouseEnter();
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            OnMouseLeave();
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            // Right and middle presses are ignored, so only the left button animates.
            if (eventData.button != PointerEventData.InputButton.Left) return;
            OnMouseDown();
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left) return;
            OnMouseUp();
        }
    }
}
