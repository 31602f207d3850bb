/*
 * Abstracts the primary pointer as a select phase plus a screen position. Create picks a mouse
 * reader or a multi-touch reader from platform flags. Each frame a caller runs UpdateStatus first
 * and then reads GetSelectPhase and GetSelectPosition; only the touch reader needs that order,
 * because it caches the chosen touch.
 */
using System.Linq;
using UnityEngine;

namespace Components.UserInput.WorldDetector
{
    public static class SelectStatus
    {
        public static ISelectStatus Create(bool isPcMode)
        {
            if (isPcMode)
            {
                // Lets touches drive the mouse API, so the mouse reader also works on touch
                // screens in PC mode.
                Input.simulateMouseWithTouches = true;
                return new MouseSelectStatus();
            }

            // Touch reading is used only when touches exist and either multi-touch is on or
            // touches are not folded into mouse input.
            if (Input.touchSupported && (Input.multiTouchEnabled || !Input.simulateMouseWithTouches))
            {
                return new MultiTouchSelectStatus();
            }

            return new MouseSelectStatus();
        }

        public struct MouseSelectStatus : ISelectStatus
        {
            public void UpdateStatus()
            {
            }

            public SelectPhase GetSelectPhase()
            {
                if (Input.GetMouseButtonDown(0))
                    return SelectPhase.Begin;
                if (Input.GetMouseButton(0))
                    return SelectPhase.Selecting;
                if (Input.GetMouseButtonUp(0))
                    return SelectPhase.End;

                return SelectPhase.Null;
            }

            public Vector3 GetSelectPosition()
            {
                return Input.mousePosition;
            }
        }

        public struct MultiTouchSelectStatus : ISelectStatus
        {
            /// <summary>
            /// Finger ids seen in the last update; null means no touch, which makes every finger
            /// new on the next update. Because the struct is returned as ISelectStatus it is boxed,
            /// so this state persists between calls.
            /// </summary>
            private int[] curFingerIds;
            private Touch activeTouch;

            public void UpdateStatus()
            {
                var curCount = Input.touchCount;
                if (curCount == 0)
                {
                    curFingerIds = null;
                    return;
                }
                //preparation
                GetSelectPhase();

                //update cur fingerIds
                var pre = curFingerIds;
                curFingerIds = new int[curCount];
                var findNewStart = false;
                var findActive = false;
                // Picks the active touch in this order: the highest-index finger that was absent
                // in the last update, else the previously active finger if it is still down, else
                // touch 0. E.g. previous ids [3], current [3,7]: index 1 (id 7) is new and wins.
                for (var i = curCount - 1; i >= 0; i--)
                {
                    var touch = Input.GetTouch(i);
                    curFingerIds[i] = touch.fingerId;

                    var doSelect = false;
                    if (!findNewStart)
                    {
                        findNewStart = pre == null || !pre.Contains(touch.fingerId);
                        doSelect = findNewStart;
                        if (!doSelect && !findActive)
                        {
                            findActive = activeTouch.fingerId == touch.fingerId;
                            doSelect = findActive || i == 0;
                        }
                    }

                    if (doSelect)
                        activeTouch = touch;
                }
            }

            public SelectPhase GetSelectPhase()
            {
                if (curFingerIds == null || curFingerIds.Length == 0) return SelectPhase.Null;
                switch (activeTouch.phase)
                {
                    case TouchPhase.Began: return SelectPhase.Begin;
                    case TouchPhase.Moved:
                    case TouchPhase.Stationary: return SelectPhase.Selecting;
                    case TouchPhase.Ended:
                    case TouchPhase.Canceled: return SelectPhase.End;
                    default: return SelectPhase.Null;
                }
            }

            public Vector3 GetSelectPosition()
            {
                return activeTouch.position;
            }
        }
    }
}
