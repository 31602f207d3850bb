/*
 * Pairs two Buttons under one component and forwards each click to its own UnityEvent. Each label
 * is read or written through the first Text found under its button. ExecuteInEditMode makes Awake
 * and the labels work in the editor too.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace Home2.UI
{
    [ExecuteInEditMode]
    public class SplitButton : UIBehaviour
    {
        public UnityEvent onLeftClick;
        public UnityEvent onRightClick;

        [SerializeField] Button _leftButton;
        [SerializeField] Button _rightButton;

        [SerializeField] string _leftButtonLabelEditor;
        [SerializeField] string _rightButtonLabelEditor;

        /// <summary>
        /// Reads the Text component, not _leftButtonLabelEditor; the setter writes both.
        /// </summary>
        public string LeftButtonLabel
        {
            get { return GetButtonLabel(_leftButton); }
            set
            {
                SetButtonLabel(_leftButton, value);
                _leftButtonLabelEditor = value;
            }
        }

        /// <summary>
        /// Same as LeftButtonLabel, for the right button and _rightButtonLabelEditor.
        /// </summary>
        public string RightButtonLabel
        {
            get { return GetButtonLabel(_rightButton); }
            set
            {
                SetButtonLabel(_rightButton, value);
                _rightButtonLabelEditor = value;
            }
        }

        protected override void Awake()
        {
            _leftButton.onClick.AddListener(LeftClickHandler);
            _rightButton.onClick.AddListener(RightClickHandler);
        }

        private void LeftClickHandler()
        {
            onLeftClick.Invoke();
        }

        private void RightClickHandler()
        {
            onRightClick.Invoke();
        }

        /// <summary>
        /// Throws a NullReferenceException if the button has no Text child; GetButtonLabel has the
        /// same precondition.
        /// </summary>
        void SetButtonLabel(Button btn, string label)
        {
            btn.GetComponentInChildren<UnityEngine.UI.Text>().text = label;
        }

        string GetButtonLabel(Button btn)
        {
            return btn.GetComponentInChildren<UnityEngine.UI.Text>().text;
        }
    }
}
