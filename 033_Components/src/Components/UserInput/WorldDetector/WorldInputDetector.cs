/*
 * Turns pointer input into click and drag calls on listeners grouped by physics layer. UpdateLoop
 * reads the select status and lets CheckSelectPhase move or stop running drags and set the
 * pre-drag or pre-click flag. It then raycasts each listened layer and offers the hit to that
 * layer's listeners. While both listener groups are empty nothing runs, and the select status is
 * not updated either.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Components.UserInput.WorldDetector
{
    public class WorldInputDetector
    {
        public readonly LayerListener<IClickListener> ClickListeners = new LayerListener<IClickListener>();
        public readonly LayerListener<IDragListener> DragListeners = new LayerListener<IDragListener>();

        private readonly float _maxDetectDistance;
        private readonly ISelectStatus _selectStatus;

        public WorldInputDetector(ISelectStatus status, float maxDetectDistance = 1000)
        {
            _selectStatus = status;
            _maxDetectDistance = maxDetectDistance;
        }

        public void UpdateLoop(Camera camera)
        {
            if (ClickListeners.IsEmpty && DragListeners.IsEmpty) return;
            _selectStatus.UpdateStatus();

            var mousePos = _selectStatus.GetSelectPosition();
            // Pointer positions outside the screen are ignored for that frame, except that a release
            // there still stops the drags; it clicks nothing.
            var isOutside = mousePos.x < 0 || mousePos.x > Screen.width || mousePos.y < 0 || mousePos.y > Screen.height;
            if (isOutside && _selectStatus.GetSelectPhase() != SelectPhase.End) return;

            var inputData = new WorldInputData { MousePos = mousePos, Camera = camera };


            inputData = CheckSelectPhase(_selectStatus.GetSelectPhase(), inputData);

            // Raycasts happen only on Begin or End with an enabled camera; a release outside the
            // screen has already stopped drags above and ends here.
            if (isOutside || !inputData.CanCheckRaycastHit) return;

            var eventSystem = EventSystem.current;
            // The detector does not skip listeners when the pointer is over UI; it only records
            // the flag in the data they receive.
            inputData.IsOverUI = eventSystem != null && IsPointerOverUIObject(eventSystem, mousePos);

            //update clickListeners && dragListeners.
            if (inputData.IsPreStartDrag)
                this.CheckInput(DragListeners, inputData, (listener, input) => listener.StartDrag(input));
            if (inputData.IsPreClick)
                this.CheckInput(ClickListeners, inputData, (listener, input) => listener.OnClick(input));
        }

        private WorldInputData CheckSelectPhase(SelectPhase selectPhase, WorldInputData inputData)
        {
            switch (selectPhase)
            {
                case SelectPhase.Begin:
                    // With no drag listeners a press is never flagged, so Begin triggers no
                    // raycast and clicks wait for End.
                    if (!DragListeners.IsEmpty)
                        inputData.IsPreStartDrag = true;
                    break;
                case SelectPhase.Selecting:
                    //update drag status.
                    foreach (var keyValue in DragListeners)
                    foreach (var listener in keyValue.Value)
                        if (listener.IsDragging)
                            listener.DoDragging(inputData);

                    break;
                case SelectPhase.End:
                    // A release counts as a click unless some dragging listener's StopDrag returns
                    // true; every dragging listener is still stopped, because &= evaluates
                    // StopDrag each time.
                    inputData.IsPreClick = true;
                    foreach (var keyValue in DragListeners)
                    foreach (var listener in keyValue.Value)
                        if (listener.IsDragging)
                            inputData.IsPreClick &= !listener.StopDrag(inputData);
                    break;
                default:
                    break;
            }

            return inputData;
        }

        private void CheckInput<T>(LayerListener<T> dragListeners, WorldInputData input,
            Func<T, WorldInputData, bool> judgeWhetherInputHit)
        {
            foreach (var keyValue in dragListeners)
            {
                // LayerId is set before the raycast so listeners see which layer matched; the mask
                // 1 << LayerId tests only that layer, e.g. layer 8 gives mask 256.
                input.LayerId = keyValue.Key;

                if (Physics.Raycast(input.Camera.ScreenPointToRay(input.MousePos), out input.RaycastHit,
                    _maxDetectDistance, 1 << input.LayerId))
                {
                    var isNotEnd = false;
                    foreach (var listener in keyValue.Value)
                    {
                        try
                        {
                            // A listener returning true consumes the input, so no further listener
                            // on this layer or any later layer is called; a throwing listener is
                            // logged and the next one is tried.
                            isNotEnd = judgeWhetherInputHit(listener, input);
                        }
                        catch (Exception e)
                        {
                            DebugWrapper.LogException(e);
                        }

                        if (isNotEnd) break;
                    }

                    if (isNotEnd) break;
                }
            }
        }


        private bool IsPointerOverUIObject(EventSystem eventSystem, Vector3 screenPos)
        {
            var results = new List<RaycastResult>();
            eventSystem.RaycastAll(new PointerEventData(eventSystem) { position = screenPos }, results);
            // Any EventSystem raycast result, from any raycaster, counts as over UI.
            return results.Count > 0;
        }

        public static List<GameObject> GetUIObjectsOverWithPointer(Vector3 screenPos)
        {
            var eventSystem = EventSystem.current;
            if (eventSystem == null) return new List<GameObject>();

            var results = new List<RaycastResult>();
            eventSystem.RaycastAll(new PointerEventData(eventSystem) { position = screenPos }, results);
            return results.Select(x => x.gameObject).ToList();
        }
    }
}
