/*
 * Plays the single-bird reveal for bird results of the Mo1Niao rule. It takes the tile at
 * TileManager's HeadIndex and gives it the drawn code, then flips it in place. The tile flies to
 * the winner's show point while a background scales up, and the bonus text appears before onClose
 * is invoked. All tweens share one sequence whose id is this view, so DOTween.Kill(this) stops it,
 * and its onKill handler puts the tile and every effect back.
 */
using System;
using UnityEngine;
using Components;
using Components.Audio;
using DG.Tweening;
using ZZMJ;
using ZZMJ.Comm;

namespace Mahjong
{
    [System.Serializable, GameBase.EventQueueMessage(channel: "game")]
    public struct ZhaNiaoViewModel
    {
        public bool show;
        public ZZMJBirdResultData data;
        public System.Action onClose;

        /// <summary>
        /// onClose defaults to null, and the view null-checks it before each call.
        /// </summary>
        public ZhaNiaoViewModel(bool show, ZZMJBirdResultData data, System.Action onClose = null)
        {
            this.show = show;
            this.data = data;
            this.onClose = onClose;
        }
    }
    public class Mo1NiaoView : ModelingViewInTime<ZhaNiaoViewModel>
    {
        [Tooltip("翻牌时间")]
        public float tFanNiao = 0.3f;
        [Tooltip("翻牌偏移")]
        public Vector3 posFanNiaoOffset;
        [Tooltip("翻牌偏移")]
        public Vector3 rotFanNiao;
        [Tooltip("翻牌特效")]
        public GameObject goFanPai;
        [Tooltip("翻牌音效")]
        public AudioClip acFanPai;

        [Tooltip("翻后停顿")]
        public float tWait = 0.3f;
        [Tooltip("飞牌时间")]
        public float tFly = 0.3f;
        [Tooltip("放大时间")]
        public float tShow = 0.3f;

        [ArrayLabel(typeof(WindDirection))]
        [Tooltip("展示位置")]
        public Transform[] tfShowRoot;
        [Tooltip("图片背景")]
        public Transform tfShowUI;
        [Tooltip("番数文字")]
        public TextMesh tmFan;
        [Tooltip("番数特效")]
        public GameObject[] fxFan;
        [Tooltip("放大倍数")]
        public float scaleShow = 1.1f;
        [Tooltip("停留时间")]
        public float tHold = 2f;
        [Tooltip("扎鸟音效")]
        public AudioClip acBird;

        protected override void UpdateModel(ZhaNiaoViewModel model, ref float timeTaken)
        {
            // Models with no data or with another rule return before the kill below, so they leave
            // a running reveal untouched.
            if (model.data == null || model.data.ruleType != BirdRuleType.Mo1Niao)
            {
                return;
            }
            // Killing first runs the previous sequence's onKill, which restores its tile before a
            // new reveal or a hide (show false) begins.
            DOTween.Kill(this);
            if (!model.show)
            {
                return;
            }
            var tiles = TileManager.Instance.GetTiles();
            var idxTile = TileManager.Instance.HeadIndex;
            // When the head index is past the last tile there is nothing to show, but onClose is
            // still invoked so the close signal is delivered.
            if (idxTile >= tiles.Count)
            {
                Debug.LogWarningFormat("no tile when zhaniao. {0}/{1}", idxTile, TileManager.Instance.GetTiles().Count);
                model.onClose?.Invoke();
                return;
            }
            var tile = tiles[idxTile];
            tile.Code = model.data.moTile;
            var tfNiao = tile.transform;
            var oldRot = tfNiao.localRotation;
            var oldPos = tfNiao.position;
            // tfShowRoot is indexed by the winner's enum value cast to int, so it needs an entry
            // for each possible winner.
            var tfTarget = tfShowRoot[(int)model.data.winner];
            tfShowUI.gameObject.SetActive(true);
            tfShowUI.position = tfTarget.position;
            tfShowUI.localScale = Vector3.zero;
            goFanPai.transform.position = oldPos;
            goFanPai.SetActive(true);
            App.audioPlayer.PlayOneShot(acFanPai);
            // moPoint selects the effect by index, and a null result shows no effect.
            var fx = fxFan.SafeGet<GameObject>(model.data.moPoint);
            if (fx != null)
            {
                fx.SetActive(true);
            }
            // With the default times the timeline runs a 0.3 s flip, a 0.3 s pause, a 0.3 s fly
            // with both scale-ups joined, the text callback, a 2 s hold and then onClose, about
            // 2.9 s in all.
            DOTween.Sequence().SetId(this)
                .Append(tfNiao.DOMove(oldPos + posFanNiaoOffset, tFanNiao))
                .Join(tfNiao.DORotateQuaternion(Quaternion.Euler(rotFanNiao), tFanNiao))
                .AppendInterval(tWait)
                .Append(tfNiao.DOMove(tfTarget.position, tFly))
                .Join(tfNiao.DORotateQuaternion(tfTarget.rotation, tFly))
                .Join(tfNiao.DOScale(scaleShow, tShow))
                .Join(tfShowUI.DOScale(1, tShow))
                .AppendCallback(() =>
                {
                    tmFan.text = $"+{model.data.birdScore}番";
                    tmFan.gameObject.SetActive(true);
                    App.audioPlayer.PlayOneShot(acBird);
                })
                .AppendInterval(tHold)
                .AppendCallback(() =>
                {
                    model.onClose?.Invoke();
                })
                .onKill = () =>
                {
                    // With DOTween's default auto-kill this also runs after the sequence
                    // completes, not only on an explicit kill.
                    goFanPai.SetActive(false);
                    tfShowUI.gameObject.SetActive(false);
                    tmFan.gameObject.SetActive(false);
                    tfNiao.position = oldPos;
                    tfNiao.localScale = Vector3.one;
                    tfNiao.localRotation = oldRot;
                    foreach (var item in fxFan)
                    {
                        if (item != null)
                        {
                            item.SetActive(false);
                        }
                    }
                };
        }
    }

}
