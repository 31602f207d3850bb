/*
 * Item view set through SetContent: null hides the GameObject, other content shows it and is
 * passed to InnerSetContent, which subclasses can replace.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Components.UI
{

    [RequireComponent(typeof(RectTransform))]
    public class MarqueeItem : UIBehaviour
    {
        public object content { get; private set; }
        public RectTransform Rect=>(RectTransform)transform;
        public Vector2 Position
        {
            get=> Rect.anchoredPosition;
            set=>  Rect.anchoredPosition=value;
        }
        public bool SetContent(object content)
        {
            // Returns false with no change when IsSameContent holds; the default compares
            // references, so equal boxed values count as different.
            if (IsSameContent(content)) return false;
            this.content = content;
            gameObject.SetActive(content != null);
            if (content != null)
            {
                InnerSetContent(content);
            }
            return true;
        }

        protected virtual bool IsSameContent(object content)
        {
            return this.content == content;
        }

        protected virtual void InnerSetContent(object content)
        {
            // Needs a Text on this GameObject.
            GetComponent<Text>().text = content.ToString();
        }
    }
}
