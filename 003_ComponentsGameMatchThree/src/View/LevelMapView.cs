/*
 * Renders a match-three board as grids of floor and block views and animates the board changes it
 * receives as events from a scene hub. RegisterEventHub wires the handlers. The move, removal and
 * regeneration handlers first play tweens on the current views, wait a computed time, then pass
 * the resulting map to UpdateData, which destroys every existing view and rebuilds both grids.
 * Block views sit in _blocks indexed by row y then column x, and GetBlockView, SetBlockView and
 * ChangeBlock keep that grid in step with the views being tweened. A piece theme swaps the prefab
 * config on live and later blocks, then replays a ripple reveal.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Components.AnimationTool;
using Components.EventHubSystem;
using Components.Game.MatchThree.Events;
using Components.Game.MatchThree.LevelData;
using Components.Game.MatchThree.View.Config;
using Components.Game.MatchThree.View.UserInput;
using DG.Tweening;
using UnityEngine;
using ViewComponents;
using ViewComponents.Async;
using Nornerio.Bamboo.Utils;
using Random = System.Random;

namespace Components.Game.MatchThree.View
{
    public partial class LevelMapView : MonoBehaviour, IEventListenerInScene
    {
        [SerializeField] [Tooltip("Block爆炸效果动画参数")]
        private BlockExplosionParams BlockExpAnim;

        /// <summary>
        /// Timing and scale settings read by RemoveAnimation, GetAnimationDuration and
        /// CalculateDelayRemoveByDistance; each block scales to Scale1, then to Scale2, and its
        /// explosion effect fires FxShowTime after its scale sequence starts.
        /// </summary>
        [Serializable]
        public struct BlockExplosionParams
        {
            public float Scale1;
            public float Scale1Duration;
            public float Scale2;
            public float Scale2Duration;
            public float FxShowTime;

            [Tooltip("每距离引爆点1单所延迟的时间")]
            public float DelayRemovePerUnit;
        }

        /// <summary>
        /// The trigger name is hashed once so OnLevelMapShake does not rebuild the hash on each
        /// shake.
        /// </summary>
        private static readonly int Explosion = Animator.StringToHash("explosion");

        [SerializeField] private LevelMapViewConfig LevelMapViewConfig;
        [SerializeField] private BlockView BlockViewPrefab;
        [SerializeField] private FloorView FloorViewPrefab;
        [SerializeField] private Transform BlockRoot;
        [SerializeField] private Transform FloorRoot;

        [SerializeField] private TransformAnimationConfig SourceBlockMoveAnim;
        [SerializeField] private TransformAnimationConfig TargetBlockMoveAnim;
        [SerializeField] private TransformAnimationConfig DropAnim;
        [SerializeField] private float MoveSeconds = 0.5f;
        [SerializeField] private float DropSeconds = 0.5f;
        [SerializeField] private float DropXDelaySeconds = 0.01f;
        [SerializeField] private float DropYDelaySeconds = 0.01f;
        [SerializeField] private float refreshDelayTime = 0.1f;
        [SerializeField] private float scaleDuration = 0.1f;
        [SerializeField] private FxViewCreator FxViewCreator;
        [SerializeField] private AnimationNumberView[] AnimNumberPrefabs;
        [SerializeField] private Animator Animator;
        /// <summary>
        /// Set to minus half the map size on each UpdateData so that coordinates are centred on the
        /// board origin.
        /// </summary>
        private Vector2 _mapOffset;
        /// <summary>
        /// Both grids start as empty arrays, so UpdateView's destroy pass and the theme loop run
        /// without null checks before the first map arrives.
        /// </summary>
        private FloorView[][] _floors = new FloorView[0][];
        private BlockView[][] _blocks = new BlockView[0][];
        private LevelMap _levelMapData;

        private IEventHubForScene _hub;

        public void RegisterEventHub(IEventHubForScene hub)
        {
            // Kept so ShowRemoveBlocksFx can publish BlockExplosionEvent; removal handling needs
            // this call to have run first.
            _hub = hub;
            hub.Register<GameStart>(OnGameStart);
            hub.Register<ClickReturnEvent>(OnGameOver);
            hub.Register<LevelMap>(UpdateData);
            hub.Register<MoveResult>(ShowMove);
            hub.Register<RemoveResult>(UpdateRemoveResultData);
            hub.Register<MapRegenerateResult>(ShowRegenerate);
            hub.Register<LevelMapShakeEvent>(OnLevelMapShake);
            hub.Register<PieceThemeEvent>(OnPieceThemeEvent);
        }

        private PiecePrefabConfig _pieceConfig;

        /// <summary>
        /// A new piece theme: every block swaps its pieces to the theme's prefabs and the board is
        /// revealed again; blocks made later take the theme too.
        /// </summary>
        private void OnPieceThemeEvent(PieceThemeEvent theme)
        {
            _pieceConfig = theme.PiecePrefabConfig;
            foreach (var longView in _blocks)
            {
                foreach (var blockView in longView)
                {
                    if (blockView == null) continue;
                    blockView.Config = _pieceConfig;
                    blockView.UpdateData(blockView.Block);
                }
            }

            // RefreshPieceEffect reads _blocks[0], so it only runs once a map has been built.
            if (_blocks.Length > 0)
            {
                RefreshPieceEffect();
            }
        }

        private void RefreshPieceEffect()
        {
            foreach (var longView in _blocks)
            {
                foreach (var blockView in longView)
                {
                    if (blockView != null) blockView.gameObject.SetActive(false);
                }
            }

            // The reveal ripples outward from the grid centre, using integer halves. This assumes
            // at least one row exists; empty cells have no view and are skipped.
            Vector2 startPos = new(_blocks.Length / 2, _blocks[0].Length / 2);

            for (int i = 0; i < _blocks.Length; i++)
            {
                for (int j = 0; j < _blocks[i].Length; j++)
                {
                    float distance = Vector2.Distance(startPos, new Vector2(i, j));
                    float delayTime = distance * refreshDelayTime;

                    if (_blocks[i][j] != null) DelayShow(delayTime, _blocks[i][j].gameObject);
                }
            }
        }

        private async Task DelayShow(float delayTime, GameObject target)
        {
            // Callers do not await this task, so every cell's timer runs at the same time and only
            // the delay orders the reveal; with refreshDelayTime 0.1 and 5 rows of 7, startPos is
            // (2,3) and cell (0,0) appears after about 0.36 s.
            await new WaitForSeconds(delayTime).GetAwaiter();
            FxViewCreator.ShowRefreshFx(target.transform.position);
            target.transform.localScale = Vector3.zero;
            target.SetActive(true);
            var seq = DOTween.Sequence();
            // The view pops from zero to 1.5 and settles at 1, each step taking half of
            // scaleDuration, e.g. 0.05 s when scaleDuration is 0.1.
            seq.Append(target.transform.DOScale(Vector3.one * 1.5f, scaleDuration * 0.5f));
            seq.Append(target.transform.DOScale(Vector3.one, scaleDuration * 0.5f));
        }

        private Task OnGameOver(ClickReturnEvent arg)
        {
            gameObject.SetActive(false);
            return Task.CompletedTask;
        }

        private Task OnGameStart(GameStart arg)
        {
            gameObject.SetActive(true);
            return Task.CompletedTask;
        }

        private Task OnLevelMapShake(LevelMapShakeEvent arg)
        {
            Animator.SetTrigger(Explosion);
            return Task.CompletedTask;
        }

        private async Task UpdateRemoveResultData(RemoveResult removeResult)
        {
            // The removal effects finish before the rebuild, because UpdateData destroys the views
            // that are still animating.
            await ShowRemoveBlocksFx(removeResult.RemovedBlocks, removeResult.MatchSeeds, removeResult.GameScore.LastAddScore);
            UpdateData(removeResult.MapAfterRemoved);
        }

        private async Task RemoveAnimation(
            BlockView blockView,
            Action playFx,
            float delayTime
        )
        {
            await new WaitForSeconds(delayTime).GetAwaiter();

            // The sequence is not awaited; the FxShowTime wait starts as it begins, so the effect
            // overlaps the scaling instead of following it.
            DOTween.Sequence()
                .SetId(this)
                .Append(blockView.transform.DOScale(BlockExpAnim.Scale1,
                    BlockExpAnim.Scale1Duration))
                .Append(blockView.transform.DOScale(BlockExpAnim.Scale2,
                    BlockExpAnim.Scale2Duration));

            await new WaitForSeconds(BlockExpAnim.FxShowTime).GetAwaiter();
            playFx();
        }

        private float CalculateDelayRemoveByDistance(float distance)
        {
            return BlockExpAnim.DelayRemovePerUnit * distance;
        }
        
        private float GetAnimationDuration(float delayTime)
        {
            // The wait must cover the longer of the two scale steps or the effect delay; e.g.
            // durations 0.1 and 0.15 with FxShowTime 0.2 give 0.25 plus the block's delay.
            return ((BlockExpAnim.Scale1Duration + BlockExpAnim.Scale2Duration >
                     BlockExpAnim.FxShowTime
                ? BlockExpAnim.Scale1Duration + BlockExpAnim.Scale2Duration
                : BlockExpAnim.FxShowTime) +
                    delayTime);
        }

        private async Task ShowRemoveBlocksFx(Block[] removedBlocks, Block[] matchSeeds, int addScore)
        {
            var animationDuration = 0f;
            var newMatchSeeds = new System.Collections.Generic.List<Block>();

            // Only seeds whose coordinate is also among the removed blocks are kept, so distances
            // and the score position refer to cells that actually explode.
            foreach (var matchSeed in matchSeeds)
            {
                foreach (var removedBlock in removedBlocks)
                {
                    if (matchSeed.Coordinate.Equals(removedBlock.Coordinate))
                    {
                        newMatchSeeds.Add(matchSeed);
                        break;
                    }
                }
            }

            matchSeeds = newMatchSeeds.ToArray();
            foreach (var block in removedBlocks)
            {
                var blockView = GetBlockView(block);
                // When no seed survives filtering, the distance defaults to zero. The per-block
                // delay grows with the distance to the nearest surviving seed.
                if (blockView == null) continue;
                // With seeds at (2,2) and (5,2), a block at (4,2) is 1 unit from the nearest one,
                // so its delay is one DelayRemovePerUnit.
                var distance = matchSeeds
                    .Select(matchSeed => Vector2.Distance(block.Coordinate, matchSeed.Coordinate))
                    .DefaultIfEmpty(0f).Min();

                var delayTime = CalculateDelayRemoveByDistance(distance);
                _hub.Publish(new BlockExplosionEvent
                {
                    Block = block, DistanceFromOriginalPoint = Vector2.Distance(block.Coordinate,
                        matchSeeds.Length > 0 ? matchSeeds[0].Coordinate : Vector2.zero),
                    DelayTime = delayTime
                });

                // Fire-and-forget; the caller only waits once, for the largest duration collected
                // below. The null check inside the callback covers a view destroyed before it
                // runs, which Unity's == reports as null.
                RemoveAnimation(blockView, () =>
                    {
                        if (blockView != null) FxViewCreator.ShowExplosionFx(blockView.transform.position);
                    },
                    delayTime);


                animationDuration = Mathf.Max(animationDuration, GetAnimationDuration(delayTime));
            }
            await new WaitForSeconds(animationDuration).GetAwaiter();           


            // The score popup appears at the first surviving seed's view, or at the world origin
            // when no seed survived or it has no view.
            GameNumber gameNumber = new()
            {
                Number = addScore,
                ShowPosition = GetBlockView(matchSeeds.SafeGetWithDefault(0, null))?.transform.position ?? Vector3.zero
            };

            // Picks the first prefab whose range holds the score, with both bounds inclusive; if
            // none matches, no number is shown.
            var n = AnimNumberPrefabs.FirstOrDefault(n =>
                n.ScoreRangeMin <= gameNumber.Number && !(n.ScoreRangeMax < gameNumber.Number));
            if (n != null)
            {
                Instantiate(n, gameNumber.ShowPosition, n.transform.rotation).ShowNumber(gameNumber.Number.ToString());
            }
        }


        public void UpdateData(LevelMap data)
        {
            _levelMapData = data;
            // With a map size of 8 by 6, the offset is (-4,-3), so cell (0,0) is placed at (-4,-3)
            // before the 3D conversion.
            var size = data.GetSize();
            _mapOffset = -new Vector2(size.x, size.y) / 2;
            // Each call discards all previous views and instantiates fresh ones, including for
            // cells that did not change.
            _floors = UpdateView(data.Floors, _floors, CreateView);
            _blocks = UpdateView(data.Blocks, _blocks, CreateView);
        }

        private async Task ShowMove(MoveResult move)
        {
            // A swap is animated only when both cells have views; otherwise the handler skips
            // straight to the rebuild.
            BlockView srcBlockView = GetBlockView(move.SourceMove?.From);
            BlockView targetBlockView = GetBlockView(move.TargetMove?.From);
            if (srcBlockView != null && targetBlockView != null)
            {
                // Source is processed first and writes its view into the target cell, then the
                // target view is written into the source cell; both views were looked up
                // beforehand, so the overwrite does not lose either.
                DOTween.Sequence()
                    .Append(ChangeBlock(move.SourceMove, srcBlockView, SourceBlockMoveAnim))
                    .Join(ChangeBlock(move.TargetMove, targetBlockView, TargetBlockMoveAnim));

                await new WaitForSeconds(MoveSeconds).GetAwaiter();
            }

            UpdateData(move.ResultMap);
        }

        private async Task ShowRegenerate(MapRegenerateResult regenerate)
        {
            var seq = DOTween.Sequence();
            // ToArray runs the selector once; the array is enumerated three times below, and lazy
            // evaluation would instantiate new views on each pass.
            var blockChanges = regenerate.ExistedBlockChanges.Concat(regenerate.NewBlockChanges)
                .Select(change =>
                {
                    BlockView blockView = GetBlockView(change.From);
                    float delay = 0;
                    // Cells with no view get one created at the From cell at zero scale, with a
                    // delay growing with x and shrinking with y; e.g. (3,2) with both steps at
                    // 0.01 gives 0.01 s.
                    if (blockView == null)
                    {
                        blockView = CreateView(change.From);
                        blockView.transform.localScale = Vector3.zero;
                        var cord = change.From.Coordinate;
                        delay = cord.x * DropXDelaySeconds - cord.y * DropYDelaySeconds;
                    }

                    return (change, blockView, delay);
                }).ToArray();
            foreach (var (change, blockView, delay) in blockChanges)
            {
                seq.Join(ChangeBlock(change, blockView, DropAnim).SetDelay(delay));
            }

            if (blockChanges.Any())
            {
                var maxDelay = blockChanges.Select(item => item.delay).Max();
                // Waits DropSeconds plus the largest start delay; the tweens themselves run for
                // MoveSeconds, as set in ChangeBlock.
                await new WaitForSeconds(DropSeconds + maxDelay).GetAwaiter();
            }

            UpdateData(regenerate.LevelMap);
        }

        private BlockView GetBlockView(Block block)
        {
            if (block == null) return null;
            var coordinate = block.Coordinate;
            // Lookup is by row y, then column x, matching how SetBlockView stores views.
            return _blocks.SafeGetWithDefault(coordinate.y, null).SafeGetWithDefault(coordinate.x, null);
        }

        private void SetBlockView(BlockView blockView)
        {
            var coordinate = blockView.Block.Coordinate;
            // The coordinate must lie inside the current grid; any view already in that cell is
            // overwritten.
            _blocks[coordinate.y][coordinate.x] = blockView;
        }

        private Tween ChangeBlock(BlockChange change, BlockView blockView, TransformAnimationConfig anim)
        {
            // The block data and grid slot move to the destination before the tween plays, so
            // later lookups find the view at its new cell.
            var localPosition = GetLocalPosition(change.To.Coordinate);
            blockView.UpdateData(change.To);
            SetBlockView(blockView);
            // Tweens are tagged with their view, so this kills any tween still running on the same
            // view before a new one starts.
            DOTween.Kill(blockView);
            return anim.DoLocalTransform(blockView.transform,
                new TransformConfig(localPosition, Vector3.one, Vector3.zero), MoveSeconds).SetId(blockView);
        }

        private TView[][] UpdateView<TData, TView>(
            TData[][] data,
            TView[][] views,
            Func<TData, TView> creator
        ) where TView : MonoBehaviour
        {
            Array.ForEach(views,
                r => Array.ForEach(r,
                    v =>
                    {
                        // Unity's == treats destroyed objects as null, so empty cells and already
                        // destroyed views are skipped.
                        if (v != null) Destroy(v.gameObject);
                    }));
            return data.Select(r => r.Select(creator).ToArray()).ToArray();
        }

        private FloorView CreateView(Floor floor)
        {
            // Floors are not null-checked as blocks are, so every floor cell must hold a value.
            var floorView = Instantiate(FloorViewPrefab, FloorRoot, false);
            floorView.transform.localPosition =
                LevelMapViewConfig.Get3DPositionFrom2DCoordinate((Vector2) floor.Coordinate + _mapOffset);
            floorView.UpdateData(floor);
            return floorView;
        }

        private BlockView CreateView(Block block)
        {
            // Empty cells stay null in the grid, which GetBlockView and the theme loop treat as
            // having no view.
            if (block == null) return null;
            var blockView = Instantiate(BlockViewPrefab, BlockRoot, false);
            // Until a theme arrives, the prefab's own config is kept.
            if (_pieceConfig != null) blockView.Config = _pieceConfig;
            blockView.transform.localPosition = GetLocalPosition(block.Coordinate);
            blockView.UpdateData(block);
            return blockView;
        }

        private Vector3 GetLocalPosition(Vector2Int coordinate) =>
            LevelMapViewConfig.Get3DPositionFrom2DCoordinate((Vector2) coordinate + _mapOffset);
    }
}
