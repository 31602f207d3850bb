/*
 * Plays small idle animations when the player clicks tiles in their own hand; it acts as a handler
 * registered with TileInputManager. OnClick sends a standing tile to a pop-and-spin and a laid
 * tile with no hand or group to a flip. A three-tile group gets a staggered jump, and any other
 * gang group has its tiles circle a shared pivot. Each animation turns input off and makes the
 * hand skip the moving tiles while arranging. The tween's onKill hands the tiles back, rearranges
 * the hand and turns input on again. Hover and drag callbacks do nothing.
 */
using DG.Tweening;
using static PrettyLog;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Mahjong
{
    [PrettyLog.Provider("IdleAction", "handler", "grey", "lime")]
    public class TileIdleActionHandler : MonoBehaviour, ITileInputHandler
    {
        /// <summary>
        /// Seconds for the first pop of a standing tile.
        /// </summary>
        public float standPopInterval = 0.1f;
        /// <summary>
        /// Total spin time; each of the two half-turn steps, and each move between them, takes half
        /// of it.
        /// </summary>
        public float standRotateInterval = 0.4f;
        public float standDropInterval = 0.1f;

        /// <summary>
        /// Stagger between successive tiles in both group animations; with 0.15, three tiles start
        /// at 0, 0.15 and 0.3 seconds.
        /// </summary>
        public float tripJumpInterval = 0.15f;


        public float gangbuPopDuration = 0.1f;
        public float gangbuCircleDuration = 1f;
        public float gangbuDropDuration = 0.2f;

        /// <summary>
        /// Indexed by a tile's position in a gang group. Each entry gives the tile-relative
        /// direction the tile is pushed out before circling: index 0 goes right, index 2 goes left.
        /// </summary>
        private Func<Transform, Vector3>[] _gangbuDirs = new Func<Transform, Vector3>[]{
            t => t.right,
            t => -t.up,
            t => -t.right,
            t => t.up
        };

        /// <summary>
        /// Registers only if the manager already exists; OnDestroy mirrors this.
        /// </summary>
        void Start()
        {
            if (TileInputManager.HasInstance)
            {
                TileInputManager.Instance.Register(this);
            }
        }

        void OnDestroy()
        {
            if (TileInputManager.HasInstance)
            {
                TileInputManager.Instance.Unregister(this);
            }
        }

        /// <summary>
        /// 竖立的牌弹跳放倒。
        /// </summary>
        /// <param name="tile"></param>
        void PlayStandTile(Tile tile)
        {
            PrettyLog.Log("play stand: {0}", tile);
            // The hand may be null; then OnAnimComplete only restores input.
            TileHand hand = tile.ParentHand;

            if (hand != null)
                hand.IgnoreTileInArrange(tile);

            // 表现
            var t = tile.transform;

            Vector3 s = t.localPosition;  // start pos
            Vector3 pop = s + t.up * TileManager.Instance.TileSize.y;
            Vector3 down = s + t.up * TileManager.Instance.TileSize.y * 0.5f;
            // Two half turns about local z. er equals the starting rotation turned a full 360, so
            // the tile ends facing as it began.
            Quaternion sr = t.localRotation * Quaternion.Euler(0, 0, 180);
            Quaternion er = sr * Quaternion.Euler(0, 0, 180);

            TileInputManager.Instance.canInteract = false;
            // The pop and the first half turn run together, then it drops to half height, turns
            // again, rises and bounces back to s. onKill also runs on normal completion because a
            // finished sequence is killed, so input comes back either way.
            DOTween.Sequence()
                .Append(t.DOLocalMove(pop, standPopInterval).SetEase(Ease.OutCirc))
                .Join(t.DOLocalRotateQuaternion(sr, standRotateInterval * 0.5f))
                .Append(t.DOLocalMove(down, standRotateInterval * 0.5f).SetEase(Ease.OutSine))
                .Append(t.DOLocalRotateQuaternion(er, standRotateInterval * 0.5f))
                .Append(t.DOLocalMove(pop, standRotateInterval * 0.5f).SetEase(Ease.OutSine))
                .Append(t.DOLocalMove(s, standDropInterval).SetEase(Ease.OutBounce))
                .onKill = () =>
                {
                    OnAnimComplete(hand, new Tile[] { tile });
                };
        }

        /// <summary>
        /// 放下的牌翻转复位。
        /// </summary>
        /// <param name="tile"></param>
        void PlayNotStandingTile(Tile interactingTile)
        {
            // With no hand, or a tile outside any group, a single laid-tile flip is played
            // instead.
            TileHand parent = interactingTile.ParentHand;
            if (parent == null)
            {
                PlayLaidTile(interactingTile, parent);
                return;
            }

            TileGroup grp = parent.GetGroupById(interactingTile.GroupId);
            if (grp == null)
            {
                PlayLaidTile(interactingTile, parent);
                return;
            }

            // Size 3 is a triple. Any other size needs a GangTileGroup, and anything else is only
            // logged.
            switch (grp.Size)
            {
                case 3:
                    PlayTripleTiles(grp, interactingTile);
                    break;

                default:
                    if (grp is GangTileGroup)
                    {
                        PlayGangBuTiles(grp, interactingTile);
                    }
                    else
                    {
                        DebugWrapper.LogErrorFormat("Unsupported group: {0}", grp.GetType());
                    }
                    break;
            }
        }

        /// <summary>
        /// Mirrors PlayStandTile but moves along forward by tile depth, turns about local y and
        /// uses fixed timings.
        /// </summary>
        void PlayLaidTile(Tile tile, TileHand hand)
        {
            PrettyLog.Log("play laid: {0}", tile);
            TileInputManager.Instance.canInteract = false;
            if (hand != null)
                hand.IgnoreTileInArrange(tile);
            // 表现
            var t = tile.transform;
            Vector3 s = t.localPosition;  // start pos
            Vector3 pop = s + t.forward * TileManager.Instance.TileSize.z;
            Vector3 propup = s + t.forward * TileManager.Instance.TileSize.z * 0.5f;
            Quaternion sr = t.localRotation * Quaternion.Euler(0, 180, 0);
            Quaternion er = sr * Quaternion.Euler(0, 180, 0);
            DOTween.Sequence()
                .Append(t.DOLocalMove(pop, 0.3f).SetEase(Ease.OutCirc))
                .Join(t.DOLocalRotateQuaternion(sr, 0.25f))
                .Append(t.DOLocalMove(propup, 0.25f).SetEase(Ease.OutSine))
                .Append(t.DOLocalRotateQuaternion(er, 0.25f))
                .Append(t.DOLocalMove(pop, 0.25f).SetEase(Ease.OutSine))
                .Append(t.DOLocalMove(s, 0.3f).SetEase(Ease.OutBounce))
                .onKill = () =>
                {
                    OnAnimComplete(hand, new Tile[] { tile });
                };
        }

        /// <summary>
        /// 刻子的动画。
        /// </summary>
        void PlayTripleTiles(TileGroup grp, Tile mainTile)
        {
            // A tile not in the group returns before input is disabled, so nothing needs
            // restoring.
            int mainTileIndex = Array.IndexOf(grp.tiles, mainTile);
            if (mainTileIndex < 0)
            {
                return;
            }

            // 表现
            TileInputManager.Instance.canInteract = false;
            grp.hand.IgnoreTilesInArrange(grp.tiles);
            // Jump order starts at the clicked tile. From index 0 or 1 it steps forward
            // cyclically, for example 1, 2, 0. From index 2 it steps backward: 2, 1, 0.
            int currIndex = mainTileIndex;
            var seq = DOTween.Sequence();
            for (int i = 0; i < grp.Size; i++)
            {
                // First jump tile and get closer to the other tile.
                seq.Join(
                    DoPlayTripleJump(
                        grp.tiles[currIndex],
                        tripJumpInterval * i
                    )
                );

                if (mainTileIndex < 2)
                {
                    currIndex = (int)Mathf.Repeat(currIndex + 1, grp.Size);
                }
                else
                {
                    currIndex = currIndex - 1;
                }

            }

            seq.onKill = () =>
            {
                OnAnimComplete(grp.hand, grp.tiles);
            };

        }

        /// <summary>
        /// Moves 1.5 tile depths forward in 0.2 s and back in 0.3 s. The ease is set on the whole
        /// sequence.
        /// </summary>
        Tween DoPlayTripleJump(Tile tile, float delay = 0f)
        {
            var t = tile.transform;

            Vector3 s = t.localPosition;  // start pos
            var offset = t.forward * TileManager.Instance.TileSize.z * 1.5f;

            Vector3 ed = s + offset;

            return DOTween.Sequence()
                .SetDelay(delay)
                .Append(t.DOLocalMove(ed, 0.2f))
                .Append(t.DOLocalMove(s, 0.3f))
                .SetEase(Ease.OutCirc);
        }

        /// <summary>
        /// 旋绕。
        /// </summary>
        void PlayGangBuTiles(TileGroup grp, Tile mainTile)
        {
            int mainTileIndex = Array.IndexOf(grp.tiles, mainTile);
            if (mainTileIndex < 0)
            {
                return;
            }

            int currIndex = mainTileIndex;

            // for rotate
            float x = Mathf.Lerp(grp.tiles[0].transform.localPosition.x, grp.tiles[2].transform.localPosition.x, 0.5f);
            float y = Mathf.Lerp(grp.tiles[1].transform.localPosition.y, grp.tiles[3].transform.localPosition.y, 0.5f) + TileManager.Instance.TileSize.y;
            // Pivot x is midway between tiles 0 and 2, y is midway between tiles 1 and 3 plus one
            // tile height, and z comes from tile 0; this reads four tiles.
            Vector3 pivot = new Vector3(x, y, grp.tiles[0].transform.localPosition.z);

            // 表现
            TileInputManager.Instance.canInteract = false;
            grp.hand.IgnoreTilesInArrange(grp.tiles);
            var seq = DOTween.Sequence();
            for (int i = 0; i < grp.Size; i++)
            {
                var tile = grp.tiles[currIndex];
                seq.Join(
                    DoPlayGangbuAnim(tile, currIndex, pivot, tripJumpInterval * i)
                );

                // Steps cyclically from the clicked tile; for example, clicking index 2 of four
                // gives 2, 3, 0, 1 at delays 0, 0.15, 0.3 and 0.45.
                currIndex = (int)Mathf.Repeat(currIndex + 1, grp.Size);
            }

            seq.onKill = () =>
            {
                OnAnimComplete(grp.hand, grp.tiles);
            };
        }

        Tween DoPlayGangbuAnim(Tile tile, int index, Vector3 pivot, float delay)
        {
            var t = tile.transform;

            Vector3 s = t.localPosition;  // start pos
            // Lifts one tile height in the parent's local space, then pushes out by half a tile
            // height.
            Vector3 up = t.localPosition + Vector3.up * TileManager.Instance.TileSize.y;

            float radius = TileManager.Instance.TileSize.y * 0.5f;

            var offsetDir = _gangbuDirs[index](t);
            // The outward direction is flipped for a standing tile at index 1.
            if (tile.Status == TileStatus.Stand && index == 1)
            {
                offsetDir *= -1;
            }
            Vector3 popPos = up + offsetDir * radius;

            float popRadius = Vector3.Distance(popPos, pivot);
            // The target is the current angle plus 2π, so the tile makes exactly one full turn.
            float toRad = CalcRad(popPos, pivot) + (Mathf.PI * 2f);

            return DOTween.Sequence()
                .Append(t.DOLocalMove(popPos, gangbuPopDuration))
                .Append(CircleTileAroundPoint(t, pivot, popRadius, toRad, gangbuCircleDuration))
                .Append(t.DOLocalMove(s, gangbuDropDuration))
                .SetEase(Ease.OutCirc);
        }

        Tween CircleTileAroundPoint(Transform tileT, Vector3 pivot, float radius, float toRad, float duration)
        {
            // The getter reads the tile's current angle when the tween starts. The setter places
            // the tile on a circle in the x-z plane at the pivot's height.
            return DOTween.To(() => CalcRad(tileT.localPosition, pivot), r =>
            {
                float x = Mathf.Cos(r) * radius;
                float z = Mathf.Sin(r) * radius;
                tileT.localPosition = pivot + new Vector3(x, 0, z);
            }, toRad, duration);
        }

        float CalcRad(Vector3 pos, Vector3 pivot)
        {
            var diff = pos - pivot;
            var dir = diff.normalized;

            // Atan2 of z over x gives the angle in the x-z plane, in radians from -π to π.
            return Mathf.Atan2(dir.z, dir.x);
        }

        void OnAnimComplete(TileHand hand, IEnumerable<Tile> animatedTiles)
        {
            // With no hand there is nothing to rearrange, but input still comes back.
            if (hand != null)
            {
                hand.StopIgnoreTilesInArrange(animatedTiles);
                hand.ArrangeTiles(true);
            }
            TileInputManager.Instance.canInteract = true;


        }

        #region impl interface

        public void SetInteractable(bool isInteractable)
        {
        }

        /// <summary>
        /// Only tiles in the player's own hand take part.
        /// </summary>
        public bool IsTileInteractable(Tile tile)
        {
            return tile.IsInSelfHand;
        }

        public bool IsTileDraggable(Tile tile)
        {
            return false;
        }

        public void OnMouseEnter(Tile tile, out Tile[] attachedTiles, InputEventArgs e)
        {
            attachedTiles = null;
        }

        public void OnMouseLeave(Tile leaveTile, Tile[] attachedTiles, Tile enterTile, InputEventArgs e)
        {
        }

        /// <summary>
        /// The &amp;&amp; binds first, so a standing tile is skipped only when e.canPlay is true;
        /// when it is false, the tile reaches PlayStandTile. A tile outside the own hand is always
        /// skipped.
        /// </summary>
        public void OnClick(Tile tile, Tile[] attachedTiles, bool isFirstClick, InputEventArgs e)
        {
            // 竖立（有麻烦的兼容问题），或不在自己手上
            if (e.canPlay && tile.Status == TileStatus.Stand || !tile.IsInSelfHand)
            {
                return;
            }

            // 手机，暂不支持非组牌的首次点击。
            if (e.inputMode == TileInputManager.InputMode.Touch && !tile.IsGrouped && isFirstClick)
            {
                return;
            }

            // 竖立的牌弹跳放倒。
            if (tile.Status == TileStatus.Stand)
            {
                PlayStandTile(tile);
                return;
            }

            // 放下的牌翻转复位。
            PlayNotStandingTile(tile);
        }

        public void OnTouchBegin(Tile tile, out Tile[] attachedTiles, InputEventArgs e)
        {
            attachedTiles = null;
        }
        public void OnDragStart(Tile draggingTile, Tile[] attachedTiles, InputEventArgs e) { }

        public void OnDragging(Tile draggingTile, Tile[] attachedTiles, InputEventArgs e) { }
        public void OnDragCancel(Tile draggingTile, Tile[] attachedTiles, InputEventArgs e) { }
        public void OnDragFinish(Tile draggingTile, Tile[] attachedTiles, InputEventArgs e) { }

        #endregion
    }
}
