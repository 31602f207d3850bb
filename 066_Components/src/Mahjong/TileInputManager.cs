/*
 * Routes pointer input on the "Cards" layer to every registered ITileInputHandler, and moves the
 * touched tile while it is dragged. Hover input is polled in Update with a raycast under the
 * mouse. Press, drag and release arrive through the IDragListener methods that WorldInputManager
 * calls, and these feed OnTouchBegin, OnTouchMove and OnTouchEnd. Each handler decides for each
 * tile whether it reacts, and it can return extra attached tiles. These are merged, recorded
 * relative to the touched tile when a drag starts, and then made to follow it every frame. A
 * release inside the drop zone while canPlay is set finishes the drag, and any other release
 * cancels it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cheers;
using Components;
using static Components.App;
using Components.Attributes;
using Components.Cam;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Serialization;
using ViewComponents.Async;

namespace Mahjong
{
    [PrettyLog.Provider("Tile", "inputManager", "yellow", "white")]
    public class TileInputManager : MonoBehaviour, Components.WorldInput.IDragListener
    {
        /// <summary>
        /// Cached by the Instance getter and cleared in OnDestroy, so the next access searches the
        /// scene again.
        /// </summary>
        private static TileInputManager _instance;

        public static TileInputManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = FindObjectOfType<TileInputManager>();
                }

                return _instance;
            }
        }

        /// <summary>
        /// Goes through the Instance getter, so checking it can itself trigger the scene search.
        /// </summary>
        public static bool HasInstance => Instance != null;

        /// <summary>
        /// Counts outstanding requests to block interaction. Interaction is allowed only at zero or
        /// below, so independent callers can each block it and unblock it without overriding one
        /// another.
        /// </summary>
        [SerializeField]
        private int _interactForbidCounter;

        public bool canPlay = false;

        /// <summary>
        /// Setting true releases one block and setting false adds one. For example, two
        /// DisableInteract calls raise the counter to 2; one EnableInteract leaves it at 1, still
        /// blocked, and the second brings it to 0. Handlers get SetInteractable only when the
        /// computed state actually flips.
        /// </summary>
        public bool canInteract
        {
            get => _interactForbidCounter <= 0;
            set
            {
                var oldState = canInteract;
                _interactForbidCounter += value ? -1 : 1;
                PrettyLog.Log("canInteract: {0} ({1})", _interactForbidCounter, canInteract ? "<color=lime>true</color>" : "<color=red>false</color>");
                if (oldState != canInteract)
                {
                    ForeachHandler(_handles, (h, e) => { h.handler.SetInteractable(canInteract); });
                }
            }
        }

        /// <summary>
        /// Sets the counter to 1 and then releases it to 0, so the setter sees a transition from
        /// false to true and every handler receives SetInteractable(true) no matter what the
        /// counter was before.
        /// </summary>
        public void resetInteract()
        {
            _interactForbidCounter = 1;
            canInteract = true;
        }

        public enum InputMode
        {
            Hover,
            Touch
        }

        private bool _overridePlatformInput;
        private InputMode _overridenInputMode;

        /// <summary>
        /// Comes from the platform (touch on mobile, hover elsewhere) unless ForceInputMode has set
        /// an override, which stays in effect until RestorePlatformInputMode is called.
        /// </summary>
        public InputMode inputMode
        {
            get
            {
                if (_overridePlatformInput)
                {
                    return _overridenInputMode;
                }

                return FeatureConfig.IsMobile ? InputMode.Touch : InputMode.Hover;
            }
        }

        public void ForceInputMode(InputMode inputMode)
        {
            _overridePlatformInput = true;
            _overridenInputMode = inputMode;
        }

        public void RestorePlatformInputMode()
        {
            _overridePlatformInput = false;
        }

        /// <summary>
        /// A rect centred on (x, y) in viewport fractions, with width and height as full extents.
        /// ClampRenderersPos keeps the dragged tile's renderers inside it; the default covers the
        /// whole screen.
        /// </summary>
        [UnityEngine.SerializeField]
        private Rect dragViewportRange = new Rect(0.5f, 0.5f, 1, 1);
        [AllowNone, Header("拖拽出牌设置")]
        public TileDropZone dropZone;

        /// <summary>
        /// Lerp and slerp rates per unscaled second used by MoveAndRotateTile; dragDistanceToCam is
        /// the screen-space z depth given to ScreenToWorldPoint.
        /// </summary>
        public float dragSpeed = 30;
        public float dragAngularSpeed = 10;
        public float dragDistanceToCam = 1;
        public Vector2 dragTileOffset;
        /// <summary>
        /// In screen pixels; it is compared as a square against the squared distance from the press
        /// position.
        /// </summary>
        public float minDragDistance = 20;

        #region Handle

        /// <summary>
        /// Pairs a handler with the tiles it last reported as attached to the touched tile.
        /// </summary>
        private class Handle
        {
            public ITileInputHandler handler;
            public Tile[] attachedTiles;

            public Handle(ITileInputHandler handler)
            {
                this.handler = handler;
            }

            /// <summary>
            /// When the stored list is null or non-empty and new tiles are given, they replace it.
            /// Null or empty input stores an empty array. When the stored list is empty and the
            /// input is not, Except yields the whole input, so it replaces the list. Each of these
            /// paths ends in false, so the callers set _isAttachedDirty after every call.
            /// </summary>
            public bool DiffAndUpdateAttachedTiles(IEnumerable<Tile> tiles)
            {
                if (attachedTiles == null || attachedTiles.Length != 0)
                {
                    if (tiles != null)
                    {
                        attachedTiles = tiles.ToArray();
                        PrintAttached();
                        return false;
                    }
                }

                if (tiles == null || tiles.Count() == 0)
                {
                    attachedTiles = Array.Empty<Tile>();
                    PrintAttached();
                    return false;
                }

                var except = tiles.Except(attachedTiles);
                var same = except == null || except.Count() == 0;
                if (!same)
                {
                    attachedTiles = tiles.ToArray();
                }

                PrintAttached();
                return same;
            }

            private void PrintAttached()
            {
            }
        }

        /// <summary>
        /// Order of registration is the order in which handlers receive callbacks.
        /// </summary>
        private List<Handle> _handles = new List<Handle>();

        /// <summary>
        /// Makes this object the drag listener for the "Cards" layer; it is unregistered in
        /// OnDestroy.
        /// </summary>
        private void Awake()
        {
            WorldInputManager.RegisterLayer("Cards", this);
        }

        private void OnDestroy()
        {
            _instance = null;
            WorldInputManager.UnregisterLayer("Cards", this);
        }

        public void Register(ITileInputHandler handler)
        {
            if (FindHandle(handler) == null)
            {
                _handles.Add(new Handle(handler));
            }
        }

        public void Unregister(ITileInputHandler handler)
        {
            var handle = FindHandle(handler);
            if (handle != null)
            {
                _handles.Remove(handle);
            }
        }

        private Handle FindHandle(ITileInputHandler handler)
        {
            return _handles.FirstOrDefault(h => h.handler == handler);
        }

        /// <summary>
        /// Filtered lazily, so each enumeration asks the handlers again. A null tile or an empty
        /// registry yields no handles.
        /// </summary>
        private IEnumerable<Handle> InteractingHandles(Tile tile)
        {
            if (tile == null || _handles.Count == 0)
            {
                return Array.Empty<Handle>();
            }

            return _handles.Where(h => h.handler.IsTileInteractable(tile));
        }

        /// <summary>
        /// A subset of the interacting handles: the handler must accept the tile for both
        /// interaction and dragging.
        /// </summary>
        private IEnumerable<Handle> DraggingHandles(Tile tile)
        {
            if (tile == null || _handles.Count == 0)
            {
                return Array.Empty<Handle>();
            }

            return InteractingHandles(tile).Where(h => h.handler.IsTileDraggable(tile));
        }

        /// <summary>
        /// One argument snapshot is built for the whole pass, so every handler sees the same
        /// canInteract, canPlay, mode and drop-zone values.
        /// </summary>
        private void ForeachHandler(IEnumerable<Handle> handles, Action<Handle, InputEventArgs> action)
        {
            if (handles == null)
            {
                return;
            }

            var args = MakeArgs();
            // Copying to an array first lets a handler register or unregister during its callback
            // without breaking the loop. The try block logs any exception and moves on, so one
            // failing handler does not stop the others.
            foreach (var handle in handles.ToArray())
            {
                if (action != null)
                {
                    try
                    {
                        action(handle, args);
                    }
                    catch (Exception e)
                    {
                        DebugWrapper.LogException(e);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Input runs first, then attached tiles are moved to follow the touched tile's current
        /// transform.
        /// </summary>
        private void Update()
        {
            UpdateInput();
            UpdateAttachedTiles();
        }

        #region Input

        /// <summary>
        /// Stays at the invalid value while no press is being tracked; ResetTouchingStates puts it
        /// back.
        /// </summary>
        private Vector3 _beginTouchPosition = Utils.InvalidVector3;

        private Tile FindTile(RaycastHit hit)
        {
            return hit.collider.gameObject.GetComponentInParent<Tile>();
        }

        private InputEventArgs MakeArgs()
        {
            return new InputEventArgs()
            {
                canInteract = canInteract,
                canPlay = canPlay,
                inputMode = inputMode,
                isInDropZone = IsInDropZone
            };
        }

        /// <summary>
        /// Only hover is polled here; press and drag input arrives through the IDragListener
        /// methods.
        /// </summary>
        private void UpdateInput()
        {
            if (_handles == null || _handles.Count == 0)
            {
                return;
            }

            // While blocked, a drag in progress is cancelled for its handlers. The touched tile is
            // kept so the next press can tell whether it changed.
            if (!canInteract)
            {
                if (_isMoving)
                {
                    ForeachHandler(DraggingHandles(_touchingTile), (h, e) => { h.handler.OnDragCancel(_touchingTile, _mergedAttachedTiles, e); });
                }

                ResetTouchingStates(false);
                return;
            }

            switch (inputMode)
            {
                case InputMode.Hover:
                    if (!_isDragging)
                    {
                        ProceedHoverInput();
                    }
                    break;
            }
        }

        bool Components.WorldInput.IDragListener.IsDragging => _isDragging;

        int Components.WorldInput.IDragListener.LayerMaskOnDragging => 0;

        private Tile _touchingTile;
        private bool _isTouchingTileChanged;
        private bool _isOverUI;

        /// <summary>
        /// Rejects the press over UI or while blocked. _isOverUI is stored first because OnTouchEnd
        /// checks it later.
        /// </summary>
        bool Components.WorldInput.IDragListener.StartDrag(Vector3 mousePos, Camera camera, RaycastHit hit, bool isOverUI)
        {
            _isOverUI = isOverUI;
            if (isOverUI)
            {
                return false;
            }

            if (!canInteract)
            {
                return false;
            }

            _isDragging = true;
            OnTouchBegin(mousePos, hit);
            // A NaN start position means OnTouchBegin did not record a touch; it writes a position
            // only when the tile has at least one interacting handle.
            if (_beginTouchPosition.IsNaN())
            {
                _isDragging = false;
                return false;
            }

            if (_touchingTile == null)
            {
                OnInvalidTouch();
            }

            // The drag is accepted only when a tile was hit, and the return value tells the caller
            // whether this listener took the gesture.
            _isDragging = _touchingTile != null;
            return _isDragging;
        }

        /// <summary>
        /// While blocked, the tile is not moved; only its renderer offset is scheduled to be
        /// cleared.
        /// </summary>
        void Components.WorldInput.IDragListener.DoDragging(Vector3 mousePos, RaycastHit hit, bool isOverUI)
        {
            if (!canInteract)
            {
                ResetTileRendererPos(_touchingTile);
                return;
            }

            OnTouchMove(mousePos);
        }

        bool Components.WorldInput.IDragListener.StopDrag(Vector3 mousePos)
        {
            _isDragging = false;
            if (!canInteract)
            {
                return false;
            }

            // Captured before OnTouchEnd, which resets _isMoving, so the caller learns whether the
            // gesture was a real drag rather than a click.
            var movingOnStopDrag = _isMoving;
            OnTouchEnd();
            return movingOnStopDrag;
        }

        /// <summary>
        /// Casts up to 10 units from the main camera under the mouse, against the "Cards" layer
        /// only.
        /// </summary>
        private void ProceedHoverInput()
        {
            var oldTouchingTile = _touchingTile;
            Tile tile = null;
            RaycastHit hit;
            var camera = Camera.main;
            if (camera != null)
            {
                var ray = camera.ScreenPointToRay(Input.mousePosition);
                var touchLayer = LayerMask.GetMask("Cards");

                if (Physics.Raycast(ray, out hit, 10, touchLayer))
                {
                    tile = FindTile(hit);
                }
            }

            // Losing the tile sends OnMouseLeave with no next tile, drops the attached tiles and
            // clears the touch.
            if (tile == null && oldTouchingTile != null)
            {
                ForeachHandler(InteractingHandles(_touchingTile), (h, e) => { h.handler.OnMouseLeave(_touchingTile, _mergedAttachedTiles, null, e); });
                ResetAttachedTiles();
                _touchingTile = null;
                return;
            }

            _touchingTile = tile;
            _isTouchingTileChanged = oldTouchingTile != _touchingTile;
            var handles = InteractingHandles(_touchingTile);
            var invalidHandler = false;
            // When the tile changes, the leave callback goes to the handles that accept the new
            // tile, passing the old tile, that handle's attached tiles and the tile now entered.
            if (_isTouchingTileChanged)
            {
                ForeachHandler(handles, (h, e) => { h.handler.OnMouseLeave(oldTouchingTile, h.attachedTiles, _touchingTile, e); });
            }
            else
            {
                invalidHandler = true;
            }

            // OnMouseEnter fires once for each tile change, and not on a frame where the button
            // goes down. Hovering the same tile again sets invalidHandler, which skips it.
            if (!Input.GetMouseButtonDown(0) && !invalidHandler)
            {
                ForeachHandler(handles, (h, e) =>
                {
                    h.handler.OnMouseEnter(tile, out var attached, e);
                    if (!h.DiffAndUpdateAttachedTiles(attached))
                    {
                        _isAttachedDirty = true;
                    }
                });
                UpdateMergedAttachedTiles();
            }
        }

        private bool _isDragging;

        /// <summary>
        /// A press on a different tile first cancels any drag on the old one and clears its
        /// attached tiles and touch state.
        /// </summary>
        private void OnTouchBegin(Vector3 touchPos, RaycastHit hit)
        {
            var tile = FindTile(hit);
            _isTouchingTileChanged = tile != _touchingTile;
            if (_isTouchingTileChanged)
            {
                ForeachHandler(DraggingHandles(_touchingTile), (h, e) => { h.handler.OnDragCancel(_touchingTile, h.attachedTiles, e); });
                ResetAttachedTiles();
                ResetTouchingStates(true);
            }

            _touchingTile = tile;
            var handles = InteractingHandles(_touchingTile);
            var interactingHandleCount = handles.Count();
            // _touchingTile is already set when this returns, so a later release still refers to
            // the pressed tile.
            if (interactingHandleCount == 0)
            {
                PrettyLog.Log("No interacting handles for TouchBegin");
                return;
            }

            // Attached tiles reported here are only marked dirty; the merged list is rebuilt when
            // movement starts in OnTouchMove.
            if (_touchingTile)
            {
                _beginTouchPosition = touchPos;
                _isMoving = false;
                ForeachHandler(handles, (h, e) =>
                {
                    h.handler.OnTouchBegin(_touchingTile, out var attached, e);
                    if (!h.DiffAndUpdateAttachedTiles(attached))
                    {
                        _isAttachedDirty = true;
                    }
                });
            }
        }

        private bool _isMoving;

        /// <summary>
        /// With minDragDistance 20, a move of (12, 16) pixels gives 144 + 256 = 400, which reaches
        /// 20² = 400 and starts the drag.
        /// </summary>
        private bool IsMoveStarted(Vector3 touchPos)
        {
            return (touchPos - _beginTouchPosition).sqrMagnitude >= minDragDistance * minDragDistance;
        }

        /// <summary>
        /// The distinct union of all handles' attached tiles. It is rebuilt only when
        /// _isAttachedDirty is set.
        /// </summary>
        private Tile[] _mergedAttachedTiles;

        private void OnTouchMove(Vector3 touchPos)
        {
            var dragHandles = DraggingHandles(_touchingTile);

            var dragHandlesCount = dragHandles.Count();

            if (dragHandlesCount == 0)
            {
                return;
            }

            // Crossing the threshold happens once per press. It fires OnDragStart, merges the
            // attached tiles and records their offsets from the touched tile at that moment.
            if (!_isMoving)
            {
                _isMoving = IsMoveStarted(touchPos);
                if (_isMoving)
                {
                    ForeachHandler(dragHandles, (h, e) => { h.handler.OnDragStart(_touchingTile, h.attachedTiles, e); });
                    UpdateMergedAttachedTiles();
                    InitAttachedTiles();
                }
            }

            if (_isMoving)
            {
                // The renderer position is clamped while the logical position is not. Both then
                // get the same z and offset, so they compare equal unless the clamp moved them,
                // and only then is a second world point computed.
                var renderersPos = ClampRenderersPos(touchPos);
                touchPos = SetTilePosOffset(touchPos);
                renderersPos = SetTilePosOffset(renderersPos);

                var activeCamera = CameraManager.CurrentInstance.CurrentMainCamera;

                var tilePos = activeCamera.ScreenToWorldPoint(touchPos);
                // Aims the tile's forward axis at the camera; MoveAndRotateTile slerps towards
                // this.
                var tileRot = Quaternion.LookRotation(activeCamera.transform.position - _touchingTile.transform.position);
                var renderersWorldPos = renderersPos != touchPos ? activeCamera.ScreenToWorldPoint(renderersPos) : tilePos;
                MoveAndRotateTile(_touchingTile, tilePos, tileRot, renderersWorldPos);

                // Setting IsInDropZone also pushes the state to the drop zone on every move, not
                // only when it changes.
                if (dropZone)
                {
                    IsInDropZone = dropZone.CheckInbound(_touchingTile);
                }

                ForeachHandler(dragHandles, (h, e) => { h.handler.OnDragging(_touchingTile, h.attachedTiles, e); });
            }

            // Replaces z with the camera distance, so ScreenToWorldPoint places the tile at a
            // fixed depth in front of the camera.
            Vector3 SetTilePosOffset(Vector3 pos)
            {
                pos.z = dragDistanceToCam;
                pos.x += dragTileOffset.x;
                pos.y += dragTileOffset.y;
                return pos;
            }
        }

        private bool _isInDropZone;

        /// <summary>
        /// Forced to false when there is no drop zone. Otherwise each set tells the drop zone about
        /// the touched tile and the merged attached tiles.
        /// </summary>
        private bool IsInDropZone
        {
            get => _isInDropZone;
            set
            {
                if (dropZone == null)
                {
                    _isInDropZone = false;
                    return;
                }

                _isInDropZone = value;
                dropZone.SetTileState(_touchingTile, _mergedAttachedTiles, _isInDropZone);
            }
        }

        /// <summary>
        /// A release without movement counts as a click; a release after movement finishes or
        /// cancels the drag.
        /// </summary>
        private void OnTouchEnd()
        {
            if (!_isMoving)
            {
                // A press that began over UI returns here before any click handling or state
                // reset.
                if (_isOverUI)
                {
                    return;
                }

                ForeachHandler(InteractingHandles(_touchingTile), (h, e) => { h.handler.OnClick(_touchingTile, h.attachedTiles, _isTouchingTileChanged, e); });
                PrettyLog.Log("Click: {0}", _touchingTile);
                _touchingTile.OnClick?.Invoke();
                // The tile is kept, so a second click on it reports the tile as unchanged to
                // OnClick handlers.
                ResetTouchingStates(false);
                return;
            }
            else
            {
                // Both the drop zone and canPlay are needed. A drop outside the zone, or while
                // canPlay is false, is sent to handlers as a cancel.
                var isFinished = IsInDropZone && canPlay;
                ForeachHandler(DraggingHandles(_touchingTile), (h, e) =>
                {
                    if (isFinished)
                    {
                        h.handler.OnDragFinish(_touchingTile, h.attachedTiles, e);
                    }
                    else
                    {
                        h.handler.OnDragCancel(_touchingTile, h.attachedTiles, e);
                    }
                });

                // On finish, the attached tiles are released when the push-back tween completes;
                // on cancel they are released at once.
                if (isFinished)
                {
                    PlayDragFinish();
                }
                else
                {
                    ResetAttachedTiles();
                }
            }


            ResetTouchingStates(true);
        }

        /// <summary>
        /// Clears the touch state, including the touching tile, before running the cancel pass.
        /// </summary>
        private void OnInvalidTouch()
        {
            ResetTouchingStates(true);
            ForeachHandler(DraggingHandles(_touchingTile), (h, e) => { h.handler.OnDragCancel(default, default, e); });
        }

        /// <summary>
        /// Also clears the drop-zone state and kills tweens on the tile when it is cleared. Passing
        /// false keeps the tile for comparison on the next press.
        /// </summary>
        private void ResetTouchingStates(bool clearTouchingTile)
        {
            ResetTileRendererPos(_touchingTile);
            IsInDropZone = false;
            _beginTouchPosition = Utils.InvalidVector3;
            _isMoving = false;
            if (_touchingTile != null && clearTouchingTile)
            {
                _touchingTile.DOKill();
                _touchingTile = null;
            }
        }

        #endregion

        #region AttachedTiles

        [Serializable]
        private struct TileTransform
        {
            public Tile tile;

            public Vector3 position;

            public Quaternion rotation;
            public Vector3 scale;
        }

        /// <summary>
        /// Each entry holds an attached tile's position, rotation and per-axis scale ratio in the
        /// touched tile's local frame, recorded by InitAttachedTiles.
        /// </summary>
        private TileTransform[] _attachedRelativeTransforms;
        private bool _isAttachedDirty;

        /// <summary>
        /// Skips rebuilding unless something marked it dirty. Handles with a null list are left
        /// out, and a tile reported by several handles appears once.
        /// </summary>
        private void UpdateMergedAttachedTiles()
        {
            if (!_isAttachedDirty)
            {
                return;
            }

            _mergedAttachedTiles = _handles.Where(h => h.attachedTiles != null).SelectMany(h => h.attachedTiles).Distinct().ToArray();
            _isAttachedDirty = false;
        }

        private void InitAttachedTiles()
        {
            _attachedRelativeTransforms = null;
            if (_mergedAttachedTiles == null || _mergedAttachedTiles.Length == 0)
            {
                return;
            }

            _attachedRelativeTransforms = new TileTransform[_mergedAttachedTiles.Length];
            for (int i = 0; i < _mergedAttachedTiles.Length; i++)
            {
                var t = _mergedAttachedTiles[i].transform;
                var trg = _touchingTile.transform;

                // For example, an attached tile with localScale 2 on a touched tile with
                // localScale 1 records a scale ratio of 2 on each axis.
                var tileTransform = new TileTransform()
                {
                    tile = _mergedAttachedTiles[i],
                    position = trg.InverseTransformPoint(t.position),
                    rotation = Quaternion.Inverse(trg.rotation) * t.rotation,
                    scale = new Vector3(t.localScale.x / trg.localScale.x, t.localScale.y / trg.localScale.y, t.localScale.z / trg.localScale.z),
                };

                _attachedRelativeTransforms[i] = tileTransform;
            }
        }

        /// <summary>
        /// Runs every frame while a touched tile and recorded offsets exist, so attached tiles keep
        /// following the touched tile after input ends until ResetAttachedTiles clears the offsets.
        /// </summary>
        private void UpdateAttachedTiles()
        {
            if (_touchingTile == null || _mergedAttachedTiles == null || _mergedAttachedTiles.Length == 0 || _attachedRelativeTransforms == null || _attachedRelativeTransforms.Length == 0)
            {
                return;
            }

            for (int i = 0; i < _mergedAttachedTiles.Length; i++)
            {
                var trans = _attachedRelativeTransforms[i];
                var trg = _touchingTile.transform;
                var tile = trans.tile.transform;
                var newPos = trg.TransformPoint(trans.position);
                var newRot = trg.rotation * trans.rotation;
                var newScale = new Vector3(trg.localScale.x * trans.scale.x, trg.localScale.y * trans.scale.y, trg.localScale.z * trans.scale.z);
                // The attached tile's renderers are placed at its own target position, so they get
                // no separate clamp.
                MoveAndRotateTile(trans.tile, newPos, newRot, newPos);
                // A new 0.1 second scale tween is started each frame towards the touched tile's
                // scale times the recorded ratio.
                tile.DOScale(newScale, 0.1f);
            }
        }

        /// <summary>
        /// Marks the merged list dirty so that the next merge rebuilds it from the handles' now
        /// empty lists.
        /// </summary>
        private void ResetAttachedTiles()
        {
            foreach (var handle in _handles)
            {
                handle.attachedTiles = Array.Empty<Tile>();
            }

            _mergedAttachedTiles = null;
            _isAttachedDirty = true;
            _attachedRelativeTransforms = null;
            ResetTileRendererPos(_touchingTile);
        }

        #endregion

        #region Util

        /// <summary>
        /// Undoes the renderer offset set by MoveAndRotateTile. Waiting for the end of the frame
        /// lets this frame's moves finish before the offset is zeroed.
        /// </summary>
        private async void ResetTileRendererPos(Tile tile)
        {
            if (tile == null)
            {
                return;
            }

            await new WaitForEndOfFrame();
            tile.RenderersRoot.localPosition = Vector3.zero;
        }

        /// <summary>
        /// With the default rect and a 1920 pixel wide screen, x is clamped to 0..1920. A rect of
        /// width 0.5 centred at 0.5 gives 480..1440. z is left at 0 and set later by
        /// SetTilePosOffset.
        /// </summary>
        private Vector3 ClampRenderersPos(Vector3 touchPos)
        {
            var renderersPos = Vector3.zero;
            renderersPos.x = Mathf.Clamp(touchPos.x, (dragViewportRange.x - dragViewportRange.width / 2) * Screen.width, (dragViewportRange.x + dragViewportRange.width / 2) * Screen.width);
            renderersPos.y = Mathf.Clamp(touchPos.y, (dragViewportRange.y - dragViewportRange.height / 2) * Screen.height, (dragViewportRange.y + dragViewportRange.height / 2) * Screen.height);
            return renderersPos;
        }

        private void MoveAndRotateTile(Tile tile, Vector3 toPos, Quaternion toRot, Vector3 renderersPos)
        {
            var trans = tile.transform;
            // The lerp factor is dragSpeed times the frame time, about 30 × 0.016 = 0.48 at 60
            // fps, so the tile covers roughly half the remaining gap each frame. Unscaled time
            // keeps dragging working when timeScale is 0.
            trans.position = Vector3.Lerp(trans.position, toPos, dragSpeed * Time.unscaledDeltaTime);
            // Renderers jump straight to their target while the transform eases, which lets the
            // visible tile stay in the clamped area.
            tile.RenderersRoot.position = renderersPos;
            trans.rotation = Quaternion.Slerp(trans.rotation, toRot, dragAngularSpeed * Time.unscaledDeltaTime);
        }

        #endregion

        #region DragFinish

        private void PlayDragFinish()
        {
            if (_touchingTile == null)
            {
                return;
            }

            // The drag turns the tile's forward axis towards the camera, so moving 0.1 units along
            // -forward pushes the tile back from the camera over 0.2 seconds.
            var target = _touchingTile.transform.position - _touchingTile.transform.forward * 0.1f;
            _touchingTile.transform.DOMove(target, 0.2f).SetEase(Ease.InCubic).OnComplete(() => { ResetAttachedTiles(); });
        }

        #endregion

        #region DebugWindow

        [ClickMe]
        public void EnableInteract()
        {
            canInteract = true;
        }

        [ClickMe]
        public void DisableInteract()
        {
            canInteract = false;
        }

        /// <summary>
        /// Writes the counter directly, so handlers receive no SetInteractable call even if the
        /// state flips.
        /// </summary>
        [ClickMe]
        public void ResetInteractState()
        {
            _interactForbidCounter = 0;
        }

        #endregion
    }
}
