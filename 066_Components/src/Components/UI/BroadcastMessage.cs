/*
 * A marquee item that shows the content's string form as its message. When an icon Image is
 * assigned, it also picks a sprite from typeIcons based on the text.
 */
using System;
using Cheers;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;
using UnityEngine.Events;
using Components.Attributes;

namespace Components.UI
{
    public class BroadcastMessage : MarqueeItem
    {
        public Sprite[] typeIcons;

        [AllowNone]
        public Image icon;
        public Text message;

        protected override void InnerSetContent(object content)
        {
            var text = content.ToString();
            message.text = text;
            if (icon != null)
            {
                icon.sprite = typeIcons[GetIconType(text)];
            }
        }

        /// <summary>
        /// Text containing "大胜" maps to index 1 and anything else to 0, so typeIcons needs two
        /// entries when such text can arrive.
        /// </summary>
        int GetIconType(string text)
        {
            if (text.Contains("大胜"))
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
    }

}
