/*
 * Score-bid button whose look follows its Interactable flag: setting the flag moves movePoint
 * along local z, swaps the material and toggles which score object is active. Clicks pass the
 * configured score to the handler registered through SetOnClickHandle, but only while the button
 * is interactable.
 */
using System;
using Components.UI;
using UnityEngine;
using UnityEngine.Serialization;

namespace PokerGames.DDZ.Room
{
    public class AskScoreButton: MonoBehaviour
    {
        /// <summary>
        /// Starts false, but SwitchView runs only when the property is set, so the initial look is
        /// whatever the scene holds until then.
        /// </summary>
        bool _interactable = false;

        public bool Interactable
        {
            get => _interactable;
            set
            {
                _interactable = value;
                SwitchView();
            }
        }

        [SerializeField] int score;
        [SerializeField] UITapCapture uiTapCapture;
        [SerializeField] Transform movePoint;
        
        [SerializeField] float interactableZPos;
        [SerializeField] float nonInteractableZPos;
        [SerializeField] MeshRenderer btnRender;
        [SerializeField] Material interactableMat;
        [SerializeField] Material nonInteractableMat;
        [SerializeField] GameObject interactableScore;
        [SerializeField] GameObject nonInteractableScore;

        Action<int> onClickHandle;

        private void SwitchView()
        {
            var pos = movePoint.localPosition;
            var targetZPos = Interactable ? interactableZPos : nonInteractableZPos;
            // Only z changes, so x and y set in the scene are kept.
            movePoint.localPosition = new Vector3(pos.x, pos.y, targetZPos);
            btnRender.material = Interactable ? interactableMat : nonInteractableMat;
            interactableScore.SetActive(Interactable);
            nonInteractableScore.SetActive(!Interactable);
        }

        public void OnClick()
        {
            if (Interactable)
            {
                // With no handler registered the null-conditional call does nothing.
                onClickHandle?.Invoke(score);
            }
        }

        public void SetOnClickHandle(Action<int> handle)
        {
            // Replaces any earlier handler rather than adding to it.
            this.onClickHandle = handle;
        }
    }
}
