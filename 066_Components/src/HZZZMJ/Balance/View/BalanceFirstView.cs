/*
 * Builds one player's first balance screen as a chained DOTween sequence: the winning hand
 * animates, then a score-detail window lists each win style, then the total score and share button
 * play in. The window's Show returns its own sequence, and the player view appends that sequence
 * to its own. Both tag their sequences with SetId(this), so each Reset can kill its own tweens
 * before playing every element's out-animation. The player view's coroutine does not wait on the
 * tween; it waits for the sequence's full length plus a hold time.
 */
using Mahjong;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Cheers;
using DG.Tweening;
using Mahjong.Balance;
using UnityEngine;
using UnityEngine.UI;
using Components.Balance;
using Components.UIAnimation;
using Components.Attributes;
using Components.UI;
using Components.PlayerInfo;

namespace HZZZMJ.Balance.View
{
    public class BalanceFirstScoreDetailWindow : MonoBehaviour
    {
        public float delayShowTime = 0.2f;  // 延迟一段时间显示
        public float ItemShowInterval = 0.2f;  // 显示一个时间后显示下一个
        [AllowNone]
        public GameObject shaGuiGO;
        public Text[] scoreDetailTexts;


        /// <summary>
        /// Builds, without starting, a sequence that first waits delayShowTime, then optionally
        /// plays the sha gui badge, then plays each filled text in turn with ItemShowInterval
        /// between them. It returns the sequence so the caller can append it.
        /// </summary>
        public Sequence Show(List<WinStyleInfo> winStyleInfos, bool isShaGui)
        {
            gameObject.SetActive(true);
            var sq = DOTween.Sequence().SetId(this);
            sq.AppendInterval(delayShowTime);
            if (shaGuiGO != null)
            {
                shaGuiGO.SetActive(isShaGui);
                if (isShaGui)
                {
                    var anim = shaGuiGO.GetComponent<UIAnimationInOutPlaylist>();
                    sq.Append(anim.PlayIn().tween);
                    sq.AppendInterval(ItemShowInterval);
                }
            }

            // With 3 texts and 2 win styles, texts 0 and 1 get "name score" and play in, and text
            // 2 is deactivated. With 2 texts and 3 styles, the third style is not shown.
            for (int i = 0; i < scoreDetailTexts.Length; i++)
            {
                var scoreText = scoreDetailTexts[i];
                if (i < winStyleInfos.Count)
                {
                    scoreText.text = winStyleInfos[i].name + " " + winStyleInfos[i].score;
                    var anim = scoreText.GetComponent<UIAnimationInOutPlaylist>();
                    sq.Append(anim.PlayIn().tween);
                    sq.AppendInterval(ItemShowInterval);
                }
                else
                {
                    scoreText.gameObject.SetActive(false);
                }
            }

            return sq;
        }

        [ClickMe]
        public void Reset()
        {
            // The false argument stops an unfinished Show where it is rather than jumping it to
            // its end.
            DOTween.Kill(this, false);
            if (shaGuiGO != null)
            {
                var anim = shaGuiGO.GetComponent<UIAnimationInOutPlaylist>();
                anim.PlayOut();
            }

            foreach (var st in scoreDetailTexts)
            {
                st.text = null;
                var anim = st.GetComponent<UIAnimationInOutPlaylist>();
                anim.PlayOut();
            }

            gameObject.SetActive(false);
        }
    }

    public class PlayerBalanceFirstView : PlayerBalanceInfoView
    {
        [SerializeField]
        NCMJ.Balance.View.TileHandAnim tileHandAnim;

        [SerializeField] 
        BalanceFirstScoreDetailWindow[] scoreDetailWindows;
        
        [SerializeField] 
        Text totalScore;
        [SerializeField] 
        UIAnimationInOutPlaylist totalScoreAnim;
        
        [SerializeField] 
        UIAnimationInOutPlaylist shareBtnAnim;
        
        [SerializeField]
        float keepTime = 1.5f;

        public override IEnumerator Show(PlayerBalance balanceInfo, PlayerInfoModel playerInfo)
        {
            var player = balanceInfo as HZMJPlayerBalance;
            var animSq = DOTween.Sequence().SetId(this);
            
            // 胡的牌
            tileHandAnim.MakeWinHand(player.handGroups, player.handTileCodes, HZTileFXSetter);
            // 展示胡牌
            animSq.Append(tileHandAnim.ShowWinHandCo());

            int cnt = player.winStyleInfos.Count;
            // Picks the window whose slot count equals the win-style count, so 4 styles select a
            // 4-slot window. With no exact match, window 0 is used and any extra styles are
            // dropped.
            var win = scoreDetailWindows.FirstOrDefault(w => w.scoreDetailTexts.Length == cnt) ?? scoreDetailWindows[0];
            animSq.Append(win.Show(player.winStyleInfos, player.isShaGui));

            // Setting the text in a callback makes the number appear only when the sequence
            // reaches this step, not when Show starts.
            animSq.AppendCallback(() => { totalScore.text = player.totalScore.ToString(); });
            animSq.Append(totalScoreAnim.PlayIn().tween);
            animSq.Append(shareBtnAnim.PlayIn().tween);
            
            // Duration(true) counts loops. For example, a 3 s sequence with the default keepTime
            // of 1.5 holds the coroutine for 4.5 s.
            yield return new WaitForSeconds(animSq.Duration(true) + keepTime);
        }

        /// <summary>
        /// Handed to MakeWinHand. It turns on the laizi effect only for tiles whose code equals 32
        /// and leaves every other tile unchanged.
        /// </summary>
        void HZTileFXSetter(Tile tile)
        {
            // 红中为癞子牌，需要染色
            int redJockerCode = 32;
            if (tile.Code == (int)redJockerCode)
            {
                TileHighlightView.SetLaiziFx(tile, true);
            }
        }

        [ClickMe]
        public override void Reset()
        {
            // Kills only the tweens tagged with this view; the windows' tweens are stopped by
            // their own Reset below.
            DOTween.Kill(this, false);
            tileHandAnim.ResetWinHand();
            scoreDetailWindows.ForEach(win => { win.Reset(); });

            totalScoreAnim.PlayOut();
            shareBtnAnim.PlayOut();
        }
    }
}
