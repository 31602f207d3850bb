/*
 * Plays the per-seat jing settlement panel. UpdateModel hides everything when model.show returns
 * false and ignores history models. Otherwise it builds one sequence tagged with this view as id:
 * the panel's in-animation, then, started together, a hold-and-out sequence ending in OnClose,
 * each seat's PlayShow tween, and for a lower-jing settlement the hand-tile reveal. PlayShow shows
 * the jing count, shrinks it, then brings in the money change. The id tag is what this.DOKill uses
 * to stop a running display when the panel is hidden.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using DG.Tweening;
using GameBase;
using Mahjong;
using Mahjong.Model;
using NCMJ.Audio;
using NCMJ.Model;
using UnityEngine;

namespace NCMJ.View
{
    public class JingBalanceView : Components.ModelingViewInTime<JingBalanceModel>
    {
        [SerializeField] private float showTime = 3.5f;
        [SerializeField] private float additionalXiaJingShowTime = 1f;

        [SerializeField] private Components.UIAnimation.UIAnimationInOutPlaylist viewAnim;

        [SerializeField] private DigitSprite[] numMoneyChanges;

        [SerializeField] private Components.UI.SpriteNumber[] spriteNumbers;

        [SerializeField] private GameObject[] moneyIcons;

        [SerializeField] private DigitSprite[] chongguanCounts;

        [SerializeField] private GameObject[] baWangs;

        [SerializeField] private Components.UIAnimation.UIAnimationPlaylist[] seats;

        // 精数值fadeout等
        [SerializeField] private float tJingCountFadeOutDelay;
        [SerializeField] private float tJingCountFadeOut;
        // 精钱数值fadein等
        [SerializeField] private float tJingMoneyFadeInDelay;
        [SerializeField] private float tJingMoneyFadeIn;
        [SerializeField] private float tJingMoneyAdd;

        [TestModel("模型")] public JingBalanceModel BalanceModel;

        protected override void UpdateModel(JingBalanceModel model, ref float timeTaken)
        {
            // A null show delegate means show. When it returns false, the panel, money icons and
            // bawang marks are hidden, values are zeroed, and tweens started under this id are
            // killed.
            if (model.show != null && !model.show())
            {
                viewAnim.gameObject.SetActive(false);
                moneyIcons.ForEach(x => x.SetActive(false));
                baWangs.ForEach(x => x.SetActive(false));
                ClearData();
                this.DOKill();
                return;
            }

            // History models leave the panel as it is and timeTaken unchanged.
            if (model.isHistory)
            {
                return;
            }

            viewAnim.gameObject.SetActive(true);

            ClearData();

            // The local copy shadows the field. A lower-jing settlement adds the extra time: 3.5 +
            // 1 = 4.5 with the defaults.
            float showTime = this.showTime;
            if (model.isXiaJingBalance)
            {
                showTime += additionalXiaJingShowTime;
            }

            AnimResult inAnimInfo = viewAnim.PlayIn();
            Sequence seq = DOTween.Sequence().SetId(this).Append(inAnimInfo.tween);
            // The hold lasts showTime minus the in-animation, so the out-animation begins exactly
            // showTime after the start. For example, an in-animation of 0.5 with showTime 3.5
            // gives a 3.0 hold.
            Sequence showSeq = DOTween.Sequence()
                .AppendInterval(showTime - inAnimInfo.duration)
                .Append(viewAnim.PlayOut().tween)
                .AppendCallback(OnClose);
            seq.Append(showSeq);

            // Each Join starts alongside showSeq, right after the in-animation. The money amount
            // starts at zero scale and value so PlayShow can scale it in. Every per-seat array and
            // model.jingBalances must be at least seats.Length long.
            for (int i = 0; i < seats.Length; i++)
            {
                numMoneyChanges[i].transform.parent.localScale = Vector3.zero;
                numMoneyChanges[i].Value = 0L;
                moneyIcons[i].SetActive(false);
                seq.Join(PlayShow(model, (TSeatType) i));
            }

            if(model.isXiaJingBalance)
            {
                seq.Join(PlayShowXiaJingTile(model.playerXiaJingCodes));
            }

            // The reported time stops where the out-animation begins and does not include it.
            timeTaken = showTime;
        }

        /// <summary>
        /// A callback activates the seat and fills its data, then the seat animation plays. After
        /// tJingCountFadeOutDelay the jing count shrinks to half. Joined with that shrink, a nested
        /// sequence waits tJingMoneyFadeInDelay, sets the money icon, scales the amount to full
        /// size and plays the value change.
        /// </summary>
        private Tween PlayShow(JingBalanceModel model, TSeatType seat)
        {
            PlayerJingBalance pb = model.jingBalances[(int) seat];

            Components.UIAnimation.UIAnimationPlaylist seatRoot = seats[(int) seat];
            return DOTween.Sequence().AppendCallback(() =>
                {
                    seatRoot.gameObject.SetActive(true);
                    UpdateJingData(pb, seat);
                }).Append(seatRoot.Play().tween)
                .AppendInterval(tJingCountFadeOutDelay)
                .Append(spriteNumbers[(int)seat].transform.parent.DOScale(0.5f, tJingCountFadeOut))

                .Join(DOTween.Sequence().AppendInterval(tJingMoneyFadeInDelay).AppendCallback(() =>
                {
                    moneyIcons[(int) seat].SetActive(model.isXiaJingBalance);
                })
                .Append(numMoneyChanges[(int) seat].transform.parent.DOScale(1.0f, tJingMoneyFadeIn))
                .Append(PlaySingleValueChange(pb.changingValue, (int) seat)));
        }

        private void UpdateJingData(PlayerJingBalance pb, TSeatType seat)
        {
            // The scale reset undoes the 0.5 shrink left by an earlier showing. A null
            // chongguanCounts entry skips the chong-guan display for that seat.
            baWangs[(int)seat].SetActive(pb.isBaWang);

            spriteNumbers[(int) seat].transform.parent.transform.localScale = Vector3.one;
            spriteNumbers[(int) seat].SetNumber(pb.jingCount);
            if(chongguanCounts[(int)seat] != null)
            {
                chongguanCounts[(int)seat].Value = pb.chongGuanCount;
                chongguanCounts[(int) seat].transform.parent.gameObject.SetActive(pb.chongGuanCount > 0);
            }

            // Only the bottom seat plays a sound: the have-jing clip when its count is positive,
            // otherwise the miss clip.
            if(seat == TSeatType.stBottom && NCMJAudioSourceManager.Instance != null)
            {
                if (pb.jingCount > 0)
                    NCMJAudioSourceManager.Instance.PlayHaveXiaJingSfx();
                else
                    NCMJAudioSourceManager.Instance.PlayMissXiaJingClip();
            }
        }

        /// <summary>
        /// Other seats, and any bottom-seat value of zero or less, get colour and value at once and
        /// return null. Only a positive bottom-seat value ticks up over tJingMoneyAdd, with the
        /// tick sound on before and off after. Zero takes the negative colour, because only values
        /// above zero count as positive.
        /// </summary>
        private Tween PlaySingleValueChange(int changingValue, int seatIndex)
        {
            DigitSprite numMoneyChange = numMoneyChanges[seatIndex];

            Color2 posOrNegtiveColor = (changingValue > 0 ? UIUtility.PositiveColor : UIUtility.NegativeColor);

            // 用Sequence调度插值动画和立刻执行的Callback
            // Show当前座位胜负金额
            
            if(seatIndex != (int)TSeatType.stBottom || changingValue <= 0)
            {
                UIUtility.SetNumberColor2(numMoneyChange, posOrNegtiveColor);
                numMoneyChange.Value = changingValue;
                return null;
            }

            Sequence showSeq = DOTween.Sequence();
            if(changingValue != 0)
            {
                showSeq.AppendCallback(() =>
                UIUtility.ToggleMoneyTickSfx(numMoneyChange, true));
            }
            
            showSeq.Append(
                UIUtility.PlayNumberAnimationByTicks(numMoneyChange,
                    changingValue, posOrNegtiveColor, null, 0.01f, tJingMoneyAdd).tween);

            if(changingValue != 0)
            {
                showSeq.AppendCallback(() =>
                UIUtility.ToggleMoneyTickSfx(numMoneyChange, false));
            }
            
            return showSeq;
        }

        /// <summary>
        /// Codes are read in the order of Hands.All, so xiajingTileCodes[i] belongs to the i-th
        /// hand. The south hand picks ungrouped adjacent tiles; other hands pick sequentially. The
        /// tiles are laid down with blue backs and every hand is rearranged. After the showTime
        /// field (not UpdateModel's extended local) they stand again with their saved back styles,
        /// and tiles outside the south hand get code 0.
        /// </summary>
        private Tween PlayShowXiaJingTile(int[][] xiajingTileCodes)
        {
            List<Tile> xiajingTiles = new List<Tile>();
            int i = 0;
            
            foreach (TileHand hand in TileManager.Instance.Hands.All)
            {
                int[] codes = xiajingTileCodes[i];
                if (codes != null && codes.Length > 0)
                {
                    if(hand.localDirection == WindDirection.South)
                    {
                        xiajingTiles.AddRange(hand.PickUngroupedTilesByAdjacent(codes));
                    }
                    else
                    {
                        xiajingTiles.AddRange(hand.PickTilesOtherPlayerSequentially(codes));
                    }
                }
                i++;
            }
            
            // The saved styles keep the order of xiajingTiles, so index i restores the matching
            // tile.
            var styleBak = xiajingTiles.ConvertAll(t => t.GetRenderStyle(Tile.MaterialSlots.Back));
            return DOTween.Sequence().AppendCallback(() =>
            {
                xiajingTiles.ForEach(tile =>
                {
                    tile.Status = TileStatus.Laid;
                    tile.SetRenderStyle(TileRenderStyle.Blue, Tile.MaterialSlots.Back);
                });

                TileManager.Instance.Hands.All.ForEach(hand => hand.ArrangeTiles(true));
            }).AppendInterval(showTime)
            .AppendCallback(() =>
            {
                for (int i = 0; i < xiajingTiles.Count; i++)
                {
                    Tile tile = xiajingTiles[i];
                    tile.Status = TileStatus.Stand;
                    tile.SetRenderStyle(styleBak[i], Tile.MaterialSlots.Back);
                    
                    if(tile.atWind != WindDirection.South)
                    {
                        tile.Code = 0;
                    }
                }
               
                TileManager.Instance.Hands.All.ForEach(hand => hand.ArrangeTiles(true));
            });
        }

        private void OnClose()
        {
            viewAnim.gameObject.SetActive(false);
        }

        /// <summary>
        /// Zeroes every money amount and deactivates every seat root before a new display or when
        /// hiding.
        /// </summary>
        private void ClearData()
        {
            numMoneyChanges.ForEach(num => num.Value = 0);
            seats.ForEach(seat => seat.gameObject.SetActive(false));
        }
    }
}
