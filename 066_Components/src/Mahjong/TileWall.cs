/*
 * Builds and serves one side of the wall, whose tiles are the transform's children in order. Even
 * child indices sit low and odd ones directly above at the same x, so each pair forms one stack.
 * TileManager reads tiles by child index through GetTile, and the Pick methods count stacks
 * backward from the last child.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using MahjongGames.Common.Tiles.Theme;
using UnityEngine;
using DG.Tweening;

namespace Mahjong
{
    public class TileWall: MonoBehaviour, ITileThemeConsumer
    {
        public const int TilesPerStack = 2;
        public int initTileCount = 24;
        public int TileCount => transform.childCount;
        /// <summary>
        /// Rounds up, so 24 children give 12 stacks and 25 give 13.
        /// </summary>
        public int StackCount => Mathf.CeilToInt(TileCount / (float)TilesPerStack);

        [ContextMenu("Clear")]
        public void Clear()
        {
            for (var i = transform.childCount - 1; i >= 0; i--)
            {
                var child = transform.GetChild(i).gameObject;
                // Destroy is deferred to the end of the frame in play mode; edit mode needs
                // DestroyImmediate.
                if (Application.isPlaying)
                    Destroy(child);
                else
                    DestroyImmediate(child);
            }
        }

        //使用Tween创建牌山
        public IEnumerator CreateWallCo(Vector3 tileSize, float tileScale, bool isAnim, float interval, float singleDuration
        , Action onComplete = null)
        {
            Clear();
            // Detaching right away brings childCount to zero before new tiles are parented;
            // otherwise the deferred Destroy would leave the old children counted.
            transform.DetachChildren();

            var intervalYield = new WaitForSeconds(interval);
            float xPos = tileSize.x * 0.5f;
            for (var i = 0; i < initTileCount; i++)
            {
                var order = i % TilesPerStack;

                // tileSize.z sets the height: order 0 sits at half a depth and order 1 at one and
                // a half, so a depth of 0.5 gives 0.25 and 0.75.
                var zPos = (order + 0.5f) * tileSize.z;
                var position = new Vector3(xPos,
                    zPos, //身位
                    0
                );

                var tile = TileManager.Instance.InstantiateTile();
                // x advances only after the second tile of a stack, so both tiles share x.
                if (order == 1)
                {
                    xPos += tileSize.x;
                }

                tile.transform.SetParent(transform, false);
                tile.transform.localEulerAngles = new Vector3(90, 0, 0);
                tile.transform.localScale = tileScale * Vector3.one;

                //动画：创建牌
                if (!isAnim)
                {
                    tile.transform.localPosition = position;
                }
                else
                {
                    // Animated tiles start 0.05 above their spot and ease down. The wait follows
                    // each tween start, so onComplete can fire while the last tween still runs if
                    // interval is shorter than singleDuration.
                    tile.transform.localPosition = position + Vector3.up * 0.05f;
                    tile.transform.DOLocalMove(position, singleDuration).SetEase(Ease.InCubic);
                    yield return intervalYield;
                }
            }


            onComplete?.Invoke();
        }

        //缩放
        public void ArrangeTiles(Vector3 tileSize, float tileScale)
        {
            foreach (Transform tile in transform)
            {
                //做缩放
                var scale = tileScale / tile.localScale.x;
                tile.localPosition *= scale;
                tile.localScale = tileScale * Vector3.one;
            }
        }

        public Tile GetTile(int index)
        {
            // Out-of-range indices and children without a Tile give null.
            if (index < 0 || index >= transform.childCount)
                return null;
            return transform.GetChild(index).GetComponent<Tile>();
        }

        /*
         * 从尾端向后弹出stackCount墩，并跳过skippedStackCount个牌墩
         */
        public IEnumerable<Transform> PickTileStacks(int stackCount, int skippedStackCount, out bool isEnoughPicked)
        {
            List<Transform> tileFaceStacks = new List<Transform>();
            var tileStackSize = 2 * stackCount;
            var skippedIndex = skippedStackCount * 2;

            var j = transform.childCount - 1;
            for (var i = 0; j >= 0; j--, i++)
            {
                // i counts from the last child, so children whose distance from the end lies in
                // [skippedIndex, skippedIndex + tileStackSize) are kept, back to front. Example:
                // 24 children, stackCount 2, skipped 1 keeps children 21, 20, 19 and 18.
                if (i < skippedIndex || i >= (skippedIndex + tileStackSize))
                        continue;
                tileFaceStacks.Add(transform.GetChild(j));
            }

            // False when the wall ran out before enough tiles were collected.
            isEnoughPicked = tileFaceStacks.Count == tileStackSize;
            return tileFaceStacks;
        }

        public IEnumerable<Transform> PickDealerSkipping(int skippedStackCount)
        {
            Transform[] tileFaceStacks = new Transform[2];
            // Matches InitTiles' start when the wall has an even count: 24 children with 3 skipped
            // give 17 and 13, the tiles DrawDealerSkippingTiles takes at list positions 0 and 4.
            var endIndex = transform.childCount - skippedStackCount * 2 - 1;
            tileFaceStacks[0] = transform.GetChild(endIndex);
            tileFaceStacks[1] =
                transform.GetChild(endIndex - 4);
            
            return tileFaceStacks;
        }

        public void ApplyTheme(TileTheme tileTheme)
        {
            // By default GetComponentsInChildren skips inactive objects, so inactive tiles keep
            // their old theme.
            foreach (var tile in GetComponentsInChildren<Tile>())
            {
                tile.ApplyTheme(tileTheme);
            }
        }
    }
}
