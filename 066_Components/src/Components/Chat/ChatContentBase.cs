/*
 * Base view for one chat entry. Set stores the formatted text and property map, then calls the
 * overridable Refresh so a subclass can redraw. onClickCallback forwards clicks to the onClick
 * subscriber.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System;
using System.Collections.Generic;

namespace Components.Chat
{
    public class ChatContentBase : MonoBehaviour
    {
        [SerializeField] ChatContentType typeId;
        public System.Action<ChatContentBase> onClick;

        protected string formatedText;
        protected Dictionary<string, string> properties;

        public ChatContentType Type => typeId;

        public string GetProp(string propKey)
        {
            if (properties == null)
            {
                return string.Empty;
            }

            string value = string.Empty;
            // A missing key leaves value null, while a null map yields the empty string.
            properties.TryGetValue(propKey, out value);
            return value;
        }

        public void Set(string formatedText, Dictionary<string, string> properties)
        {
            this.formatedText = formatedText;
            this.properties = properties;
            Refresh();
        }

        protected virtual void Refresh() {}

        protected void onClickCallback()
        {
            if (onClick != null)
            {
                onClick(this);
            }
        }
        
        
    }
}
