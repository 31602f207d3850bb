/*
 * Turns drags on a collider into movement of a panel ("paper") along one axis and scrolls the
 * paper mesh's texture offset in step with it. A drag first stops running tweens and snapshots the
 * position and offset. Each move applies a displacement from that snapshot, damped past the
 * limits, and samples the speed. On release the paper either snaps back inside the limits or
 * glides on with inertia through DOTween. SetPanelState chooses which IPaperDragged is moved and
 * resets it; Init must run before any drag.
 */
using System;
using DG.Tweening;
using UnityEngine;

namespace Components.RankBoard
{
    [Serializable]
    public class Match3DDetailDragHandler
    {
        private const string TAG = "#Match3DDetailDragHandler#";
    
        /// <summary>
        /// 对纸的一次拖拽影响多少UV变化
        /// </summary>
        [SerializeField] private float transformFactor = 0.4f;
        /// <summary>
        /// 纸张的初始化位置
        /// </summary>
        [SerializeField] private Vector3 initPaperPosition = new Vector3(0f,0f,0f);
        /// <summary>
        /// 纸张可拖动范围
        /// </summary>
        [SerializeField] private float[] paperActiveAxisRange = {0.75f,-0.68f};
        /// <summary>
        /// 拖拽阻力
        /// </summary>
        [SerializeField] private float dragResistance = 1f;
        /// <summary>
        /// 纸拖动结束后复位的时长
        /// </summary>
        [SerializeField] private float paperFriction = 0.6f;
        /// <summary>
        /// 惯性滑动距离
        /// </summary>
        [SerializeField] private float inertialDistance = 300f;
        /// <summary>
        /// 惯性滑动时长
        /// </summary>
        [SerializeField] private float inertialDuration = 300f;

        [SerializeField] private Components.ServerEvent.View.ColliderDragger colliderDragger;
        [SerializeField] private MeshRenderer paperMashRenderer;
        [SerializeField] private AudioClip dragAudioClip;

        private Material _paperMaterial;
        private Vector2 _paperOffset;
        private Vector3 _draggedGOPosition;
        private IPaperDragged _draggedPaper;
        /// <summary>
        /// Despite their names, _maxPositionOnActiveAxis is the lower limit and is never above the
        /// initial position. _minPositionOnActiveAxis is the upper limit and is never below it.
        /// </summary>
        private float _maxPositionOnActiveAxis;
        private float _minPositionOnActiveAxis;
        private Vector3 _minPosition;
        private DateTime _lastRecordTime;
        private Vector3 _lastRecordDelta;
        private Vector3 _draggedSpeed;
        private bool _alreadyInit;

        /// <summary>
        /// Only the first call does work. It takes the renderer's material, reads its starting
        /// offset and registers the four drag callbacks with the collider dragger.
        /// </summary>
        public void Init()
        {
            if (_alreadyInit)
            {
                return;
            }
            _paperMaterial = paperMashRenderer.material;
            _paperOffset = _paperMaterial.GetTextureOffset("_MainTex");
            colliderDragger.Refresh(true, OnStartDrag, OnDragging, OnStopDrag, OnPreStartDrag);
            _alreadyInit = true;
        }
        /// <summary>
        /// Calls Init first, so it works without a separate Init call. It then puts the chosen
        /// paper and the texture offset back at the initial position; the offset takes the x and y
        /// of initPaperPosition.
        /// </summary>
        public void SetPanelState(IPaperDragged paper)
        {
            Init();
            _draggedPaper = paper;
            _draggedPaper.DraggedGO().transform.localPosition = initPaperPosition;
            _paperMaterial.SetTextureOffset("_MainTex",initPaperPosition);
            _draggedPaper.UpdatePosition(paperActiveAxisRange);
        }

        /// <summary>
        /// 设置 面板的边缘位置 -- 边缘极限位置
        /// </summary>
        private void SetPanelEdgePositionOnAxis()
        {
            AxisType axis = _draggedPaper.ActiveAxis();
            float[] operatingrange = _draggedPaper.ActiveAxisRange();
            // Example with an initial position of 0 on the axis and ActiveAxisRange returning
            // {0.25, 1.5}: the lower limit is min(1.0, 0) = 0 and the upper limit is max(0.82, 0)
            // = 0.82, so the paper travels between 0 and 0.82.
            _maxPositionOnActiveAxis = Mathf.Min(operatingrange[0] + paperActiveAxisRange[0], initPaperPosition[(int) axis]);
            _minPositionOnActiveAxis = Mathf.Max(operatingrange[1] + paperActiveAxisRange[1], initPaperPosition[(int) axis]);
            // The upper limit as a vector on the active axis only. A release past the upper limit
            // snaps the paper here.
            _minPosition = new Vector3(axis == AxisType.X ? _minPositionOnActiveAxis : 0f ,
                axis == AxisType.Y ? _minPositionOnActiveAxis : 0f ,
                axis == AxisType.Z ? _minPositionOnActiveAxis : 0f);
        }

