/*
 * Builds the multi-bird reveal as a DOTween sequence of callbacks and returns it from ShowNiaoPai.
 * Tile positions and the fan text position are fixed when the sequence is built. Below
 * minToUseCircle tiles they form a centred row; otherwise they come from a custom list for that
 * count, or from an ellipse. The callbacks lay out pooled NiaoPaiView items, flash them one by one
 * when the winner is South, and flip each one to show hits and misses. Last, they show the score
 * with a matching effect, and killing the sequence hides the background and effects through Reset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Components;
using Components.Audio;
using Components.UI;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using ZZMJ;
using ZZMJ.View;
namespace Mahjong
{

    /// <summary>
    /// 扎鸟表演
    /// </summary>
    public class MultiNiaoPaiView : MonoBehaviour
    {
        [Tooltip("鸟牌背景")]
        public GameObject goNiaoBG;
        [Tooltip("鸟牌预设")]
        public NiaoPaiView prefNiaoPai;
        [Tooltip("鸟牌音效")]
        public AudioClip acNiaoPai;
        [Tooltip("扎中音效")]
        public AudioClip acNiaoPaiHit;
        [Tooltip("鸟牌番数")]
        public Text txtFanShu;
        [Tooltip("番数特效")]
        public GameObject[] fxFan;
        [Tooltip("番数音效")]
        public AudioClip acFan;

        [Header("自定义布局")]
        [Tooltip("位置坐标")]
        public Vector2Array[] customPosList;

        [Header("线性布局")]
        [Tooltip("鸟牌偏移")]
        public Vector2 offsetBird = new Vector2(200, 0);
        [Tooltip("文字偏移")]
        public Vector2 offsetText = new Vector2(0, -200);
        /// <summary>
        /// Multipliers are centred on zero: count 3 gives -1, 0, 1 and count 4 gives -1.5, -0.5,
        /// 0.5, 1.5, each passed to offsetBird.WithMulX before offsetText is added. Count 0 returns
        /// an empty array.
        /// </summary>
        private Vector2[] CalLinearPos(int count)
        {
            var rst = new Vector2[count];
            float halfOffset = (count - 1) / 2f;
            for (int i = 0; i < count; i++)
            {
                rst[i] = offsetBird.WithMulX(i - halfOffset) + offsetText;
            }
            return rst;
        }
        [Header("环形布局")]
        [Tooltip("使用环形布局的最小个数")]
        public int minToUseCircle = 5;
        [Tooltip("使用固定角度的最大个数")]
        public int maxToFixAngle = 4;
        [Tooltip("固定角度")]
        public float angleMaxBird = 60f;
        [Tooltip("鸟牌x半径")]
        public float radiusXBird = 400;
        [Tooltip("鸟牌y半径")]
        public float radiusYBird = 500;
        [Tooltip("鸟牌偏移")]
        public Vector2 offsetAll = new Vector2(0, -50);
        private Vector2[] CalCirclePos(int count)
        {
            Vector2[] rst = new Vector2[count];
            float halfCount = (count - 1) / 2f;
            // The fixed step applies only up to maxToFixAngle tiles; above that the full 360
            // degrees is split evenly by count.
            float angleOffset = count <= maxToFixAngle ? angleMaxBird : 360f / count;
            for (int i = 0; i < count; i++)
            {
                // The middle index sits at 90 degrees, the top of the ellipse. With the defaults
                // and 5 tiles the step is 72, giving 234, 162, 90, 18 and -54 degrees: lower left,
                // upper left, top, upper right and lower right.
                float angle = 90 - angleOffset * (i - halfCount);
                angle *= Mathf.Deg2Rad;
                rst[i] = new Vector2(Mathf.Cos(angle) * radiusXBird, Mathf.Sin(angle) * radiusYBird) + offsetAll;
            }
            return rst;
        }

        /// <summary>
        /// The callbacks index this pool by tile position, so they rely on the panel callback
        /// having filled it with data.tiles.Count items.
        /// </summary>
        ListView<NiaoPaiView> niaoPaiList = new ListView<NiaoPaiView>();
        /// <summary>
        /// All timing comes from interval. For a South winner with 2 tiles and interval t, the
        /// panel shows at 0, flashes at t, 2t and 3t, reveals at 4t, 5t and 6t, and the fan at 7t.
        /// For any other winner the reveals get no gaps between them, so every tile is revealed at
        /// t and the fan shows at 2t.
        /// </summary>
        public Sequence ShowNiaoPai(ZZMJBirdResultData data, float interval)
        {
            bool selfWinner = data.winner == WindDirection.South;
            var tileCount = data.tiles.Count;
            Sequence seq = DOTween.Sequence();
            seq.AppendCallback(MakeShowNiaoPanel(data));
            
            if (selfWinner)
            {
                // 自摸显示闪烁
                seq.AppendInterval(interval);
                // 全部牌数重复一遍
                for (int i = 0; i <= tileCount; i++)
                {
                    // The loop runs tileCount + 1 times, and its last step only darkens the final
                    // tile.
                    var index = i;
                    if (index > 0)
                    {
                        seq.AppendInterval(interval);
                    }
                    seq.AppendCallback(MakeFlashSingleNiao(data, index));
                }
            }
            seq.AppendInterval(interval);
            // 正常/背景显示
            var hits = new List<int>(data.hits);
            var firstHit = false;
            for (int i = 0; i <= tileCount; i++)
            {
                var index = i;
                if (selfWinner && index > 0)
                {
                    seq.AppendInterval(interval);
                }
                var hit = false;
                if (index < data.tiles.Count)
                {
                    var tile = data.tiles[index];
                    // Each match removes one entry from the copy, so a duplicate counts only as
                    // often as hits holds it: tiles 5, 5 with hits 5 mark only the first tile.
                    // Because it is a copy, data.hits stays unchanged.
                    if (hits.Contains(tile))
                    {
                        hit = true;
                        hits.Remove(tile);
                    }
                }
                // firstHit is read before it is set below, so only the first hit tile gets the
                // flag that plays the hit sound.
                seq.AppendCallback(MakeShowSingleNiao(data, index, hit, hit && !firstHit));
                if (hit)
                {
                    // 有中
                    firstHit = true;
                }
            }
            // 显示番数
            seq.AppendInterval(interval);
            seq.AppendCallback(MakeShowFan(data));
            seq.onKill = Reset;
            return seq;
        }

        private TweenCallback MakeShowNiaoPanel(ZZMJBirdResultData data)
        {
            Vector2[] posList;
            var tileCount = data.tiles.Count;
            // This runs at build time, so the text position and tile positions are fixed before
            // any callback fires.
            if (tileCount < minToUseCircle)
            {
                posList = CalLinearPos(tileCount);
                (txtFanShu.transform as RectTransform).anchoredPosition = offsetText;
            }
            else
            {
                // Custom positions are looked up by tile count and must hold at least that many
                // entries; when none are found, the ellipse is used.
                posList = customPosList.SafeGetWithDefault(tileCount, new Vector2Array()).array;
                if (posList.IsNullOrEmpty())
                {
                    posList = CalCirclePos(tileCount);
                }
                (txtFanShu.transform as RectTransform).anchoredPosition = Vector2.zero;
            }
            return () =>
            {
                // 1.显示鸟牌
                niaoPaiList.Update((view, idx) =>
                {
                    (view.transform as RectTransform).anchoredPosition = posList[idx];
                    // Every tile starts unrotated, with a normal front, a grey background and its
                    // hit effect off, so a reused item carries nothing over.
                    view.tile.Code = data.tiles[idx];
                    view.tile.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
                    view.tile.SetRenderStyle(TileRenderStyle.Normal, Tile.MaterialSlots.Front);
                    view.imgBg.color = Color.gray;
                    view.hitFx.SetActive(false);
                }, tileCount, () => Instantiate(prefNiaoPai, prefNiaoPai.transform.parent, false));
                txtFanShu.gameObject.SetActive(false);
                goNiaoBG.SetActive(true);
            };

        }
        private TweenCallback MakeFlashSingleNiao(ZZMJBirdResultData data, int idx)
        {
            return () =>
            {
                // 显示当前
                if (idx < data.tiles.Count)
                {
                    var niaoPai = niaoPaiList.list[idx];
                    // The current tile gets a normal back and a white background, and the previous
                    // one is set to dark and grey, so one tile stands out at a time.
                    niaoPai.tile.SetRenderStyle(TileRenderStyle.Normal, Tile.MaterialSlots.Back);
                    niaoPai.imgBg.color = Color.white;
                    App.audioPlayer.PlayOneShot(acNiaoPai);
                }
                // 隐藏上一个
                if (idx > 0)
                {
                    var niaoPai = niaoPaiList.list[idx - 1];
                    niaoPai.tile.SetRenderStyle(TileRenderStyle.Dark, Tile.MaterialSlots.Back);
                    niaoPai.imgBg.color = Color.gray;
                }
            };
        }
        private TweenCallback MakeShowSingleNiao(ZZMJBirdResultData data, int idx, bool hit, bool firstHit)
        {
            return () =>
            {
                // 显示当前
                if (idx < data.tiles.Count)
                {
                    var niaoPai = niaoPaiList.list[idx];
                    // A 180 degree turn about Y reveals the tile; a miss gets a dark front and a
                    // hit gets its effect.
                    niaoPai.tile.transform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));
                    if (hit)
                    {
                        // 显示中爆炸
                        niaoPai.hitFx.SetActive(true);
                        if (firstHit)
                        {
                            App.audioPlayer.PlayOneShot(acNiaoPaiHit);
                        }
                    }
                    else
                    {
                        niaoPai.tile.SetRenderStyle(TileRenderStyle.Dark, Tile.MaterialSlots.Front);
                    }
                    niaoPai.imgBg.color = Color.white;
                    // The tile sound plays for every revealed tile, and the hit sound is added
                    // only for the first hit.
                    App.audioPlayer.PlayOneShot(acNiaoPai);
                }
                // 隐藏上一个
                if (idx > 0)
                {
                    niaoPaiList.list[idx - 1].imgBg.color = Color.gray;
                }
            };
        }
        private TweenCallback MakeShowFan(ZZMJBirdResultData data)
        {
            return () =>
            {
                txtFanShu.text = $"+{data.birdScore}番";
                txtFanShu.gameObject.SetActive(true);
                var count = data.tiles.Count;
                var hit = data.hits.Count;
                // With at least 5 tiles all counted as hits, the effect index becomes 10;
                // otherwise it is the hit count. So 6 of 6 uses fxFan[10] and 4 of 4 uses
                // fxFan[4].
                if (count >= 5 && hit == count)
                {
                    // 全中特殊处理，分有无5扎
                    hit = 10;
                }
                var fx = fxFan.SafeGet<GameObject>(hit);
                if (fx != null)
                {
                    fx.SetActive(true);
                }
                App.audioPlayer.PlayOneShot(acFan);
            };
        }
        /// <summary>
        /// Runs as the sequence's onKill and leaves the tile views and fan text as they are; the
        /// next panel callback hides the text and resets each tile.
        /// </summary>
        private void Reset()
        {
            goNiaoBG.SetActive(false);
            foreach (var fx in fxFan)
            {
                if (fx != null)
                {
                    fx.SetActive(false);
                }
            }
        }
    }
    public class NiaoPaiView : MonoBehaviour
    {
        public Tile tile;
        public Image imgBg;
        public GameObject hitFx;
    }
}
