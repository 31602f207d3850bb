/*
 * Reads the pointer's select phase, position and over-UI state each frame, either from the mouse's
 * left button or from one tracked touch. Create uses mouse handling on PC and on touch devices
 * that only simulate the mouse, and multi-touch handling otherwise. UpdateStatus must run once per
 * frame before the getters. Both implementations are structs, so their state persists only when
 * they are held and called through the ISelectStatus interface, as WorldInputManager does.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System;
using System.Linq;

namespace Components.WorldInput
{
    public static class SelectStatus
    {
        //选择阶段
        //选择始； 选择中；选择末,需要与设备实际操作商定
        //有鼠标时相当于左键三阶段,多指触摸时相当于首个指头三阶段,无多指触摸时可用多种手势相当于操作三阶段

        public static ISelectStatus Create()
        {
            // On PC the mouse handling is always used, and touches are set to simulate the mouse.
            if (FeatureConfig.IsPC)
            {
                //PC平台编辑器驱动,direct input,没法自存储
                Input.simulateMouseWithTouches = true; //为了进行点击测试，入模拟给真机测用
                return new MouseSelectStatus();
            }
            else
            {
                if (Input.touchSupported) //手机,手机平台会有假多指,用这个方法兼容其他平台
                {
                    //有多指触屏(极少数true和android)
                    if (FeatureConfig.IsAndroid || Input.multiTouchEnabled || !Input.simulateMouseWithTouches)
                        return new MultiTouchSelectStatus();
                }

                // Reached when touch is unsupported, or when the device is not Android, reports no
                // multi-touch and simulates the mouse.
                return new MouseSelectStatus();
            }
        }

        public struct MouseSelectStatus : ISelectStatus
        {
            private SelectPhase _currentPhase;
            private bool _isOverUI;
            private bool _isOverUIonSelectBegin;

            public void UpdateStatus()
            {
                // The down test comes first because GetMouseButton is also true on the press
                // frame. On the release frame only GetMouseButtonUp holds, which gives End.
                if (Input.GetMouseButtonDown(0))
                {
                    _currentPhase = SelectPhase.Begin;
                }
                else if (Input.GetMouseButton(0))
                {
                    _currentPhase = SelectPhase.Selecting;
                }
                else if (Input.GetMouseButtonUp(0))
                {
                    _currentPhase = SelectPhase.End;
                }
                else
                {
                    _currentPhase = SelectPhase.Null;
                }

                // Over-UI is sampled on every active frame. The Begin value is kept for the whole
                // press so that release handling can see where the press started.
                if (_currentPhase != SelectPhase.Null)
                {
                    _isOverUI = EventSystem.current.IsPointerOverGameObject();
                    if (_currentPhase == SelectPhase.Begin)
                    {
                        _isOverUIonSelectBegin = _isOverUI;
                    }
                }
                else
                {
                    _isOverUI = false;
                }
            }

            public SelectPhase GetSelectPhase()
            {
                return _currentPhase;
            }

            public Vector3 GetSelectPosition()
            {
                return Input.mousePosition;
            }

            public bool IsSelectOverUI()
            {
                return _isOverUI;
            }

            public bool IsSelectOverUIonSelectBegin()
            {
                return _isOverUIonSelectBegin;
            }

            public bool HoverTestValid()
            {
                //为了防止点击时本次计算错误鼠标位置,导致点中hover对象,让hover对象无法感受到点击
                return !Input.GetMouseButtonDown(0) && !Input.GetMouseButton(0) && !Input.GetMouseButtonUp(0);
            }
        }

        public struct MultiTouchSelectStatus : ISelectStatus
        {
            /// <summary>
            /// Finger ids from the previous update, null after a frame with no touches.
            /// </summary>
            private int[] curFingerIds;
            /// <summary>
            /// The touch whose phase and position are reported. Each update refreshes it with the
            /// current frame's Touch.
            /// </summary>
            private Touch activeTouch; //记录激活指头
            /// <summary>
            /// Null means unknown, and the getters turn null into false.
            /// </summary>
            private bool? isOverUI;
            private bool? _isOverUIonSelectBegin;

            public void UpdateStatus()
            {
                var count = Input.touchCount;
                if (count == 0)
                {
                    curFingerIds = null;
                    isOverUI = null;
                    _isOverUIonSelectBegin = null;
                    return;
                }

                var lastFingerIds = curFingerIds;
                curFingerIds = new int[count];
                bool haveNewFinger = false;
                bool haveActiveFinger = false;
                // Scanning from the last index down, the first new finger found becomes active,
                // even over an already matched one, and stops further checks. Otherwise the
                // previous active finger is refreshed, and if it is gone, index 0 is used. For
                // example, if ids were 5 and 7 with 7 active and only 5 remains, 5 is neither new
                // nor active, so index 0 (finger 5) becomes active.
                for (int i = count - 1; i >= 0; i--)
                {
                    var t = Input.GetTouch(i);
                    curFingerIds[i] = t.fingerId;
                    bool shouldChange = false;
                    if (!haveNewFinger)
                    {
                        //如果已触发则不再检查
                        haveNewFinger = lastFingerIds.IsNullOrEmpty() || !lastFingerIds.Contains(t.fingerId);
                        shouldChange = haveNewFinger;
                        if (!shouldChange && !haveActiveFinger)
                        {
                            haveActiveFinger = activeTouch.fingerId == t.fingerId;
                            shouldChange = haveActiveFinger || i == 0;
                        }
                    }

                    if (shouldChange)
                    {
                        activeTouch = t;
                    }
                }

                var phase = GetSelectPhase();
                switch (phase)
                {
                    // On End, the value from the last Begin or Selecting frame is kept, so the
                    // release reports where the finger last was.
                    case SelectPhase.End:
                        if (isOverUI == null)
                        {
                            DebugWrapper.LogError("isOverUI expect value but is null");
                        }

                        break;
                    case SelectPhase.Begin:
                        isOverUI = EventSystem.current.IsPointerOverGameObject(activeTouch.fingerId);
                        _isOverUIonSelectBegin = isOverUI;
                        break;
                    case SelectPhase.Selecting:
                        isOverUI = EventSystem.current.IsPointerOverGameObject(activeTouch.fingerId);
                        break;
                    default:
                        isOverUI = null;
                        break;
                }
            }

            public SelectPhase GetSelectPhase()
            {
                if (curFingerIds.IsNullOrEmpty())
                {
                    return SelectPhase.Null;
                }

                switch (activeTouch.phase)
                {
                    case TouchPhase.Began:
                        return SelectPhase.Begin;
                    case TouchPhase.Moved:
                    case TouchPhase.Stationary:
                        return SelectPhase.Selecting;
                    case TouchPhase.Ended:
                    case TouchPhase.Canceled:
                        return SelectPhase.End;
                    default:
                        return SelectPhase.Null;
                }
            }

            public Vector3 GetSelectPosition()
            {
                return activeTouch.position;
            }

            public bool IsSelectOverUI()
            {
                return isOverUI.GetValueOrDefault();
            }

            public bool IsSelectOverUIonSelectBegin()
            {
                return _isOverUIonSelectBegin.GetValueOrDefault();
            }

            public bool HoverTestValid()
            {
                //只要一指无接触悬浮则有效
                return Input.touchCount > 0;
            }
        }
    }
}
