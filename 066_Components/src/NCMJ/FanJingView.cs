/*
 * Reveals the jing (wild) tiles from the wall and plays the seize-jing effect, choosing the path
 * by the model's op. Hide deactivates the view. A history model sets tile state at once with no
 * tweens. Otherwise Reveal builds one DOTween sequence: it walks a blue highlight backwards along
 * the wall, flips the upper tile to a show point and lays it face-up on a neighbouring stack, then
 * flips the lower tile, shows it, feeds the lower-jing settlement to xiaJingBalance and puts both
 * tiles back. Seize highlights the south hand and runs a timed effect coroutine. Reveal and its
 * history form both count stacks of two tiles back from the end of TileManager's tile list, using
 * selectIndex as the count.
 */
using System.Collections.Generic;
using DG.Tweening;
using Mahjong;
using NCMJ.Audio;
using NCMJ.Model;
using NCMJ.View;
using UnityEngine;

namespace NCMJ
{
    [PrettyLog.Provider("3DNCMJ", "score view", "red", "white")]
    public class FanJingView : Components.ModelingViewInTime<FanJingModel>
    {
        /// <summary>
        /// Delay in seconds between steps of the highlight walk and before the selected tile is
        /// flipped.
        /// </summary>
        [Tooltip("时间单位")] [SerializeField] private float interval = 0.1f;

        [Tooltip("翻牌偏移")]
        public Vector3 posFanJingOffset;

        [Tooltip("翻牌偏移")] public Vector3 RotFanJing;
        [Tooltip("翻牌特效")] public GameObject goFanPai;
        [Header("摸精")] [Tooltip("翻出上精")] public float tFanShangJing = 0.5f;
        [Tooltip("翻出上精")] public float tFlyShangJing = 0.3f;
        [Tooltip("展示位置")] public Transform tfShow;
        [Tooltip("上精特效")] public GameObject goShangJing;
        [Tooltip("展示上精")] public float tShowShangJing = 0.5f;
        [Tooltip("放回上精")] public float tReturnShangJing = 0.3f;

        [Tooltip("翻出下精")] public float tFanXiaJing = 0.5f;
        [Tooltip("翻出上精")] public float tFlyXiaJing = 0.3f;
        [Tooltip("下精特效")] public GameObject goXiaJing;
        [Tooltip("结算视图")] public JingBalanceView xiaJingBalance;
        [Tooltip("展示下精")] public float tShowXiaJing = 0.5f;
        [Tooltip("结算下精")] public float tWaitXiaJingBalance = 3f;
        [Tooltip("精牌归位")] public float tReturnJing = 0.5f;

        [Header("抓精")] 
        [SerializeField]
        [Tooltip("抓到精时的特效")]
        private GameObject seizeJingFx;

        [SerializeField] [Tooltip("精特效显示时间")] private float seizeJingShowTime = 2;

        [TestModel("模型")] public FanJingModel FanJingModel;

        /// <summary>
        /// timeTaken tells the base class how long this op occupies; Hide and every history op
        /// report zero.
        /// </summary>
        protected override void UpdateModel(FanJingModel model, ref float timeTaken)
        {
            if (model.op == FanJingModel.Operation.Hide)
            {
                Hide();
                timeTaken = 0;
                return;
            }

            // History replays skip all tweens and report zero time; only Reveal changes a wall tile,
            // and hand highlighting is reapplied for every history op.
            if (model.isHistory)
            {
                timeTaken = 0;
                switch (model.op)
                {
                    case FanJingModel.Operation.Reveal:
                        ImmediateFanJing(model);
                        break;
                }

                UpdatePlayerHandCards(model);
                return;
            }

            // Reactivates the view in case an earlier Hide op switched it off; the Seize coroutine
            // below needs an active object to start.
            gameObject.SetActive(true);
            Sequence seq = DOTween.Sequence();
            switch (model.op)
            {
                case FanJingModel.Operation.Reveal:
                    AnimateFanJing(model, seq);
                    // Appended last, so the model's callback runs only after the whole reveal
                    // sequence has played.
                    seq.AppendCallback(() => { model.callBack?.Invoke(); });
                    // The reported time is the inherited _defaultTimeTaken, not a value computed
                    // from the sequence built above.
                    timeTaken = _defaultTimeTaken;
                    break;
                case FanJingModel.Operation.Seize:
                    UpdatePlayerHandCards(model);
                    StartCoroutine(PlaySeizeJingFxCo(seizeJingShowTime));
                    // Matches the coroutine's wait, so the reported time covers the whole effect.
                    timeTaken = seizeJingShowTime;
                    break;
            }
        }

