/*
 * Keeps one player's row of mahjong tiles: the ordered tile list, the meld groups formed from it,
 * and the pose each tile should take. Layout runs in two steps. CalcTileTransforms walks _tiles
 * left to right, adding up an x offset and caching a target transform per slot along with the
 * total width. DoArrangeTiles then centres the row and moves every tile that is not excluded,
 * either directly or inside one DOTween sequence. Selection, noted tiles, drawn tiles and eat/gang
 * plans are shared lists that only the layout pass reads, so changes to them show once
 * ArrangeTiles runs. Pointer callbacks from the tile input manager drive selection, plan choice
 * and the discard, eat and gang events; only the south-facing hand registers for them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Common;
using GameBase;
using MahjongGames.Common.Tiles.Theme;
using MoreMountains.NiceVibrations;
using UnityEngine;

namespace Mahjong {
    public class TileHand : MonoBehaviour, ITileInputHandler, ITileThemeConsumer {
        // ———————————— Layout ———————————— 
        public float LaidAngleOffset; // 在放倒基础角度上的偏移角度
        /// <summary>
        /// Drives isSelf (South) and, together with WINHAND, whether standing tiles get the
        /// SelfXAngle tilt in CalcTileRotation. It is also written to each tile added by AddTile.
        /// </summary>
        public WindDirection localDirection;
        /// <summary>
        /// Decides three things: where AddTile inserts new tiles, on which side of a group the XGap
        /// is added during layout, and whether SortTiles orders group ids ascending or descending.
        /// </summary>
        public bool isGroupOnRight;
        [Tooltip("是否可以拖拽排序")]
        public bool canDragOrder;

        // ———————————— Extend Layout ———————————— 
        public float SelfXAngle = -50.0f;
        /// <summary>
        /// Added to the local position of every loose tile whose Status is Laid; baseOffset below
        /// is added to every loose tile.
        /// </summary>
        public Vector3 laidOffset = new Vector3(0, 0, 0.015f);
        public Vector3 baseOffset;

        /// <summary>
        /// Only used when CreateHand gets no codes; a non-empty codes array overwrites it with its
        /// length.
        /// </summary>
        public int tileCount = 13;
        /// <summary>
        /// Gap width is TileSize.x times this ratio. For example, a tile width of 1 and 0.3 give a
        /// 0.3 gap after (or before) each group and before the first drawn tile.
        /// </summary>
        public float gapRatio = 0.3f; // group gap
        /// <summary>
        /// A selected tile is lifted TileSize.y times this ratio along its standing up axis; a
        /// noted tile is lifted half that, and the collider offset follows the same amounts.
        /// </summary>
        public float selectOffsetRatio = 0.5f; // selected tile offset distance
        public float selectAnimDuration = 0.05f;
        
        /// <summary>
        /// A selected tile is scaled by this factor and also takes that much more room in the row,
        /// so its neighbours shift apart.
        /// </summary>
        [SerializeField]
        [Tooltip("选中的牌变大的比例")]
        private float selectedScale = 1.2f; // selected tile scale
        /// <summary>
        /// Multiplies the manager's tile size for every spacing value and the final tile scale;
        /// SetLayout overwrites it.
        /// </summary>
        [SerializeField]
        [Tooltip("麻将基础缩放系数。其它计算都在这个参数的基础上进行。")]
        public float tileScale = 1.0f;

        /// <summary>
        /// Order matters: the index of a tile here is its layout slot and its sibling index. After
        /// SortTiles, the tiles of each group sit next to each other.
        /// </summary>
        [SerializeField]
        private List<Tile> _tiles = new List<Tile>();
        /// <summary>
        /// 选中的牌<br/>
        /// Note: 最后选中的那张牌在末尾
        /// </summary>
        private readonly List<Tile> _selectedTiles = new List<Tile>();
        /// <summary>
        /// Every distance below is derived from this, so changing tileScale changes gaps, lifts and
        /// the row width together.
        /// </summary>
        private Vector3 TileSize => TileManager.Instance.TileSize * tileScale;
        private float XGap => TileSize.x * gapRatio;
        private float SelectYOffset => TileSize.y * selectOffsetRatio;
        /// <summary>
        /// While any eat plan exists, GetRelatedTiles and IsTileInteractable only accept tiles that
        /// belong to a plan; eat plans are checked before gang plans.
        /// </summary>
        private bool IsEating => _eatPlanTiles.Count > 0;
        private bool IsGangBuing => _gangbuPlanTiles.Count > 0;
        /// <summary>
        /// Tiles just drawn: in layout, a gap goes before the first tile of a drawn run, and
        /// sorting puts them after the others. SortAndArrange empties the list.
        /// </summary>
        private List<Tile> _drawnTiles = new List<Tile>();
        private readonly List<TileGroup> _groups = new List<TileGroup>();
        /// <summary>
        /// Filled through NoteTiles, which picks one loose tile per requested code; layout raises
        /// these tiles by half the selection lift.
        /// </summary>
        private List<Tile> _notedTiles = new List<Tile>();
        public List<Tile> NotedTiles => _notedTiles;
        /// <summary>
        /// One entry per eat plan, holding the noted tiles whose codes appear in that plan. Plans
        /// that share a code share the same Tile object.
        /// </summary>
        private List<Tile[]> _eatPlanTiles = new List<Tile[]>();
        /// <summary>
        /// Pairs a gang kind with the noted tiles that make it up, so the kind can be reported when
        /// those tiles are decided.
        /// </summary>
        class GangBuTiles {
            public GangInfo.Type type;
            public Tile[] tiles;
        }
        private List<GangBuTiles> _gangbuPlanTiles = new List<GangBuTiles>();
        /// <summary>
        /// Set as a side effect of GetRelatedTiles when the hovered tile belongs to a gang plan,
        /// then passed to onGangBu by DecideTiles.
        /// </summary>
        private GangInfo.Type _selectedGangBuType = GangInfo.Type.None; // 当前指定的杠牌类型

        /// <summary>
        /// DoArrangeTiles leaves these tiles where they are. The drag handlers fill and empty the
        /// list, and UnselectTiles keeps these tiles selected unless forced.
        /// </summary>
        private List<Tile> _arrangeIgnoreTiles = new List<Tile>(); // 排列时，忽略这些牌
        /// <summary>
        /// Index into the full _tiles list, not into the loose tiles; -1 means no insert slot,
        /// which MoveTileTo ignores.
        /// </summary>
        private int _curInsertIndex = -1; // 当前插牌排序位置
        /// <summary>
        /// Kept parallel to _tiles by index; PlaceTile reads entry i for slot i. With recalculate
        /// false, the positions computed at the last full pass are reused.
        /// </summary>
        private List<TileTransform> _calculatedTileTransforms; // 上次排列时按宽度等算出来的目标位置
        /// <summary>
        /// Total advance of the last layout pass, including gaps; CalculateStartPos uses it to
        /// centre the row.
        /// </summary>
        private float _width; // 上次排列的宽度
        /// <summary>
        /// Only the self hand registers for input, gets interactable tiles and uses the tilted
        /// standing rotation.
        /// </summary>
        public bool isSelf => localDirection == WindDirection.South;
        /// <summary>
        /// One shared sequence per arrange call; PrepareMoveTween kills the previous one before
        /// building the next.
        /// </summary>
        private Sequence _moveTween;

        private Hands _parent; // 父容器
        private Hands Parent {
            get {
                if (_parent == null) {
                    _parent = transform.parent.GetComponent<Hands>();
                }
                return _parent;
            }
        }

        /// <summary>
        /// Optional; SetInsertMarker and ClearInsertMarker do nothing while it is unassigned.
        /// </summary>
        [Components.Attributes.AllowNone] [SerializeField]
        private Transform _insertMarker; // 插牌位置标记

        /// <summary>
        /// Registers only when an input manager already exists and this is the self hand; the
        /// insert marker starts hidden.
        /// </summary>
        private void Start() {
            if (TileInputManager.HasInstance && isSelf) {
                TileInputManager.Instance.Register(this);
            }
            ClearInsertMarker();
        }

        /// <summary>
        /// Mirrors the registration in Start, under the same two conditions.
        /// </summary>
        private void OnDestroy() {
            if (TileInputManager.HasInstance && isSelf) {
                TileInputManager.Instance.Unregister(this);
            }
        }

        // ———————————— Create Functionality ———————————— 

        public IEnumerable<Tile> tiles => _tiles;
        /// <summary>
        /// Lazily evaluated, so it reflects GroupId at the moment it is enumerated. Tiles reserved
        /// with -1 during picking are excluded as well.
        /// </summary>
        public IEnumerable<Tile> UngroupedTiles => _tiles.Where(t => t.GroupId == 0);
        public IEnumerable<TileGroup> Groups => _groups;

        /// <summary>
        /// 最近一次出牌决策的牌
        /// </summary>
        public Tile lastDiscardDecision { get; private set; }

        /// <summary>
        /// Kept in a field so that AddTile can apply the current state to tiles that join later.
        /// </summary>
        private bool _isReadyToWin;
        /// <summary>
        /// The setter pushes the flag to every tile currently held; RemoveTile switches the effect
        /// off for a leaving tile.
        /// </summary>
        public bool IsReadyToWin {
            get => _isReadyToWin;
            set {
                _isReadyToWin = value;
                foreach (var tile in _tiles) {
                    tile.ToggleWinReadyFx(_isReadyToWin);
                }
            }
        }

        /// <summary>
        /// Uses DestroyImmediate outside play mode because the context-menu entry can run in the
        /// editor, where Destroy is not allowed.
        /// </summary>
        [ContextMenu("Clear")]
        public void Clear() {
            foreach (var tile in _tiles) {
                if (tile != null) {
                    var go = tile.gameObject;
                    if (Application.isPlaying) {
                        Destroy(go);
                    } else {
                        DestroyImmediate(go);
                    }
                }
            }
            _tiles.Clear();
            _groups.Clear();
        }

        /// <summary>
        /// Re-lays the hand without animation only when it already has tiles, so a layout change
        /// before dealing does no work.
        /// </summary>
        public void SetLayout(HandLayout layout) {
            tileScale = layout.scale;
            gapRatio = layout.groupMargin;
            laidOffset = layout.laidOffset;
            baseOffset = layout.baseOffset;
            if (_tiles.Count > 0) {
                ArrangeTiles(false);
            }
        }

        /// <summary>
        /// Passes null codes, so tiles keep the code InstantiateTile gives them; interaction is
        /// switched on only for the self hand.
        /// </summary>
        public void CreateHand(bool isAnim = true) {
            CreateHand(null, isAnim);
            if (isSelf) {
                SetTilesInteractable(_tiles, true);
            }
        }
        
        /// <summary>
        /// With codes, the hand gets exactly codes.Length tiles with those codes; with null or
        /// empty codes it gets tileCount tiles and no code is assigned. Each tile is named by its
        /// index.
        /// </summary>
        public void CreateHand(int[] codes, bool isAnim) {
            if (codes != null && codes.Length > 0) {
                tileCount = codes.Length;
            }
            Clear();
            IsReadyToWin = false;
            
            // Every new tile starts standing, so the first arrange lays the whole row out as a
            // standing hand.
            for (int i = 0; i < tileCount; i++) {
                var tile = InstantiateTile();
                tile.Status = TileStatus.Stand;
                tile.name = i.ToString();
                if (codes != null) {
                    tile.Code = codes[i];
                }
                _tiles.Add(tile);
            }

            // Moves the freshly parented tiles onto this hand's layer so they render and raycast
            // with it.
            gameObject.SetLayerRecursively(gameObject.layer);
            ArrangeTiles(isAnim);
        }

        /// <summary>
        /// SetParent with worldPositionStays false keeps the tile's local values, so it starts
        /// relative to the hand until ArrangeTiles places it.
        /// </summary>
        private Tile InstantiateTile() {
            var tile = TileManager.Instance.InstantiateTile();
            tile.transform.SetParent(this.transform, false);
            return tile;
        }

        /// <summary>
        /// Both plan resets skip arranging so that the final UnselectTiles call performs at most
        /// one layout pass.
        /// </summary>
        public void ResetInteractiveStates(bool needArrange) {
            SetEatPlans(null, false, false);
            SetGangBuPlan(null, false, false);
            UnselectTiles(needArrange);
        }

        private void SetTilesInteractable(IEnumerable<Tile> tiles, bool interactable) {
            foreach (var tile in tiles) {
                SetTileInteractable(tile, interactable);
            }
        }

        /// <summary>
        /// Non-self hands always get false here, whatever is requested.
        /// </summary>
        private void SetTileInteractable(Tile tile, bool interactable) {
            tile.Interactable = (interactable && isSelf);
        }

        // 有碰也有牌墙的时候，排序时是反的！
        public void AddTile(Tile tile) {
            // Groups on the left: the tile is appended. Groups on the right: it goes just before
            // the first grouped tile so loose tiles stay ahead of the groups, or at the end if
            // there are no groups. Nothing is re-laid here.
            if (!isGroupOnRight) {
                _tiles.Add(tile); // 先添加到末尾，再由Arrange做后续工作。
            } else {
                int index = _tiles.FindIndex((t) => t.GroupId > 0);
                if (index < 0) {
                    _tiles.Add(tile);
                } else {
                    _tiles.Insert(index, tile);
                }
            }
            // worldPositionStays true keeps the tile where it currently is in the world, so the
            // next arrange can move it in from there.
            tile.transform.SetParent(this.transform, true);
            tile.atWind = this.localDirection;

            SetTileInteractable(tile, true);
            tile.ToggleWinReadyFx(IsReadyToWin);
        }

        /// <summary>
        /// Clears lastDiscardDecision if it points at this tile, and turns off interaction and the
        /// win-ready effect; the tile is not reparented or destroyed.
        /// </summary>
        public void RemoveTile(Tile tile) {
            if (tile == lastDiscardDecision) {
                lastDiscardDecision = null;
            }
            _tiles.Remove(tile);
            SetTileInteractable(tile, false);
            tile.ToggleWinReadyFx(false);
        }

        [ContextMenu("Unselect All")]
        public void UnselectTiles(bool needArrange = true, bool forceUnselectAll = false) {
            // Tiles in _arrangeIgnoreTiles, which are being dragged, stay selected unless
            // forceUnselectAll empties that list first. If every selected tile is ignored, the
            // method returns before arranging.
            if (_selectedTiles == null || _selectedTiles.Count == 0) return;
            if (forceUnselectAll) {
                _arrangeIgnoreTiles.Clear();
            }
            if (_arrangeIgnoreTiles == null || _arrangeIgnoreTiles.Count == 0) {
                _selectedTiles.Clear();
            } else {
                var targetTiles = _selectedTiles.Except(_arrangeIgnoreTiles).ToArray();
                if (targetTiles.Length == 0) return;
                foreach (var t in targetTiles) {
                    _selectedTiles.Remove(t);
                }
            }
            
            if (needArrange) {
                ArrangeTiles(true);
            }
        }

        /// <summary>
        /// Returns at once if every given tile is already selected, which avoids repeated haptics
        /// and re-layout while hovering the same tiles. Only standing tiles are added to the
        /// selection.
        /// </summary>
        public void SelectTiles(IEnumerable<Tile> tiles) {
            if (IsExactSelected(tiles)) return;
            
            MMVibrationManager.Haptic(HapticTypes.LightImpact);
            UnselectTiles(false);
            foreach (var tile in tiles) {
                if (tile.Status == TileStatus.Stand) {
                    _selectedTiles.Add(tile);
                }
            }
            ArrangeTiles(true);
        }

        /// <summary>
        /// This is a subset test: with {A, B} selected, asking for {A} already counts as selected.
        /// </summary>
        private bool IsExactSelected(IEnumerable<Tile> tiles) {
            return tiles.All(t => _selectedTiles.Contains(t));
        }

        public bool IsTileSelected(Tile tile) {
            return _selectedTiles.Contains(tile);
        }

        /// <summary>
        /// Ignored unless every tile is currently selected. Priority is gang plan, then eat plan,
        /// then a single-tile discard; for a gang, only the first tile's code and the gang kind
        /// chosen on hover are reported.
        /// </summary>
        public void DecideTiles(IEnumerable<Tile> tiles) {
            if (!tiles.All(t => _selectedTiles.Contains(t))) return;
            
            UnselectTiles(false);
            int needArrange = 0;

            // Plan modes are checked before the tile count, so a multi-tile selection in plan mode
            // never reaches the error branch.
            if (_gangbuPlanTiles.Count > 0) {
                if (onGangBu != null) {
                    onGangBu(_selectedGangBuType, tiles.First().Code);
                } else {
                    PrettyLog.Log("event 'onGangBu' isn't set");
                }
            } else if (_eatPlanTiles.Count > 0) {
                // 开局补花时无事件监听，直接return按吃碰会租成gangbu的情形 
                if (onEat != null) {
                    onEat(tiles.Select(t => t.Code).ToArray());
                } else {
                    PrettyLog.Log("event 'onEat' isn't set");
                }
            } else if (tiles.Count() == 1)  {
                lastDiscardDecision = tiles.First();
                if (onDiscard != null) {
                    onDiscard(lastDiscardDecision);
                } else {
                    PrettyLog.Log("event 'onDiscard' isn't set");
                }
            } else {
                string msg = "Shouldn't be here! (Not eat/gangbu, but more than 1 tile) Decided Tiles: \n{0}";
                var strs = tiles.Select(t => t.ToString()).ToArray();
                PrettyLog.Error(msg, strs);
            }
            MMVibrationManager.Haptic(HapticTypes.LightImpact);

            if (needArrange > 0) {
                ArrangeTiles(true);
            }
        }
        
        // ———————————— TileGroup ———————————— 
        public List<Tile> FindTilesByCode(int[] codes) {
            // Searches grouped tiles too and returns every match in hand order; repeating a code
            // in codes does not repeat results.
            var res = new List<Tile>();
            _tiles.ForEach(x => {
                if (Array.IndexOf(codes, x.Code) != -1) {
                    res.Add(x);
                }
            });
            return res;
        }
        /// <summary>
        /// Resetting GroupId to 0 makes these tiles count as loose for picking and layout; repeated
        /// calls append without removing duplicates.
        /// </summary>
        public void SetDrawnTiles(Tile[] tiles) {
            if (tiles == null) return;
            foreach (var tile in tiles) {
                tile.GroupId = 0;
            }
            _drawnTiles.AddRange(tiles);
        }

        public void RemoveDrawnTile(Tile tile) {
            if (tile == null) return;
            _drawnTiles.Remove(tile);
        }

        public void ClearDrawnTiles() {
            _drawnTiles.Clear();
        }

        // ———————————— Pick Single Tile ———————————— 
        public Tile FindInDrawnTiles(int tileCode) {
            // Returns the earliest drawn tile with that code, in draw order, or null.
            foreach (var tile in _drawnTiles) {
                if (tile.Code == tileCode) return tile;
            }
            return null;
        }
        
        /// <summary>
        /// 从我的摸牌堆里找指定number的牌，返回与参数顺序相同的的结果。
        /// </summary>
        /// <param name="tileCodes">为0就是随便找张</param>
        /// <returns>找到的牌类型与codes一样，但若没找到则为空值</returns>
        public Tile[] FindInDrawnTiles(int[] tileCodes) {
            // Each slot takes a drawn tile not already used by an earlier slot. For example, codes
            // [5, 5] with drawn tiles 5a and 5b give [5a, 5b]. A code only matches tiles with
            // exactly that Code, and an unmatched slot stays null.
            var res = new Tile[tileCodes.Length];
            
            for (int i = 0; i < res.Length; i++) {
                var code = tileCodes[i];
                foreach (var tile in _drawnTiles) {
                    if (res.Contains(tile)) continue;
                    if (tile.Code == code) {
                        res[i] = tile;
                        break;
                    }
                }
            }
            
            return res;
        }

        public bool IsDrawnTile(Tile tile) {
            return _drawnTiles != null && _drawnTiles.Contains(tile);
        }

        /// <summary>
        /// Counts from the end of the loose tiles only. With 5 loose tiles, 0 returns the fifth and
        /// 4 the first; 5 or a negative value returns null.
        /// </summary>
        public Tile GetLastTile(int indexFromLast) {
            var ungroupedCount = UngroupedTiles.Count();
            var targetIndex = ungroupedCount - 1 - indexFromLast;
            if (targetIndex < 0 || targetIndex >= ungroupedCount) {
                return null;
            }
            return UngroupedTiles.ElementAtOrDefault(targetIndex);
        }

        public Tile FindTile(int tileCode, bool backwards) {
            if (backwards) {
                return UngroupedTiles.LastOrDefault(t => t.Code == tileCode);
            } else {
                return UngroupedTiles.FirstOrDefault(t => t.Code == tileCode);
            }
        }

        public int IndexOfTile(Tile tile) {
            return _tiles.IndexOf(tile);
        }

        /// <summary>
        /// 随机获取一张未使用的牌（除去碰杠）（不需要BreakBundle方法）
        /// </summary>
        public Tile GetRandomTile() {
            // Candidates are loose tiles whose Code is 0, meaning face not set. With no
            // candidates, ElementAtOrDefault returns null.
            var ungrouped = UngroupedTiles.Where(t => t.Code == 0);
            var targetIndex = (int)UnityEngine.Random.Range(0, ungrouped.Count());

            return (ungrouped).ElementAtOrDefault(targetIndex);
        }

        // ———————————— Pick Multi Tiles ———————————— 
        /// <summary>
        /// 只抓自己手牌中的，按顺序
        /// </summary>
        public Tile[] PickUngroupedTilesBySequence(int[] codes) {
            // For each code, takes the first loose tile in hand order that has it. The -1
            // reservation makes repeated codes take different tiles: [2, 2] with a hand of 2a, 5,
            // 2b gives [2a, 2b]. Codes with no match are skipped, so the result can be shorter
            // than codes.
            List<Tile> res = new List<Tile>();
            if (codes != null) {
                for (int ci = 0; ci < codes.Length; ci++) {
                    var code = codes[ci];
                    for (int i = 0; i < _tiles.Count; i++) {
                        var tile = _tiles[i];
                        if (tile.GroupId == 0 && tile.Code == code) {
                            res.Add(tile);
                            // Reservations are undone after the loop, so picking never leaves
                            // tiles marked as grouped.
                            tile.GroupId = -1; // 预占，避免后面找重复了
                            break;
                        }
                    }
                }
                foreach (var tile in res) {
                    tile.GroupId = 0;
                }
            }
            return res.ToArray();
        }

        /// <summary>
        /// 只抓自己手牌中的，最大相邻的结果。
        /// 有可能没有第一个，例如（1,1,1）吃时（1,2,3），第二个1会不等于null，但第一个就是null了。
        /// </summary>
        public Tile[] PickUngroupedTilesByAdjacent(int[] codes) {
            // Slot 0 keeps scanning and ends on the last loose match in hand order, releasing each
            // earlier one; later slots take the first free match. With a hand of 1, 1, 1, 2, 3 and
            // codes [1, 2, 3], this yields the third 1, then 2 and 3, which sit next to each
            // other.
            Tile[] res = new Tile[codes?.Length ?? 0];
            if (codes != null) {
                for (int ci = 0; ci < codes.Length; ci++) {
                    var code = codes[ci];
                    // The result keeps one slot per code, so an unmatched code leaves a null at
                    // its own position instead of shortening the array.
                    for (int i = 0; i < _tiles.Count; i++) {
                        var tile = _tiles[i];
                        if (tile.GroupId == 0 && tile.Code == code) {
                            // 开头找到的就是最后一张，例如（1,1,1,2,3,3,3,4,5）的第一个1，而res[0]为空，需要设定
                            if (ci == 0 && res[ci] != null) {
                                res[ci].GroupId = 0;
                            }
                            res[ci] = tile;
                            tile.GroupId = -1; // 预占，避免后面找重复了
                            // 只抓包含相邻的那张；例如222碰时，第二张会往后找到第八张，但其实中间第四张也是可碰的，此处只抓相邻的3的那张
                            if (ci > 0) break;
                        }
                    }
                }
                foreach (var tile in res) {
                    // This can be null when no tile had the code, so null elements are skipped.
                    if (tile != null) tile.GroupId = 0;
                }
            }
            return res;
        }

        /// <summary>
        /// 对手的碰杠，随便弄张牌作为结果
        /// </summary>
        public Tile[] PickTilesOtherPlayerRandomly(int[] codes) {
            // Used for opponents whose tiles have no faces: each pick takes a random face-unknown
            // loose tile and gives it the requested code. A failed pick is logged and skipped, so
            // fewer tiles than codes can come back.
            List<Tile> res = new List<Tile>();
            if (codes != null) {
                for (int ci = 0; ci < codes.Length; ci++) {
                    var randomTile = GetRandomTile();
                    if (randomTile == null) {
                        DebugWrapper.LogErrorFormat("Error: GetRandomTileFail! UnGroupTiles:{0}", GameBase.SysImport.printArray(UngroupedTiles.Select(t => t.Code), ","));
                    } else {
                        randomTile.GroupId = -1; // 预占，避免后面找重复了
                        randomTile.Code = codes[ci];
                        res.Add(randomTile);
                    }
                }
                foreach (var tile in res) {
                    tile.GroupId = 0;
                }
            }
            return res.ToArray();
        }

        /// <summary>
        /// 对手的碰杠，用排在牌堆前方的两张牌作为结果（用于截图）
        /// </summary>
        public Tile[] PickTilesOtherPlayerSequentially(int[] codes) {
            // Takes loose tiles 0, 1, 2 and so on in hand order and overwrites their codes.
            // ElementAt throws if there are fewer loose tiles than codes.
            List<Tile> res = new List<Tile>();
            if (codes != null) {
                for (int ci = 0; ci < codes.Length; ci++) {
                    // No reservation is needed because each iteration takes a different index.
                    var upperTile = UngroupedTiles.ElementAt(ci);
                    upperTile.Code = codes[ci];
                    res.Add(upperTile);
                }
            }
            return res.ToArray();
        }

        /// <summary>
        /// 加碰杠组合
        /// </summary>
        public Tile[] AddGroup(int[] codes, GroupType type) {
            // The self hand takes real tiles by code; other hands reveal random hidden tiles under
            // the given codes. The same tiles that form the group are returned.
            var tilesToFormGroup = isSelf ? PickUngroupedTilesBySequence(codes) : PickTilesOtherPlayerRandomly(codes);
            DoAddGroup(tilesToFormGroup, type);
            return tilesToFormGroup;
        }

        /// <summary>
        /// 有指定牌组成碰杠（工具人补全剩余几张）
        /// </summary>
        public Tile[] AddGroup(Tile providedTile, int[] otherCodes, GroupType type) {
            // The provided tile, such as a claimed discard, comes first, followed by the tiles
            // taken from the hand.
            var tilesToFormGroup = new List<Tile>() { providedTile };
            var otherTiles = isSelf ? PickUngroupedTilesBySequence(otherCodes) : PickTilesOtherPlayerRandomly(otherCodes);
            tilesToFormGroup.AddRange(otherTiles);
            DoAddGroup(tilesToFormGroup, type);
            return tilesToFormGroup.ToArray();
        }

        private void DoAddGroup(IEnumerable<Tile> tiles, GroupType type) {
            // Group ids are the list position plus one; RemoveGroup renumbers the groups after
            // the one it removes to keep it so.
            int groupId = _groups.Count + 1;
            var group = TileGroup.CreateGroup(tiles.ToArray(), type, this, groupId);
            _groups.Add(group);
            // On the self hand, grouped tiles are marked interactable; other hands always end up
            // non-interactable through SetTileInteractable.
            SetTilesInteractable(tiles, true);
        }

        /// <summary>
        /// Grows a group in place, for example from a pung to a gang. The new tiles take the old id
        /// and the rebuilt group goes back into the same slot (id minus 1), so no other id changes.
        /// </summary>
        public Tile[] ReplaceGroup(TileGroup oldGroup, IEnumerable<Tile> additionalTiles, GroupType newType) {
            foreach (var tile in additionalTiles) {
                tile.GroupId = oldGroup.GroupId;
            }
            int listId = oldGroup.GroupId - 1;
            var tiles = new List<Tile>(oldGroup.tiles);
            tiles.AddRange(additionalTiles);
            _groups[listId] = TileGroup.CreateGroup(tiles.ToArray(), newType, this, oldGroup.GroupId);
            SetTilesInteractable(tiles, true);
            return tiles.ToArray();
        }

        public TileGroup[] FindGroups<GroupT>(int[] tileCodes) where GroupT : TileGroup {
            // Matches the exact runtime type, so subclasses do not count, and compares codes as
            // sorted multisets: [8, 8, 8] does not match a group of four 8s.
            return _groups.Where(g => g.GetType() == typeof(GroupT) && g.tiles.Select(t => t.Code).OrderBy(c => c).SequenceEqual(tileCodes.OrderBy(c => c))).ToArray();
        }

        /// <summary>
        /// groupId是从1开始的，不是真下标。Tile里的GroupId从1开始也是为了默认值的时候能表达非组合的牌。
        /// </summary>
        public TileGroup GetGroupById(int groupId) {
            // An out-of-range id is logged and gives null instead of throwing.
            var groupIndex = groupId - 1;
            if (groupIndex < 0 || groupIndex >= _groups.Count) {
                DebugWrapper.LogErrorFormat("Invalid group id: {0}", groupId);
                return null;
            }
            return _groups[groupIndex];
        }

        public void RemoveGroup(TileGroup group) {
            // Nothing happens for a group that is not in the list; otherwise its tiles become
            // loose again.
            if (_groups.Remove(group)) {
                Array.ForEach(group.tiles, (t) => t.GroupId = 0);
                // The later groups move down a slot, so they and their tiles take the new position.
                for (int i = group.GroupId - 1; i < _groups.Count; i++) {
                    _groups[i].GroupId = i + 1;
                    Array.ForEach(_groups[i].tiles, (t) => t.GroupId = i + 1);
                }
            }
        }

        // ———————————— State & Selection ———————————— 
        /// <summary>
        /// 被标记的牌在排序的时候会在最右侧
        /// </summary>
        public void NoteTiles(int[] codes, bool isAdjacent, bool needArrange = true, bool isAnim = true) {
            // Skips the work when the same multiset of codes is already noted, whatever the order,
            // so repeated plan updates do not restart the layout tween.
            if (codes != null && codes.Length == _notedTiles.Count &&
                codes.OrderBy(c => c).ToArray().SequenceEqual(_notedTiles.Select(t => t.Code).OrderBy(c => c))) return;
            
            _notedTiles.Clear();
            // Adjacent picking is used by both plan setters so that the noted tiles sit next to
            // each other in the row.
            var tiles = isAdjacent ? PickUngroupedTilesByAdjacent(codes) : PickUngroupedTilesBySequence(codes);
            _notedTiles.AddRange(tiles);
            if (needArrange) {
                ArrangeTiles(isAnim);
            }
        }

        /// <summary>
        /// 同一个吃的选择可能会有不同的组合(其实现在手牌种类少了一半，一般来讲basetile-1、+1、+2不会冲突)，
        /// 先全部包含，需要考虑选中的时候是不是只让选择上次用的那组，还是各个都能选。e.g. 吃 3 就可以[1,2,3]、[3,4,5]各有一个，现在是都选中。
        /// 设计 & 实现：
        /// 需要考虑：
        /// 1. 吃的时候要选哪一组
        /// 2. 见检测方案设计文档
        /// </summary>
        public void SetEatPlans(List<int[]> eatPlans, bool needArrange = true, bool isAnim = true) {
            // A null or empty list clears the eat mode: the noted tiles are dropped, the hand is
            // optionally re-laid, and listeners are told through onClearEatPlans.
            _eatPlanTiles.Clear();
            if (eatPlans == null || eatPlans.Count == 0) {
                _notedTiles.Clear();
                if (needArrange) {
                    ArrangeTiles(isAnim);
                }
                onClearEatPlans?.Invoke();
                return;
            }
            // 先找到所有相关的牌
            var codes = eatPlans[0] as IEnumerable<int>;
            // Union removes duplicates, so [[2, 3], [3, 4]] notes one tile each for 2, 3 and 4,
            // and both plans then share that single 3.
            foreach (var plan in eatPlans) {
                codes = codes.Union(plan);
            }
            NoteTiles(codes.ToArray(), true, needArrange, isAnim);
            // 整理出各个吃的组合，如果碰到斜杠需要判断
            foreach (var plan in eatPlans) {
                // Plan tiles are drawn from the noted tiles only, so a plan code with no loose
                // tile simply leaves that plan shorter.
                var planTiles = _notedTiles.Where(t => plan.Contains(t.Code)).ToArray();
                _eatPlanTiles.Add(planTiles);
            }
        }

        /// <summary>
        /// （与吃插碰同理）
        /// </summary>
        public void SetGangBuPlan(List<GangInfo> gangbuPlans, bool needArrange = true, bool isAnim = true) {
            // Clearing also resets the chosen gang kind, so a stale kind cannot reach onGangBu.
            _gangbuPlanTiles.Clear();
            _selectedGangBuType = GangInfo.Type.None;
            if (gangbuPlans == null || gangbuPlans.Count == 0) {
                _notedTiles.Clear();
                if (needArrange) {
                    ArrangeTiles(isAnim);
                }
                return;
            }
            
            // Collects one code entry per tile to note. For example, Hidden on 2 plus AfterPeng on
            // 3 gives [2, 2, 2, 2, 3].
            var codesList = new List<int>();
            foreach (var plan in gangbuPlans) {
                int totalCount;
                switch (plan.type) {
                    // Tile counts are given per kind of gang: after a pung only one tile is added
                    // from the hand, from others three are taken, and hidden gangs and any other take
                    // four.
                    case GangInfo.Type.AfterPeng: totalCount = 1; break;
                    case GangInfo.Type.FromOthers: totalCount = 3; break;
                    case GangInfo.Type.Hidden: default:
                        totalCount = 4;
                        break;
                }
                for (int i = 0; i < totalCount; i++) {
                    codesList.Add(plan.tileCode);
                }
            }
            NoteTiles(codesList.ToArray(), true, needArrange, isAnim);
            // 整理出各个组合，如果碰到斜杠需要判断
            foreach (var plan in gangbuPlans) {
                // Each plan's tiles are all noted tiles with its code.
                var planTiles = _notedTiles.Where(t => plan.tileCode == t.Code).ToArray();
                _gangbuPlanTiles.Add(new GangBuTiles { type = plan.type, tiles = planTiles } );
            }
        }

        // 自己起手时，设置起手牌隔开
        public void ShowHand(bool isAnim) {
            // Every loose tile is laid down and the row re-laid with a slower 0.5 second move;
            // grouped tiles are left as they are.
            foreach (var tile in UngroupedTiles) {
                tile.Status = TileStatus.Laid;
            }
            ArrangeTiles(isAnim, 0.5f);
        }

        // ———————————— Sort and Arrange ———————————— 
        /// <summary>
        /// Move Tile to their transform
        /// Can ignore unmoved tiles during arrange
        /// </summary>
        private List<TileTransform> CalcTileTransforms() {
            // Returns one transform per tile, in the same order as _tiles. Groups emit all their
            // tiles at once and then skip ahead, which relies on each group's tiles sitting next
            // to each other in _tiles, as SortTiles arranges by GroupId.
            var calculatedTileTransforms = new List<TileTransform>();
            float offsetX = 0;
            bool lastIsDrawn = false;
            for (int i = 0; i < _tiles.Count; i++) {
                Tile tile = _tiles[i];
                if (tile == null) {
                    continue;
                }
                if (tile.GroupId > 0) { // Group
                    // GroupId is one-based, so the group for a tile sits at GroupId - 1 in
                    // _groups.
                    TileGroup group = _groups[tile.GroupId - 1];
                    // The gap is placed on the side of the group that faces the loose tiles,
                    // matching where AddTile and SortTiles put groups.
                    if (isGroupOnRight) {
                        offsetX += XGap;
                    }
                    TileTransform[] tileTransforms = group.CalculateTileTransforms(ref offsetX, tileScale);
                    calculatedTileTransforms.AddRange(tileTransforms);
                    if (!isGroupOnRight) {
                        offsetX += XGap;
                    }
                    group.tiles.ForEach(t => t.sortingOrder = -1); 
                    
                    // Moves past the rest of this group's tiles; the loop's own i++ steps over the
                    // last one.
                    i += group.Size - 1;
                } else { // Normal
                    bool isLaid = tile.Status == TileStatus.Laid;
                    bool isSelected = IsTileSelected(tile);
                    bool isNoted = _notedTiles.Contains(tile);
                    bool curIsDrawn = IsDrawnTile(tile);
                    // The gap goes only before the first tile of a run of drawn tiles, not between
                    // drawn tiles.
                    float drawnGap = !curIsDrawn || lastIsDrawn ? 0 : XGap;
                    lastIsDrawn = curIsDrawn;
                    var tileSize = TileSize; // in decimeters
                    float scale = isSelected ? selectedScale : 1f;
                    float scaledSize = tileSize.x * scale;
                    // Centres a scaled tile in its wider slot. With width 1 and scale 1.2, the
                    // offset gains 0.1 before the tile and 1.1 after it, so the tile takes 1.2 in
                    // total.
                    offsetX += (scaledSize - tileSize.x) / 2 + drawnGap;
                    TileTransform tileTransforms = new TileTransform() {
                        tile = tile,
                        position = CalcTileLocalPosition(tile, isLaid, isSelected, isNoted, offsetX),
                        rotation = CalcTileRotation(isLaid),
                        scale = (isSelected ? selectedScale : 1f) * tileScale * Vector3.one
                    };
                    calculatedTileTransforms.Add(tileTransforms);
                    offsetX += (scaledSize + tileSize.x) / 2;
                    
                    if (!curIsDrawn) {
                        // Loose, undrawn tiles record their list index as sortingOrder, which
                        // drag-order sorting later reads; group tiles get -1, and drawn tiles keep
                        // their earlier value.
                        tile.sortingOrder = i;
                    }
                }
            }
            // Includes any trailing group gap, so the centring in CalculateStartPos accounts for
            // it.
            _width = offsetX;
            return calculatedTileTransforms;
        }

        public Vector3 CalcTileLocalPosition(Tile tile, bool isLaid, bool isSelected, bool isNoted, float xPos) {
            // Besides returning the position, this sets the tile's collider offset to match its
            // lift: full for selected, half for noted, zero otherwise.
            Vector3 pos = new Vector3(xPos, 0f, 0f) + baseOffset;
            if (isLaid) {
                pos += laidOffset;
            }
            if (isSelected) {
                pos += CalcSelectOffsetVector(tile);
                tile.SetColliderOffset(SelectYOffset);
            } else if (isNoted) {
                pos += CalcNotedOffsetVector(tile);
                tile.SetColliderOffset(SelectYOffset * 0.5f);
            } else {
                tile.SetColliderOffset(0);
            }
            return pos;
        }

        public Vector3 CalcSelectOffsetVector(Tile selectedTile) {
            // The lift is along the standing rotation's up axis even for laid tiles, so every
            // raised tile moves in the same direction.
            return CalcTileRotation(false) * Vector3.up * SelectYOffset;
        }
        
        public Vector3 CalcNotedOffsetVector(Tile notedTile) {
            return CalcTileRotation(false) * Vector3.up * SelectYOffset * 0.5f;
        }
        
        /// <summary>
        /// Laid tiles lie flat (-90 on X, turned 180 on Y) and are then tilted by LaidAngleOffset
        /// about X. Standing tiles face back with Y at 180, tilted by SelfXAngle only for self or
        /// WINHAND hands.
        /// </summary>
        public Quaternion CalcTileRotation(bool isLaid) {
            if (isLaid) {
                return Quaternion.Euler(-90.0f, -180.0f, 0.0f) * Quaternion.Euler(Vector3.right * LaidAngleOffset);
            } else {
                return Quaternion.Euler((isSelf || (localDirection == WindDirection.WINHAND) ? SelfXAngle : 0.0f), -180.0f, -0.0f);
            }
        }

        /// <summary>
        /// 如果排序时想忽略此类牌，可提前调用：ignoreList.Clear(); ignoreList.AddRange(tilesIgnored);
        /// 随后记得在通过动画移动走之后清除 ignoreList
        /// </summary>
        /// <param name="recalculate">重排时是否重算位置（第二次及之后着个参数用false就行）</param>
        public void ArrangeTiles(bool isAnim, float animDuration = 0.1f, Action onComplete = null, bool recalculate = true) {
            // Tiles in _arrangeIgnoreTiles stay in place; use ArrangeTilesWithExclusions to
            // exclude a different set.
            ArrangeTilesWithExclusions(_arrangeIgnoreTiles, isAnim, animDuration, onComplete, recalculate);
        }

        public void ArrangeTilesWithExclusions(IEnumerable<Tile> exclusions, bool isAnim, float animDuration = 0.1f, Action onComplete = null, bool recalculate = true) {
            // Skipping recalculation reuses the cached transforms and _width from the last full
            // pass.
            if (recalculate) {
                _calculatedTileTransforms = CalcTileTransforms();
            }
            DoArrangeTiles(isAnim, animDuration, exclusions, onComplete);
        }

        private void DoArrangeTiles(bool isAnim, float animDuration, IEnumerable<Tile> exclusions, Action onComplete) {
            // The tween must be prepared before PlaceTile, which joins its moves into _moveTween.
            PrepareMoveTween();
            var startPos = CalculateStartPos();
            
            // Maps each exclusion to its current list index; a tile not in the hand maps to -1 and
            // excludes nothing. The mapping is lazy and runs again on each Contains check.
            IEnumerable<int> exclusionIndices = exclusions?.Select(e => IndexOfTile(e));
            for (int i = 0; i < _tiles.Count; i++) {
                if (exclusionIndices != null && exclusionIndices.Contains(i)) {
                    continue;
                }
                
                if (_tiles[i] == null) continue;
                PlaceTile(i, startPos, isAnim, animDuration);
            }

            if (isAnim) {
                // With animation, onComplete waits for the whole sequence; without it, onComplete
                // runs before this method returns.
                _moveTween.OnComplete(() => {
                    if (onComplete != null) {
                        onComplete();
                    }
                });
            } else {
                if (onComplete != null) {
                    onComplete();
                }
            }
        }

        private void PrepareMoveTween() {
            if (_moveTween != null) {
                // Kill(false) stops the old moves where they are, without snapping to their ends,
                // and the old sequence's OnComplete does not run, so a callback from an
                // interrupted arrange is dropped.
                _moveTween.Kill(false);
                _moveTween = null;
            }
            _moveTween = DOTween.Sequence();
        }

        // 手牌中心为原点
        private Vector3 CalculateStartPos() {
            // Puts the row's centre at the origin. With five tiles of width 1, _width is 5 and the
            // first centre sits at -2, so the centres run from -2 to 2.
            return Vector3.left * ((_width - TileSize.x) / 2.0f);
        }

        /// <summary>
        /// 放置并记录该牌下标
        /// </summary>
        private void PlaceTile(int index, Vector3 startPos, bool isAnim, float animDuration) {
            // Slot i takes the transform computed for slot i, and the tile stored in that entry is
            // then swapped into slot i.
            TileTransform tileTransform = _calculatedTileTransforms[index];
            Tile tile = tileTransform.tile;
            Transform tt = tile.transform;
            Vector3 posZeroY = startPos + tileTransform.position;
            Quaternion rot = tileTransform.rotation;
            Vector3 scale = tileTransform.scale;

            if (isAnim && Application.isPlaying) {
                _moveTween.Join(tt.DOLocalMove(posZeroY, animDuration, false));
                _moveTween.Join(tt.DOLocalRotateQuaternion(rot, animDuration));
                _moveTween.Join(tt.DOScale(scale, animDuration));
                _moveTween.SetEase(Ease.OutCubic);
            } else {
                tt.localPosition = posZeroY;
                tt.localRotation = rot;
                tt.localScale = scale;
            }
            
            // Keeps _tiles and the transform hierarchy in the same order as the computed layout.
            SwapTiles(tile, index);
        }

        private void SwapTiles(Tile swappingTile, int toIndex) {
            // Exchanges two list entries and sets the moved tile's sibling index to its new slot.
            int formIndex = IndexOfTile(swappingTile);
            var toTile = _tiles[toIndex];
            _tiles[toIndex] = swappingTile;
            _tiles[formIndex] = toTile;
            swappingTile.transform.SetSiblingIndex(toIndex);
        }

        private void MoveTileTo(Tile movingTile, int toIndex) {
            // Indices out of range, including the -1 "no slot" value, leave the list unchanged.
            // The index applies after the tile has been removed.
            if (toIndex < 0 || toIndex >= _tiles.Count) return;
            _tiles.Remove(movingTile);
            _tiles.Insert(toIndex, movingTile);
        }

        private void SortTiles(bool ignoreDragOrder = false) {
            // Tiles with different GroupIds are ordered by id, so each group ends up contiguous.
            // Tiles in the same group, including all loose tiles (id 0), are ordered by drag order
            // or by code.
            _tiles.Sort((a, b) => {
                int compared = 0;
                if (a.GroupId == b.GroupId) {
                    if (canDragOrder && !ignoreDragOrder) {
                        compared = CompareTileBySortingOrder(a, b);
                    } else {
                        compared = CompareTileCodeOnly(a, b);
                    }
                } else {
                    // With groups on the right, loose tiles (0) come first and groups follow in
                    // ascending id; with groups on the left, the order is descending, so loose
                    // tiles come last.
                    compared = isGroupOnRight ? (a.GroupId - b.GroupId) : (b.GroupId - a.GroupId);
                }
                return compared;
            });
        }

        private int CompareTileCodeOnly(Tile a, Tile b) {
            // Equal codes keep their current relative order by comparing list positions.
            int ai = GetAdjustedCode(a), bi = GetAdjustedCode(b);
            int compared = ai - bi;
            if (compared == 0) {
                compared = IndexOfTile(a) - IndexOfTile(b);
            }
            return compared;
        }

        private int GetAdjustedCode(Tile tile) {
            // Drawn tiles sort after undrawn ones; for example, a drawn tile with code 5 compares
            // as 1004.
            int value = tile.Code;
            if (IsDrawnTile(tile)) value += 999; // 摸牌在最后
            return value;
        }

        private int CompareTileBySortingOrder(Tile a, Tile b) {
            // Falls back to code order when either value is negative (such as a grouped tile's -1)
            // or when both are equal.
            int ai = GetAdjustedSortingOrder(a), bi = GetAdjustedSortingOrder(b);
            int compared = ai - bi;
            if (ai < 0 || bi < 0 || compared == 0) {
                return CompareTileCodeOnly(a, b);
            }
            return compared;
        }

        private int GetAdjustedSortingOrder(Tile tile) {
            // A drawn tile that still has -1 becomes 998, which places it after ordinary slot
            // indices.
            int value = tile.sortingOrder;
            // 自己一开始拿的牌sortOrder是-1
            if (value < 0 && IsDrawnTile(tile)) {
                return value = value + 999;
            }
            return value;
        }

        /// <summary>
        /// Raised by DecideTiles; when one is unset, the decision is only logged.
        /// </summary>
        public System.Action<Tile> onDiscard;
        public System.Action<int[]> onEat;
        public System.Action<GangInfo.Type, int> onGangBu;
        public System.Action onClearEatPlans;

        public void SortAndArrange(bool isAnim, float animDuration = 0.1f, Action onComplete = null, bool ignoreDragOrder = false) {
            // Drawn tiles are forgotten first, so they sort in with the rest and lose their
            // separating gap.
            ClearDrawnTiles();
            SortTiles(ignoreDragOrder);
            ArrangeTiles(isAnim, animDuration, onComplete);
        }

        public IEnumerator SortAndArrangeCo(bool isAnim, float animDuration = 0.1f) {
            SortAndArrange(isAnim, animDuration, null, false);
            if (isAnim) {
                // Only waits when animating; a non-animated arrange has already finished.
                yield return _moveTween.WaitForCompletion();
            } 
        }

        /// <summary>
        /// 重排时忽略指定麻将的位置更改
        /// </summary>
        public void IgnoreTileInArrange(Tile tile) {
            // Adding the same tile twice is ignored, so one StopIgnoreTileInArrange call always
            // releases it.
            if (!_arrangeIgnoreTiles.Contains(tile)) {
                _arrangeIgnoreTiles.Add(tile);
            }
        }

        public void IgnoreTilesInArrange(IEnumerable<Tile> tiles) {
            foreach (var tile in tiles) {
                IgnoreTileInArrange(tile);
            }
        }

        public void StopIgnoreTileInArrange(Tile tile) {
            _arrangeIgnoreTiles.Remove(tile);
        }

        public void StopIgnoreTilesInArrange(IEnumerable<Tile> tiles) {
            foreach (var tile in tiles) {
                StopIgnoreTileInArrange(tile);
            }
        }

        private bool IsInsertValid(Tile[] attachedTiles, InputEventArgs e) {
            // Drag-to-reorder needs all of these: ordering is allowed, playing is not currently
            // possible, the tile is outside the drop zone, and only one tile is being dragged.
            return canDragOrder && !e.canPlay && !e.isInDropZone && (attachedTiles == null || attachedTiles.Length == 0);
        }
        
        private void StartTileInsertIK(Tile draggingTile) {
            // Makes the bottom seat avatar's IK reach for the dragged tile's renderers;
            // ResumeTileInsertIK is the matching call when the drag ends.
            RoomPlayerAvatar.Instance[TSeatType.stBottom].AvatarIk?.StartInteraction(Components.Avatar.IK.InteractionType.HoldMjTile, draggingTile.RenderersRoot);
        }

        private void ResumeTileInsertIK() {
            RoomPlayerAvatar.Instance[TSeatType.stBottom].AvatarIk?.ResumeInteraction(Components.Avatar.IK.InteractionType.HoldMjTile, true);
        }

        private void ComputeDragInsertPosition(Tile draggingTile) {
            // Works in viewport space: the dragged tile's centre is tested against a rectangle
            // built for each gap between neighbouring loose tiles. This needs at least one loose
            // tile besides the dragged one, because First throws otherwise.
            var camera = Camera.main;
            Vector2 dragScreenPos = camera.WorldToViewportPoint(draggingTile.transform.position).ToVector2();
            var ungrouped = UngroupedTiles.ToArray();
            int listStartIndex = _tiles.IndexOf(ungrouped[0]);
            int dragIndex = Array.IndexOf(ungrouped, draggingTile);
            Vector3 tileSize = ungrouped.First(t => t != draggingTile).TileSize;
            Quaternion rot = ungrouped.First(t => t != draggingTile).transform.rotation;

            bool containable = false;
            // ci = -1 tests the slot before the first tile; the last value tests the slot after
            // the last tile. The dragged tile's own index is stepped over, so its old slot becomes
            // one gap between its two neighbours.
            for (int ci = -1; ci < ungrouped.Length; ci++) {
                Tile curTile = null;
                Tile nextTile = null;
                // 这里像单链表一样辅助操作，比较直观。curTile < inMarkerPos < nextTile
                int curIndex = ci;
                int nextIndex = ci + 1;
                // The two branches make the gaps at ci = dragIndex - 1 and at ci = dragIndex both
                // span the dragged tile's old slot, and both map to dragIndex as the insert index.
                if (ci == dragIndex - 1) nextIndex++; // 如果0是被拿走的，那么下一个应该拿-1，但为-1时不等于原先需求的节点，需多+1成正常效果。
                if (ci == dragIndex) curIndex--; // 是当前拖动的牌时，应该找-1，-1越界成null。不然上面那步会把自己的节点作为nextTile。
                if (curIndex >= 0) curTile = ungrouped[curIndex];
                if (nextIndex < ungrouped.Length) nextTile = ungrouped[nextIndex];

                float curTileRight = 0, nextTileLeft = 0;
                if (curTile != null) curTileRight = curTile.transform.position.x + curTile.TileSize.x * 0.5f;
                if (nextTile != null) nextTileLeft = nextTile.transform.position.x - nextTile.TileSize.x * 0.5f;
                
                if (curTile == null) curTileRight = nextTileLeft;
                if (nextTile == null) nextTileLeft = curTileRight;
                
                // For an ordinary seam the two anchor points coincide, giving a one-tile-wide
                // rectangle centred on the seam; across the dragged tile's old slot they span the
                // empty space.
                var maxWorldPos = new Vector3(curTileRight, (curTile ?? nextTile).transform.position.y, (curTile ?? nextTile).transform.position.z);
                var minWorldPos = nextIndex - curIndex == 1 ? maxWorldPos : new Vector3(nextTileLeft, (curTile ?? nextTile).transform.position.y, (curTile ?? nextTile).transform.position.z);
                
                Rect rect;
                rect = new Rect();
                // Corners are pushed half a tile out in the tiles' own rotation, so the rectangle
                // extends a tile height and a half width on either side of the gap.
                Vector3 p1 = maxWorldPos + rot * new Vector3(tileSize.x * 0.5f, -tileSize.y * 0.5f, 0);
                Vector3 p2 = minWorldPos + rot * new Vector3(-tileSize.x * 0.5f, tileSize.y * 0.5f, 0);
                Debug.DrawRay(p1, rot * Vector3.up, Color.red, 0.5f);
                Debug.DrawRay(p2, rot * Vector3.up, Color.blue, 0.5f);
                Debug.DrawLine(p1, p2, Color.green, 0.5f);
                // Rect.min and Rect.max take the projected corners directly.
                rect.min = camera.WorldToViewportPoint(p1);
                rect.max = camera.WorldToViewportPoint(p2);

                // Gaps before the dragged tile insert at ci + 1, and gaps after it at ci, because
                // the dragged tile will be removed from the list before being inserted.
                int insertIndex = ci >= dragIndex ? (ci) : (ci + 1);
                
                containable = rect.Contains(dragScreenPos);
                if (containable) {
                    // The marker goes midway across the gap, one tile height up. The first
                    // rectangle that contains the drag point wins.
                    SetInsertMarker(Vector3.Lerp(maxWorldPos, minWorldPos, 0.5f) + rot * Vector3.up * tileSize.y, rot);
                    _curInsertIndex = insertIndex + listStartIndex; // 插入时算的是与全体_tiles的位置，而不是非Group的位置，下面那行查找时忘了这茬，所以必须修正
                    break;
                }
            }

            if (!containable) {
                ClearInsertMarker();
                _curInsertIndex = -1;
            }
        }

        public void SetInsertMarker(Vector3 position, Quaternion rot) {
            if (_insertMarker == null) return;
            _insertMarker.gameObject.SetActive(true);
            _insertMarker.position = position;
            _insertMarker.rotation = rot;
        }

        public void ClearInsertMarker() {
            if (_insertMarker == null) return;
            _insertMarker.gameObject.SetActive(false);
        }

        /// <summary>
        /// 左键时获取被选中麻将，已经考虑吃碰杠下的情形
        /// </summary>
        /// <returns>与baseTile有关联的牌，包括它自己</returns>
        private IEnumerable<Tile> GetRelatedTiles(Tile baseTile) {
            // Returns null when the tile belongs to no active plan, which IsTileInteractable and
            // the input callbacks treat as not usable.
            if (IsEating) {
                var plans = _eatPlanTiles.Where(plan => plan.Contains(baseTile)).ToArray();
                if (plans.Length == 0) {
                    return null;
                } else if (plans.Length > 1) {
                    int baseCode = baseTile.Code;
                    // When a wind tile fits several eat plans, the plan with the next wind is
                    // preferred, then the one with the wind after that. If neither picks out
                    // exactly one plan, the choice is logged and the first plan is used.
                    if (TilePrettyValue.IsWind(baseCode)) { // 1. firstly detect the preferred wind part
                        int nextCode = TilePrettyValue.NextWind(baseCode);
                        var plansWithPreferredWind = plans.Where(plan => plan.Any(tile => tile.Code == nextCode)).ToArray(); 
                        if (plansWithPreferredWind.Length == 1) {
                            return plansWithPreferredWind[0];
                        } else if (plansWithPreferredWind.Length == 0) { // 2. if there's no such plan, try to be next-next
                            int nnextCode = TilePrettyValue.NextWind(nextCode);
                            plansWithPreferredWind = plans.Where(plan => plan.Any(tile => tile.Code == nnextCode)).ToArray();
                            if (plansWithPreferredWind.Length == 1) {
                                return plansWithPreferredWind[0];
                            }
                        } 
                        DebugWrapper.LogErrorFormat("[EAT] has multi choice:{0}, {1}", baseCode, string.Join("|", plans.Select(p => GameBase.SysImport.printArray(p, " "))));
                    }
                    // 3. default use the first match
                    return plans[0];
                } else {
                    return plans[0];
                }
            } else if (IsGangBuing) {
                // Choosing a gang plan also records its kind for DecideTiles, so the last hovered
                // plan decides the reported kind.
                var plan = _gangbuPlanTiles.FirstOrDefault(plan => plan.tiles.Contains(baseTile));
                if (plan != null) {
                    _selectedGangBuType = plan.type;
                    return plan.tiles;
                }
            } else {
                // Outside plan modes, a tile stands alone.
                return new Tile[] { baseTile };
            }
            return null;
        }

        /// <summary>
        /// 从计划里获取除了baseTile外剩的牌（吃碰杠需要选择，除了花点击操作与 Base 牌一样）
        /// </summary>
        private Tile[] GetAttachedTiles(Tile baseTile, IEnumerable<Tile> allRelatedTiles) {
            // With allRelatedTiles null, the result is null rather than empty;
            // CombineBaseAndAttachedTiles accepts either.
            if (allRelatedTiles == null) return null;
            return allRelatedTiles.Where(t => t != baseTile).ToArray();
        }

        private Tile[] CombineBaseAndAttachedTiles(Tile baseTile, Tile[] attachedTiles) {
            // The base tile is always first. For example, a base tile and two attached tiles give
            // a three-element array.
            int a = baseTile == null ? 0 : 1;
            int b = attachedTiles == null ? 0 : attachedTiles.Length;
            var combinedTiles = new Tile[a + b];
            if (a > 0) {
                combinedTiles[0] = baseTile;
            }
            if (b > 0) {
                Array.Copy(attachedTiles, 0, combinedTiles, 1, attachedTiles.Length);
            }
            return combinedTiles;
        }

        public void SetInteractable(bool isInteractable) {
            // Only turning interaction off does anything: plans and selection are cleared and the
            // hand is re-laid. Passing true leaves the state as it is.
            if (!isInteractable) {
                ResetInteractiveStates(true);
            }
        }

        public bool IsTileInteractable(Tile tile) {
            // Tiles from other hands are rejected; in plan modes, a tile must also belong to a
            // plan.
            if (!_tiles.Contains(tile)) return false;
            
            if (IsEating || IsGangBuing) {
                if (GetRelatedTiles(tile) == null) return false;
            }
            
            return true;
        }
        
        public bool IsTileDraggable(Tile tile) {
            return IsTileInteractable(tile) && tile.Status == TileStatus.Stand;
        }

        public void OnMouseEnter(Tile baseTile, out Tile[] attachedTiles, InputEventArgs e) {
            // Hovering laid tiles selects nothing; otherwise the whole related set is selected,
            // and the other tiles go back to the input manager as attachedTiles.
            if (baseTile.Status != TileStatus.Stand) {
                attachedTiles = null;
                return;
            }
            
            var allRelatedTiles = GetRelatedTiles(baseTile);
            if (allRelatedTiles == null) {
                attachedTiles = null;
                return;
            }
            attachedTiles = GetAttachedTiles(baseTile, allRelatedTiles);
            SelectTiles(allRelatedTiles);
        }

        public void OnMouseLeave(Tile leaveTile, Tile[] attachedTiles, Tile enterTile, InputEventArgs e) {
            // The selection is kept when the pointer moves straight onto a standing tile with a
            // known face; leaving to anything else, including nothing, clears it with a re-layout.
            if (enterTile == null || enterTile.Code == 0 || enterTile.Status != TileStatus.Stand) {
                UnselectTiles();
            }
        }
        
        public void OnClick(Tile tile, Tile[] attachedTiles, bool isFirstClick, InputEventArgs e) {
            // Laid tiles ignore clicks.
            if (tile.Status != TileStatus.Stand) return;
            
            var combinedTiles = CombineBaseAndAttachedTiles(tile, attachedTiles); 
            // In touch mode, the first tap, or a tap on a different set, selects; tapping the
            // exactly selected set again decides it when playing is allowed. In other input modes,
            // a click decides straight away when allowed.
            if (TileInputManager.Instance.inputMode == TileInputManager.InputMode.Touch) {
                if (isFirstClick || !IsExactSelected(combinedTiles)) {
                    SelectTiles(combinedTiles);
                } else {
                    if (e.canPlay) {
                        DecideTiles(combinedTiles);
                    }
                }
            } else if (e.canPlay) {
                DecideTiles(combinedTiles);
            }
        }

        public void OnTouchBegin(Tile tile, out Tile[] attachedTiles, InputEventArgs e) {
            // Only works out the attached tiles; touch selection happens later in OnClick.
            var allRelatedTiles = GetRelatedTiles(tile);
            if (allRelatedTiles == null) {
                attachedTiles = null;
                return;
            }
            attachedTiles = GetAttachedTiles(tile, allRelatedTiles);
        }

        public void OnDragStart(Tile draggingTile, Tile[] attachedTiles, InputEventArgs e) {
            // The IK starts only for single-tile reorder drags, as judged by IsInsertValid.
            if (IsInsertValid(attachedTiles, e)) {
                StartTileInsertIK(draggingTile);
            }
            
            // The selection is emptied before arranging so the remaining tiles close up at normal
            // size. The dragged tiles are ignored by that pass and then re-selected, so
            // DecideTiles will accept them when the drag finishes.
            _selectedTiles.Clear();
            var combinedTiles = CombineBaseAndAttachedTiles(draggingTile, attachedTiles); 
            IgnoreTilesInArrange(combinedTiles);
            ArrangeTiles(true);
            
            _selectedTiles.AddRange(combinedTiles);
        }

        public void OnDragging(Tile draggingTile, Tile[] attachedTiles, InputEventArgs e) {
            if (IsInsertValid(attachedTiles, e)) {
                ComputeDragInsertPosition(draggingTile);
            } else {
                // Resets the slot so that a later cancel does not reuse a stale index.
                _curInsertIndex = -1;
                ClearInsertMarker();
            }
        }

        public void OnDragCancel(Tile draggingTile, Tile[] attachedTiles, InputEventArgs e) {
            // Releases the dragged tiles and clears the selection; the arrange below then brings
            // the tile back.
            var combinedTiles = CombineBaseAndAttachedTiles(draggingTile, attachedTiles); 
            StopIgnoreTilesInArrange(combinedTiles);
            _selectedTiles.Clear();

            // With reordering allowed, the tile moves to the last computed slot before the
            // re-layout; a slot of -1 leaves it where it was.
            if (canDragOrder) {
                MoveTileTo(draggingTile, _curInsertIndex);
                ClearInsertMarker();
            } 
            ArrangeTiles(true);
            _curInsertIndex = -1;
            ResumeTileInsertIK();
        }

        public void OnDragFinish(Tile draggingTile, Tile[] attachedTiles, InputEventArgs e) {
            // Goes through DecideTiles, which reports the decision only if the tiles are still
            // selected. No arrange is done here, so the tiles stay where the drag left them until
            // the next layout pass.
            var combinedTiles = CombineBaseAndAttachedTiles(draggingTile, attachedTiles); 
            DecideTiles(combinedTiles);
            
            StopIgnoreTilesInArrange(combinedTiles);
            
            ResumeTileInsertIK();
        }

        // ———————————— Tests ———————————— 
        private IEnumerable<Tile> GetTestTiles() {
            // Takes the hand's children at indices 7, 8 and 9, which must exist and carry Tile
            // components.
            return new List<Tile>() {
                transform.GetChild(7).GetComponent<Tile>(),
                transform.GetChild(8).GetComponent<Tile>(),
                transform.GetChild(9).GetComponent<Tile>(),
            };
        }

        [ContextMenu("Create Hand (No Anim)")]
        public void TestCreateNoAnim() {
            CreateHand(false);
        }

        [ContextMenu("Create Hand (Anim)")]
        public void TestCreateAnim() {
            CreateHand(true);
        }

        [ContextMenu("Test Select")]
        public void TestSelect() {
            SelectTiles(GetTestTiles());
        }

        #region Test Eat/GangBu
        [ContextMenu("Test Group")]
        public void TestGroup() {
            // Rewrites the codes of the first seven tiles and forms an eat group and a hidden gang
            // from them, so it needs at least seven tiles.
            if (_tiles.Count == 0) {
                DebugWrapper.LogError("没牌");
                return;
            }
            
            _tiles[0].Code = 1;
            _tiles[0].name = "一万";
            _tiles[1].Code = 2;
            _tiles[1].name = "二万";
            _tiles[2].Code = 3;
            _tiles[2].name = "三万";
            AddGroup(new[]{1, 2, 3}, GroupType.Eat);

            _tiles[3].Code = 8;
            _tiles[3].name = "八万";
            _tiles[4].Code = 8;
            _tiles[4].name = "八万";
            _tiles[5].Code = 8;
            _tiles[5].name = "八万";
            _tiles[6].Code = 8;
            _tiles[6].name = "八万";
            AddGroup(new[]{8, 8, 8, 8}, GroupType.GangHidden);
            
            SortAndArrange(false);
        }

        [ContextMenu("WinReady On")]
        public void TestWinReadyOn() {
            IsReadyToWin = true;
        }

        [ContextMenu("WinReady Off")]
        public void TestWinReadyOff() {
            IsReadyToWin = false;
        }

        [ContextMenu("Test Eat Plan")]
        public void TestEatPlan() {
            // Clears earlier plans without arranging, deals a new hand, then sets codes so that
            // both eat plans can find tiles.
            SetEatPlans(null, false, false);
            SetGangBuPlan(null, false, false);
            CreateHand();
            _tiles[3].Code = 2;
            _tiles[4].Code = 3;
            _tiles[5].Code = 5;
            _tiles[6].Code = 6;
            var eatPlans = new List<int[]>();
            eatPlans.Add(new [] { 2, 3 });
            eatPlans.Add(new [] { 5, 6 });

            SetEatPlans(eatPlans);
            
            TileInputManager.Instance.canPlay = true;
        }

        /// <summary>
        /// Four 2s meet the Hidden plan's count and one 3 meets the AfterPeng plan's count, as
        /// counted in SetGangBuPlan.
        /// </summary>
        [ContextMenu("Test GangBu Plan")]
        public void TestGangBuPlan() {
            SetEatPlans(null, false, false);
            SetGangBuPlan(null, false, false);
            CreateHand();
            _tiles[3].Code = 2;
            _tiles[4].Code = 2;
            _tiles[5].Code = 2;
            _tiles[6].Code = 2;
            _tiles[7].Code = 3;
            
            var gangbuPlan = new List<GangInfo>() {
                new GangInfo(2, GangInfo.Type.Hidden),
                new GangInfo(3, GangInfo.Type.AfterPeng),
            };

            SetGangBuPlan(gangbuPlan);
            
            TileInputManager.Instance.canPlay = true;
        }

        /// <summary>
        /// Builds on TestGroup's two groups and then turns tiles 7 to 10 into a shown gang, so it
        /// needs at least eleven tiles.
        /// </summary>
        [ContextMenu("Test Idle Action")]
        public void TestIdleAction() {
            CreateHand();
            
            TestGroup();
            
            _tiles[7].Code = 9;
            _tiles[7].name = "九万";
            _tiles[8].Code = 9;
            _tiles[8].name = "九万";
            _tiles[9].Code = 9;
            _tiles[9].name = "九万";
            _tiles[10].Code = 9;
            _tiles[10].name = "九万";
            AddGroup(new[]{9, 9, 9, 9}, GroupType.GangShown);
        }
        #endregion

        #region ITileThemeConsumer
        /// <summary>
        /// Applies the theme only to tiles currently held; tiles added later are not themed here.
        /// </summary>
        public void ApplyTheme(TileTheme tileTheme) {
            _tiles.ForEach(t => t.ApplyTheme(tileTheme));
        }
        #endregion
    }
}
