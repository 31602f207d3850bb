/*
 * Turns pointer presses on the block layer into swap requests. Moving the pointer a full cell from
 * the press point publishes one BlockDragEvent for the pressed block toward the dominant direction
 * and ends the press. A press released before that counts as a tap, which focuses the tapped block
 * or, if a different adjacent block is focused, asks to swap the focused block toward it. Focus
 * changes go out as BlockFocusEvent, and presses are refused while the latest config forbids
 * dragging.
 */
using Components.EventHubSystem;
using Components.Game.MatchThree.Events;
using Components.Game.MatchThree.LevelData;
using Components.Game.MatchThree.View.Config;
using Components.UserInput.WorldDetector;
using Components.UserInput.WorldDetector.View;
using UnityEngine;

namespace Components.Game.MatchThree.View.UserInput
{
    public class BlockDragEventView : MonoBehaviour, IDragListener, IEventListenerInScene
    {
        private WorldInputDetector Detector => WorldInputView.WorldInputDetector;

        [SerializeField]
        private int BlockLayer;

        [SerializeField]
        private LevelMapViewConfig LevelMapViewConfig;

        private DragStatus<BlockView> _dragStatus;

        private BlockDragEventConfig _config;

        bool IDragListener.IsDragging => _dragStatus != null;

        private bool CanDrag => _config?.CanDrag ?? false;

        private IEventHubForScene _eventHub;
        private BlockView _lastBeforeDragBlock;

        public void RegisterEventHub(IEventHubForScene hub)
        {
            _eventHub = hub;
            hub.Register<BlockDragEventConfig>(UpdateData);
        }

        public void UpdateData(BlockDragEventConfig config)
        {
            _config = config;
            // Dropping the drag state makes DoDragging and StopDrag ignore a press already in
            // progress.
            if (!config.CanDrag)
            {
                _dragStatus = null;
            }
        }

        
        public void Awake()
        {
            Detector.DragListeners.RegisterLayer(BlockLayer, this);
        }

        public void OnDestroy()
        {
            Detector.DragListeners.UnregisterLayer(BlockLayer, this);
        }

        private BlockView _lastBlock;

        private BlockView LastBlock
        {
            get
            {
                return _lastBlock;
            }
            // Every assignment, even of the same block, publishes focus: shown at the block's
            // position, or hidden when null.
            set
            {
                _lastBlock = value;
                bool isActive = value != null;
                Vector3 position = value == null ?  Vector3.zero : value.transform.position;
                _eventHub.Publish(new BlockFocusEvent() {IsShow = isActive, Position = position});
            }
        }

        bool IDragListener.StartDrag(WorldInputData data)
        {
            if (!CanDrag || data.IsOverUI)
                return false;

            // Searched on the hit collider's object and its parents; a hit with no BlockView is
            // left unclaimed.
            _lastBeforeDragBlock = data.RaycastHit.collider.transform.GetComponentInParent<BlockView>();
            if (_lastBeforeDragBlock == null)
                return false;
            
            _dragStatus = new DragStatus<BlockView>(_lastBeforeDragBlock, data, 5f);
            return true;
        }

        void IDragListener.DoDragging(WorldInputData data)
        {
            if (_dragStatus == null)
            {
                return;
            }
            
            // Example with MapUnitSize 10: a world offset of (12, 0, -3) becomes cell offset (1,
            // 0) and direction right, while (8, 0, -9) becomes (0, 0) and the press keeps going.
            if (_dragStatus.CheckPreDragToStartDrag(data.MousePos) || _dragStatus.IsDragging)
            {
                Vector3 positionOffset = _dragStatus.CalWorldOffset(data.MousePos);
                
                // 判定鼠标相对地图的坐标
                Vector2Int coordinateOffset = LevelMapViewConfig.GetFloor2DCoordinate(positionOffset);

                if (coordinateOffset != Vector2Int.zero)
                {
                    BlockDragEvent blockDragEvent = new BlockDragEvent()
                    {
                        Block = _dragStatus.DragObj.Block,
                        Direction = LevelMapViewConfig.GetDirection(coordinateOffset)
                    };
                    // Clearing focus and drag state means one press sends at most one event, and
                    // StopDrag then ignores it.
                    _lastBeforeDragBlock = null;
                    LastBlock = null;
                    _eventHub.Publish(blockDragEvent);
                    _dragStatus = null;
                }
            }
        }

        bool IDragListener.StopDrag(WorldInputData data)
        {
            if (_dragStatus == null)
            {
                return false;
            }

            // lastBeforeDragBlock上次拖拽之前的Block
            // lastBlock上次拖拽的Block
            if (_lastBeforeDragBlock != null)
            {
                if (LastBlock != null && LastBlock != _lastBeforeDragBlock)
                {
                    // Whole-number coordinates at distance 1 or less are orthogonal neighbours,
                    // since diagonals are about 1.41 apart. Example: focused (2, 3) and tapped (3,
                    // 3) send the focused block with direction (1, 0); tapped (3, 4) moves focus
                    // instead.
                    if (Vector2.Distance(LastBlock.Block.Coordinate, _lastBeforeDragBlock.Block.Coordinate) <= 1)
                    {
                        BlockDragEvent blockDragEvent = new BlockDragEvent()
                        {
                            Block = LastBlock.Block,
                            Direction = _lastBeforeDragBlock.Block.Coordinate - LastBlock.Block.Coordinate
                        };
                        _eventHub.Publish(blockDragEvent);
                        LastBlock = null;
                    }
                    else
                    {
                        LastBlock = _lastBeforeDragBlock;
                    }
                }
                else
                {
                    // No focus yet, or the focused block tapped again: focus is set to the tapped
                    // block and sent again.
                    LastBlock = _lastBeforeDragBlock;
                }
            }
            
            _lastBeforeDragBlock = null;
            _dragStatus = null;
            return true;
        }
    }
}