        public void Show()
        {
            gameObject.SetActive(true);
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Turns the front face green on south-hand tiles whose code equals zhengJing or fuJing. It
        /// runs on every history op, on Seize, and during Reveal once the upper tile is shown.
        /// </summary>
        private void UpdatePlayerHandCards(FanJingModel model)
        {
            TileManager.Instance.Hands[WindDirection.South].FindTilesByCode(new int[] {model.zhengJing, model.fuJing}).ForEach(t =>
            {
                t.SetRenderStyle(TileRenderStyle.Green, Tile.MaterialSlots.Front);
            });
        }

        /// <summary>
        /// Tile codes are written while the sequence is being built, before any step plays. Every
        /// visual change is deferred into seq.
        /// </summary>
        private void AnimateFanJing(FanJingModel model, Sequence seq)
        {
            List<Tile> tiles = TileManager.Instance.GetTiles();

            int beforeIndex = -1;
            // Example with 136 tiles and selectIndex 3: currentIndex visits 134, 132 and 130. Each
            // step tints that back blue and darkens the one before. beforeIndex is captured by
            // every closure, so each callback sees the value the previous callback left.
            for (int i = 1; i <= model.selectIndex; i++)
            {
                seq.AppendInterval(interval);
                int currentIndex = tiles.Count - i * 2;
                seq.AppendCallback(() =>
                {
                    tiles[currentIndex].SetRenderStyle(TileRenderStyle.Blue, Tile.MaterialSlots.Back);
                    if (beforeIndex != -1)
                    {
                        tiles[beforeIndex].SetRenderStyle(TileRenderStyle.Dark, Tile.MaterialSlots.Back);
                    }

                    beforeIndex = currentIndex;
                });
            }

            seq.AppendInterval(interval);

            // The selected stack ends the walk: upper tile at index, lower at index + 1 (130 and
            // 131 in the example above). selectIndex must lie between 1 and Count / 2 for these
            // indices to be in range, and returnPos also reads tiles[index - 2].
            int index = tiles.Count - model.selectIndex * 2;
            Tile shangJing = tiles[index];
            Tile xiaJing = tiles[index + 1];
            shangJing.Code = model.zhengJing;
            xiaJing.Code = model.XiaZhengJing;

            Vector3 shangJingOldPos = shangJing.transform.position;
            Vector3 xiaJingOldPos = xiaJing.transform.position;
            Quaternion shangJingOldRot = shangJing.transform.rotation;
            Quaternion xiaJingOldRot = xiaJing.transform.rotation;
            // Both tiles flip to this same point, offset from the upper tile's original wall
            // position.
            Vector3 fanJingPos = shangJingOldPos + posFanJingOffset;
            Quaternion fanJingRot = Quaternion.Euler(RotFanJing);
            Vector3 showPos = tfShow.position;
            Quaternion showRot = tfShow.rotation;
            // The upper jing ends one tile height above the stack two places earlier in the list.
            // It is turned -180 degrees about X from its wall rotation so its face shows.
            Vector3 returnPos = tiles[index - 2].transform.position + new Vector3(0, shangJing.TileSize.y, 0);
            Vector3 returnRot = shangJingOldRot.eulerAngles + new Vector3(-180, 0, 0);


            // Order of steps: restore the back, pause, then play the flip effect and sound, lift
            // and turn, fly to the show point, hide the flip effect, show goShangJing and
            // highlight the hand, hold, then hide it and move the tile onto the neighbouring
            // stack.
            seq.AppendCallback(() =>
                {
                    shangJing.SetRenderStyle(TileRenderStyle.Normal, Tile.MaterialSlots.Back);
                })
                .AppendInterval(interval)
                .AppendCallback(() =>
            {
                ShowFanPaiEffect(shangJingOldPos);
                if (NCMJAudioSourceManager.Instance != null)
                {
                    NCMJAudioSourceManager.Instance.PlayFanShangJingClip();
                }
            })
                    .Append(shangJing.transform.DOMove(fanJingPos, tFanShangJing))
                    .Join(shangJing.transform.DORotateQuaternion(fanJingRot, tFanShangJing))
                    .Append(shangJing.transform.DOMove(showPos, tFlyShangJing))
                    .Join(shangJing.transform.DORotateQuaternion(showRot, tFlyShangJing))
                    .AppendCallback(() =>
                    {
                        goFanPai.SetActive(false);
                    })
                .AppendCallback(() =>
                {
                    goShangJing.SetActive(true);
                })
                .AppendCallback(() =>
                {
                    UpdatePlayerHandCards(model);
                })
                .AppendInterval(tShowShangJing)
                .AppendCallback(() =>
                {
                    goShangJing.SetActive(false);
                })
                .Append(shangJing.transform.DOMove(returnPos, tReturnShangJing))
                .Join(shangJing.transform.DORotate(returnRot, tReturnShangJing))
                .AppendCallback(() =>
                {
                    // The lower tile repeats the flip with its own timings. After tShowXiaJing the
                    // balance view receives XiaJingBalanceModel, and the sequence holds for
                    // tWaitXiaJingBalance before hiding goXiaJing.
                    ShowFanPaiEffect(xiaJingOldPos);
                    if (NCMJAudioSourceManager.Instance != null)
                    {
                        NCMJAudioSourceManager.Instance.PlayFanXiaJingClip();
                    }
                })
                  .Append(xiaJing.transform.DOMove(fanJingPos, tFanXiaJing))
                  .Join(xiaJing.transform.DORotateQuaternion(fanJingRot, tFanXiaJing))
                  .Append(xiaJing.transform.DOMove(showPos, tFlyXiaJing))
                  .Join(xiaJing.transform.DORotateQuaternion(showRot, tFlyXiaJing))
                  .AppendCallback(() =>
                  {
                      goFanPai.SetActive(false);
                  })
                .AppendCallback(() =>
                {
                    goXiaJing.SetActive(true);
                })
                .AppendInterval(tShowXiaJing)
                .AppendCallback(() => { xiaJingBalance.UpdateModel(model.XiaJingBalanceModel); })
                .AppendInterval(tWaitXiaJingBalance)
                .AppendCallback(() =>
                {
                    goXiaJing.SetActive(false);
                })
                .Append(xiaJing.transform.DOMove(xiaJingOldPos, tReturnJing))
                .Join(xiaJing.transform.DORotateQuaternion(xiaJingOldRot, tReturnJing))
                .Append(shangJing.transform.DOMove(shangJingOldPos, tReturnJing));
        }

        /// <summary>
        /// History form of the reveal. Only the upper tile changes: it gets the same -180 degree
        /// turn as the animated return, in place, and the zhengJing code. The lower tile and all
        /// positions stay as they are.
        /// </summary>
        private void ImmediateFanJing(FanJingModel model)
        {
            List<Tile> tiles = TileManager.Instance.GetTiles();

            int index = tiles.Count - model.selectIndex * 2;
            Tile shangJing = tiles[index];

            Quaternion shangJingOldRot = shangJing.transform.rotation;
            Vector3 returnRot = shangJingOldRot.eulerAngles + new Vector3(-180, 0, 0);

            shangJing.transform.rotation = Quaternion.Euler(returnRot);
            shangJing.Code = model.zhengJing;
        }

        /// <summary>
        /// Places the flip effect at a tile's original wall position; the reveal sequence hides it
        /// again once the tile reaches the show point.
        /// </summary>
        private void ShowFanPaiEffect(Vector3 targetPos)
        {
            goFanPai.transform.position = targetPos;
            goFanPai.SetActive(true);
        }

        /// <summary>
        /// Shows the seize effect and plays its sound if an audio manager exists, then hides the
        /// effect after showTime seconds.
        /// </summary>
        private System.Collections.IEnumerator PlaySeizeJingFxCo(float showTime)
        {
            seizeJingFx.SetActive(true);
            if (NCMJAudioSourceManager.Instance != null)
            {
                NCMJAudioSourceManager.Instance.PlayGetJingSfx();
            }
            yield return new WaitForSeconds(showTime);
            seizeJingFx.SetActive(false);
        }
    }
}
