/*
 * Turns a vertical drag on a target into an X-axis rotation, like a lever. Each drag starts from
 * the target's current angle and fires onSwitchEvent once when the angle has moved switchThreshold
 * degrees from that start. The target animates back to the start angle on release, or, with
 * autoBounceBack, as soon as it switches.
 */
using UnityEngine;
using Components.UI;
using UnityEngine.Events;
using DG.Tweening;
using ViewComponents.Data;
using Components;

namespace Home2.UI
{
    public class DragSwitch : MonoBehaviour
    {

        [SerializeField] Transform target;      // 拖拽目标transform
        [SerializeField] FloatRange rotateRange = new FloatRange(0, 180);    // 旋转角度范围
        [SerializeField] float rotateRadius;    // 拖拽圆半径
        [SerializeField] float dragSensitivity = 10.0f; // 拖拽灵敏度
        [SerializeField] DragSwitchEvent onSwitchEvent; // 开关事件
        [SerializeField] float switchThreshold = 170.0f;    // 切换事件触发角度
        [SerializeField] bool autoBounceBack = true;    // 切换后回弹
        [SerializeField] float bounceTime = 0.3f; // 回弹动画时间

        UIDragCapture m_dragCapture;

        float _lastPos = 0;     // 上一个位置
        float _deltaAngle = 0;  // 位移角度差
        Vector3 _startAngle;    // 参考位置
        [SerializeField] Vector3 _curAngle; // 当前角度
        bool _switched = false; // 本次拖拽已触发切换

        /// <summary>
        /// Reuses the target's UIDragCapture or adds one, then snaps the target into rotateRange at
        /// once so a starting angle outside the range is clamped.
        /// </summary>
        private void Awake()
        {
            if (target == null)
            {
                PrettyLog.Warn("No Target Found For DragSwitch, Will Disable Self !");
                enabled = false;
                return;
            }

            m_dragCapture = target.GetComponent<UIDragCapture>();
            if (m_dragCapture == null)
            {
                m_dragCapture = target.gameObject.AddComponent<UIDragCapture>();
            }

            m_dragCapture.DragEvent.AddListener(OnDrag);
            RotateTo(target.localEulerAngles, false);
        }

        private void OnDrag(DragEventArgs args)
        {
            switch (args.Type)
            {
                case DragType.Draging:
                    // Each event's vertical delta, scaled by dragSensitivity, moves the lever on
                    // from the current angle; _curAngle itself is not clamped, only the applied
                    // rotation is.
                    _curAngle.x = lenToAngle(args.EventData.delta.y * dragSensitivity);
                    RotateTo(_curAngle, false);
                    if (!_switched && Mathf.Abs(_curAngle.x - _startAngle.x) >= switchThreshold)
                    {
                        _switched = true;
                        InvokeSwitchEvent();
                        if (autoBounceBack)
                        {
                            RotateTo(_startAngle, true);
                            // Clearing pointerDrag stops the event system from sending the rest of
                            // this drag to the target, so the lever keeps its bounce-back.
                            args.EventData.pointerDrag = null;
                        }
                    }
                    break;
                case DragType.Start:
                    _startAngle = target.localEulerAngles;
                    _curAngle = _startAngle;
                    _switched = false;
                    break;
                case DragType.Stop:
                    RotateTo(_startAngle, true);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Instant moves clamp X into rotateRange; animated moves tween all three angles with
        /// DOTween over bounceTime and are not clamped.
        /// </summary>
        private void RotateTo(Vector3 angle, bool anim)
        {
            if (!anim)
            {
                target.localRotation = Quaternion.Euler(Mathf.Clamp(angle.x, rotateRange.Min, rotateRange.Max), angle.y, angle.z);
            }
            else
            {
                target.DOLocalRotate(angle, bounceTime).SetEase(Ease.OutQuad);
            }
        }

        private float lenToAngle(float len)
        {
            // Acos only accepts -1..1, so the projected height is clamped to the radius.
            // Example: radius 100, angle 60°, len 20 gives acos(0.7) ≈ 45.6°.
            // rotateRadius of zero divides by zero.
            return Mathf.Acos(Mathf.Clamp((Mathf.Cos(_curAngle.x * Mathf.Deg2Rad) * rotateRadius + len) / rotateRadius, -1f, 1f)) * Mathf.Rad2Deg;
        }

        private void InvokeSwitchEvent()
        {
            if (onSwitchEvent != null)
            {
                // True when the lever ended near rotateRange.Max. Example: range 0..180 and
                // threshold 170 with current 175 give |180-175| = 5 < 170, so true; current 5
                // gives 175, so false.
                bool status = Mathf.Abs(rotateRange.Max - _curAngle.x) < switchThreshold;
                onSwitchEvent.Invoke(status);
            }
        }

        /// <summary>
        /// Serializable so the bool event can be wired in the Inspector.
        /// </summary>
        [System.Serializable]
        public class DragSwitchEvent : UnityEvent<bool> { }
    }
}
