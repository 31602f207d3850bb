/*
 * Gives input fields and selectables extra behaviour on a login screen. TInputItem wraps an
 * InputField: it tints the field while pressed, then restores the original colour and trims
 * surrounding whitespace when editing ends. KeyDownTriggerOfSelectable raises an event when any
 * listed key goes down while its object is selected, and it works only on PC.
 */
using System;
using System.Linq;
using GameBase;
using GameBase.EngineImport;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
namespace Components.Login
{
    [Serializable]
    public class TInputItem
    {
        public InputField InputFieldItem;
        
        private Color m_DefaultInputColor;
        //输入框正在编辑时的颜色
        public Color InputColor = new Color(1.0f, 0.96f, 0.70f, 1.0f);

        /// <summary>
        /// Call this before any edit ends, because it captures the default colour that DoEndEdit
        /// restores. The supplied action fires on InitializePotentialDrag.
        /// </summary>
        public void Init(UnityAction<BaseEventData> action)
        {      
            m_DefaultInputColor = InputFieldItem.image.color;
            InputFieldItem.onEndEdit.AddListener(DoEndEdit);
            UnityImport.AddUIEventTrigger(InputFieldItem.gameObject, EventTriggerType.InitializePotentialDrag, action);
            UnityImport.AddUIEventTrigger(InputFieldItem.gameObject, EventTriggerType.PointerDown, OnPointerDownEvent);
        }

        public void OnPointerDownEvent(BaseEventData eventData)
        {
            InputFieldItem.image.color = InputColor;
        }

        /// <summary>
        /// Whitespace-only text counts as valid until trimming empties it, which happens at end of
        /// edit or through the setter.
        /// </summary>
        public bool IsValid => !string.IsNullOrEmpty(Text);
        
        private void DoEndEdit(string value)
        {
            InputFieldItem.image.color = m_DefaultInputColor;
            TextTrim();
        }

        private void TextTrim()
        {
            if (InputFieldItem.text == null) return;
            
            // Trim strips leading and trailing whitespace, so " abc " becomes "abc".
            var tempText = InputFieldItem.text.Trim();
            if(!tempText.strIsEqual(InputFieldItem.text))
                InputFieldItem.text = tempText;
        }
        
        public string Text
        {
            get => InputFieldItem.text;
            set
            {
                InputFieldItem.text = value;
                TextTrim();
            }
        }
    }

    [RequireComponent(typeof(Selectable))]
    public class KeyDownTriggerOfSelectable : MonoBehaviour
    {
        public KeyCode[] keys;
        public UnityEvent onKeyDown; 
        
        void Start()
        {
            // Removing the component on other platforms stops its key polling.
            if (!FeatureConfig.IsPC) Destroy(this);
        }

        void Update()
        {
            // Keys count only while this object holds the EventSystem selection.
            if (EventSystem.current.currentSelectedGameObject != gameObject)
                return;

            if (keys.Any(x => Input.GetKeyDown(x)))
            {
                onKeyDown.Invoke();
            }
        }
    }   
}