        private void OnPreStartDrag()
        {
            // Kills any running glide before a new drag so the glide does not fight the drag's
            // position updates.
            StopInertialMoving();
        }

        public void StopInertialMoving()
        {
            // Kills the tweens by the ids set in PaperMoveTo. Passing false leaves them where they
            // are instead of jumping them to their end values.
            DOTween.Kill(paperMashRenderer, false);
            DOTween.Kill(colliderDragger, false);
        }

        private void OnStartDrag()
        {
            // The limits are recomputed on every drag because the paper and its range can change
            // between drags. The offset and position snapshots are the bases OnDragging adds to.
            SetPanelEdgePositionOnAxis();
            _paperOffset = _paperMaterial.GetTextureOffset("_MainTex");
            _draggedGOPosition = _draggedPaper.DraggedGO().transform.localPosition;
            App.audioPlayer.PlayOneShot(dragAudioClip);
            _lastRecordTime = DateTime.Now;
            _lastRecordDelta = Vector3.zero;
        }

        private void OnDragging(Vector3 delta)
        {
            var fixedDelta = FixedDelta(delta);
            // delta is added to the start snapshot, not to the current position, so it is taken as
            // the total displacement since the drag began. The texture moves opposite to the
            // paper, scaled by transformFactor.
            _paperMaterial.SetTextureOffset("_MainTex", _paperOffset - (Vector2) fixedDelta * transformFactor);
            _draggedPaper.DraggedGO().transform.localPosition = _draggedGOPosition + fixedDelta;
            _draggedPaper.UpdatePosition(paperActiveAxisRange);
            DateTime now = DateTime.Now;
            TimeSpan ts = now - _lastRecordTime;
            // Speed is sampled at most once every 20 ms, as the change in displacement per
            // millisecond. For example, a change of 0.05 over 25 ms gives 0.002 units per ms.
            if (ts.TotalMilliseconds > 20)
            {
                _draggedSpeed = (fixedDelta - _lastRecordDelta) / (float) ts.TotalMilliseconds;
                _lastRecordTime = now;
                _lastRecordDelta = fixedDelta;
            }
        }

        /// <summary>
        /// 停止拖拽
        /// </summary>
        private void OnStopDrag(Vector3 delta)
        {
            AxisType axis = _draggedPaper.ActiveAxis();
            float currentPositionOnActiveAxis = _draggedPaper.DraggedGO().transform.localPosition[(int) axis];
            // Below the lower limit the paper snaps to the initial position. Above the upper limit
            // it snaps to the far edge, and the offset moves by the same amount scaled by
            // transformFactor.
            if (currentPositionOnActiveAxis < _maxPositionOnActiveAxis)
            {
                PaperMoveTo(initPaperPosition, initPaperPosition ,paperFriction);
            }
            else if (currentPositionOnActiveAxis > _minPositionOnActiveAxis)
            {
                PaperMoveTo(initPaperPosition + _minPosition, initPaperPosition - _minPosition * transformFactor, paperFriction);
            }

            else
            {
                
                // Inertia runs only if a speed sample recorded movement. A drag shorter than 20 ms
                // records no sample, so the paper just stops.
                if (_lastRecordDelta[(int) axis] != 0)
                {
                    // With a speed of 0.002 per ms and inertialDuration 300, the glide lasts 0.6
                    // s. With inertialDistance 300 it covers 0.002 × 0.6 × 300 = 0.36 units.
                    float duration = Mathf.Abs(_draggedSpeed[(int) axis] * this.inertialDuration);
                    var distance = _draggedSpeed * (duration * this.inertialDistance);
                    var paperMaterialOffset = _paperMaterial.GetTextureOffset("_MainTex");
                    var draggedGOCurrentPosition = _draggedPaper.DraggedGO().transform.localPosition;
                    var draggedGOPosition = draggedGOCurrentPosition + distance;

                    if (draggedGOPosition[(int) axis] < _maxPositionOnActiveAxis)
                    {
                        // When the glide would pass a limit, its duration is cut in proportion to
                        // the distance left before that limit, and the paper ends at that limit's
                        // snap target.
                        duration = Mathf.Abs(duration / distance[(int) axis] *
                                             (_maxPositionOnActiveAxis - draggedGOCurrentPosition[(int) axis]));
                        PaperMoveTo(initPaperPosition ,initPaperPosition,duration);
                        return;
                    }

                    if (draggedGOPosition[(int) axis] > _minPositionOnActiveAxis)
                    {
                        draggedGOPosition[(int) axis] = _minPositionOnActiveAxis;
                        duration = Mathf.Abs(duration / distance[(int) axis] *
                                             (draggedGOCurrentPosition[(int) axis] - _minPositionOnActiveAxis));
                        PaperMoveTo(initPaperPosition + _minPosition,initPaperPosition-_minPosition*transformFactor,duration);
                        return;
                    }
                    PaperMoveTo(draggedGOCurrentPosition + distance, paperMaterialOffset - (Vector2) distance * transformFactor,duration);
                    
                }
            }

            // Refreshes the paper after the plain cases. The two clamped glide branches return
            // before this line and rely on the tween's OnUpdate instead.
            _draggedPaper.UpdatePosition(paperActiveAxisRange);
        }

