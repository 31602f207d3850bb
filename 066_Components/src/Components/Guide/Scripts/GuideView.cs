/*
 * A screen-space guide bubble that picks one of four arrow layouts from where its anchor lands on
 * screen. Show stores the anchor and lays the view out at once, then binds the button and sets the
 * text. Update repeats the layout choice and placement every frame, so the bubble follows a moving
 * anchor. Choosing a layout only reads the anchor, while placement moves the shared arrow and
 * panel onto the chosen layout's slots.
 */
using System;
using System.Linq;
using Cysharp.Threading.Tasks;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Components.Cam;
using Components.UI;
using Home3D;
using Nornerio.Bamboo.PubSub;
using UnityEngine.Experimental.AI;

namespace Components.Guide.Scripts
{
    public class GuideView : GuideViewBase
    {
        /// <summary>
        /// One inspector-set layout: the slots the arrow and panel are moved into, the transform
        /// that tracks the anchor, and the panel pivot to use.
        /// </summary>
        [Serializable]
        class GuideLayout
        {
            public GuideLayoutArrow layoutArrow;
            public Transform arrow;
            public Transform panel;
            public Transform moveParent;
            public Vector2 textAreaPivot;
        }

        [SerializeField]
        private GuideLayout[] guideLayouts;

        [SerializeField]
        private int maxShowWordCount = 60;

        enum GuideLayoutArrow
        {
            LeftUp = 0,
            LeftDown = 1,
            RightUp = 2,
            RightDown = 3
        }

        [SerializeField] private UI.FlagView description;
        [SerializeField] private UI.FlagView button;
        [SerializeField] private Transform arrowTrf;
        [SerializeField] private RectTransform panelTrf;

        private Transform _guideParent;
        private GuideLayout _nowLayout;

        public override void Show(Transform guideParent, string text, string buttonText, System.Action onclickAction)
        {
            _guideParent = guideParent;
            UpdateLayout();
            UpdatePosition();
            // Clearing the old listeners first means a repeated Show fires only the newest
            // callback.
            button.RemoveAllListener().btn.onClick.AddListener(() =>
            {
                onclickAction?.Invoke();
            });
            // Math.Min keeps Substring in range: with the default limit, a 75-character text shows
            // its first 60 characters, and a 20-character text stays whole.
            description.txtInfo.text =string.IsNullOrEmpty(text)?"": text.Substring(0, Math.Min(maxShowWordCount,text.Length));
            button.txtInfo.text = string.IsNullOrEmpty(buttonText) ? "知道了" : buttonText;
        }
        private void Update()
        {
            UpdateLayout();
            UpdatePosition();
        }


        private void UpdateLayout()
        {
            if (_guideParent == null)
            {
                return;
            }

            var rootCamera = _guideParent.GetRootCanvas().worldCamera;
            var localPosition = rootCamera.WorldToScreenPoint(_guideParent.position);

            GuideLayoutArrow layoutIndex;

            // Screen y grows upward, so this branch covers the upper half. Each half splits x into
            // quarter bands that alternate Left and Right. On a 1080-wide view, x=400 falls in the
            // second band and picks RightUp, while x=700 falls in the third and picks LeftUp.
            if (localPosition.y > rootCamera.pixelHeight * 0.5f)
            {
                if (localPosition.x <= rootCamera.pixelWidth * 0.25f)
                {
                    layoutIndex = GuideLayoutArrow.LeftUp;
                }
                else if (localPosition.x <= rootCamera.pixelWidth * 0.5f)
                {
                    layoutIndex = GuideLayoutArrow.RightUp;
                }
                else if (localPosition.x <= rootCamera.pixelWidth * 0.75f)
                {
                    layoutIndex = GuideLayoutArrow.LeftUp;
                }
                else
                {
                    layoutIndex = GuideLayoutArrow.RightUp;
                }
                
            }
            else
            {
                if (localPosition.x <= rootCamera.pixelWidth * 0.25f)
                {
                    layoutIndex = GuideLayoutArrow.LeftDown;
                }
                else if (localPosition.x <= rootCamera.pixelWidth * 0.5f)
                {
                    layoutIndex = GuideLayoutArrow.RightDown;
                }
                else if (localPosition.x <= rootCamera.pixelWidth * 0.75f)
                {
                    layoutIndex = GuideLayoutArrow.LeftDown;
                }
                else
                {
                    layoutIndex = GuideLayoutArrow.RightDown;
                }
            }

            // This is null when no entry in guideLayouts has this arrow value, which makes
            // UpdatePosition skip the frame.
            _nowLayout = guideLayouts.FirstOrDefault(g => g.layoutArrow == layoutIndex);
        }

        private void UpdatePosition()
        {
            var currentLayout= _nowLayout;
            if (_nowLayout==null)
            {
                return;
            }

            // Reparenting into the slot and copying its world pose snaps the shared arrow onto the
            // active layout.
            arrowTrf.SetParent(currentLayout.arrow);
            arrowTrf.position = currentLayout.arrow.position;
            arrowTrf.rotation = currentLayout.arrow.rotation;

            panelTrf.SetParent(currentLayout.panel);
            panelTrf.position = currentLayout.panel.position;
            panelTrf.rotation = currentLayout.panel.rotation;
            panelTrf.pivot = currentLayout.textAreaPivot;

            if (_guideParent != null)
            {
                // Only x and y follow the anchor; moveParent keeps its own z.
                currentLayout.moveParent.position = new Vector3(_guideParent.position.x,
                    _guideParent.position.y, currentLayout.moveParent.position.z);
            }
        }

        private void OnDisable()
        {
            // Any disable, including a deactivated parent, destroys this view, so a hidden view is
            // not kept for reuse.
            Destroy(gameObject);
        }
    }
}