        /// <summary>
        /// Damps the part of a drag that goes past a limit. Returns a vector that is non-zero only
        /// on the active axis.
        /// </summary>
        private Vector3 FixedDelta(Vector3 delta)
        {
            AxisType axis = _draggedPaper.ActiveAxis();
            var originalPositionOnAxis = _draggedGOPosition[(int)axis];
            float fixedPositionOnAxis;
            var distance = delta[(int)axis];
            if (originalPositionOnAxis + distance < _maxPositionOnActiveAxis)
            {
                // Past the lower limit, the undamped part is measured to the initial position.
                // Example with a start and initial position of 0, resistance 1 and a drag of -1.5:
                // remain is 0, the overshoot is -1.5, and the damped result is -0.625.
                var remain = initPaperPosition[(int) axis] - originalPositionOnAxis;
                var overremain = distance - remain;
                var fix = CalculatedLength(overremain,dragResistance);
                fixedPositionOnAxis = remain + fix;
            }
            else if (originalPositionOnAxis + distance > _minPositionOnActiveAxis)
            {
                var remain = _minPositionOnActiveAxis - originalPositionOnAxis;
                var overremain = distance - remain;
                var fix = CalculatedLength(overremain, dragResistance);
                fixedPositionOnAxis = remain + fix;
            }
            else
            {
                fixedPositionOnAxis = distance;
            }

            Vector3 fixedPosition = new Vector3(axis == AxisType.X ? fixedPositionOnAxis : 0f ,
                axis == AxisType.Y ? fixedPositionOnAxis : 0f ,
                axis == AxisType.Z ? fixedPositionOnAxis : 0f);
            return fixedPosition;
        }

        /// <summary>
        /// Each resistance-sized chunk counts half as much as the one before: 1/2, then 1/4, then
        /// 1/8. The result therefore stays below the resistance. For 1.5 with resistance 1: 1/2 +
        /// 0.5/4 = 0.625. The input's sign is kept.
        /// </summary>
        private float CalculatedLength(float length,float resistance, int resistanceLevel = 2)
        {
            bool positive = length > 0;
            if (!positive)
            {
                length = -length;
            }
            float fixedLength = 0;
            do
            {
                if (length > resistance)
                {
                    fixedLength += (resistance / resistanceLevel);
                    length -= resistance;
                    resistanceLevel *= 2;
                }
                else
                {
                    fixedLength += (length / resistanceLevel);
                    length = 0;
                }
            } while (length > 0);

            if (!positive)
            {
                return -fixedLength;
            }
            return fixedLength;
        }
        

        /// <summary>
        /// Tweens the offset and the position with the same duration and easing. The ids let
        /// StopInertialMoving kill both, and each position step refreshes the paper through
        /// UpdatePosition.
        /// </summary>
        private void PaperMoveTo(Vector3 draggedPaperPosition, Vector2 paperMaterialOffsite, float duration)
        {
            DOTween
                .To(()=>
                    {
                        return _paperMaterial.GetTextureOffset("_MainTex");
                    }, 
                    x=>{_paperMaterial.SetTextureOffset("_MainTex", x);},
                    paperMaterialOffsite, duration)
                .SetEase(Ease.OutCubic)
                .SetId(paperMashRenderer);

            _draggedPaper.DraggedGO().transform.DOLocalMove(draggedPaperPosition, duration)
                .OnUpdate(()=>
                {
                    _draggedPaper.UpdatePosition(paperActiveAxisRange);
                })
                .SetEase(Ease.OutCubic)
                .SetId(colliderDragger);
        }

    }
}
