/*
 * Runs the first page of a player's end-of-game balance as a coroutine. Show waits for the
 * card-pattern view to finish. It then chains the level tag, either the shuangGuan pause or the
 * team score, and the share button into one tween sequence whose id is this view, and waits for
 * that sequence's duration plus keepTime. Reset kills the sequence by that id and plays every part
 * back out so the view can be shown again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Cheers;
using ChinesePokerAI;
using Components.Balance;
using Components.UIAnimation;
using Components.PlayerInfo;
using DG.Tweening;
using GameBase;
using PDK.View;
using UnityEngine;

namespace WELBENO.View.Balance
{
    /// <summary>
    /// Balance data this view expects; Show casts the incoming PlayerBalance to this type.
    /// </summary>
    [Serializable]
    public class WELBENOPlayerBalanceFirst : PlayerBalance
    {
        public List<TCardNo> cards;
        public int youLevel;
        public bool isShuangGuan;
        public int teamScore;
    }

    public partial class PlayerBalanceFirstView : PlayerBalanceInfoView
    {
        /// <summary>
        /// 需要区分让上游的玩家，做一个动画特写
        /// </summary>
        [SerializeField]
        PDKPaiXings3DView paiXingView;

        [SerializeField]
        PlayerBalanceYouView youView;

        [SerializeField]
        TeamScoreView teamScoreView;

        /// <summary>
        /// 双关的时候由于不显示让游玩家分数
        /// </summary>
        [SerializeField]
        GameObject shuangGuanGameObject;

        /// <summary>
        /// 双关的时候动画里让游玩家分数停留的时间
        /// </summary>
        [SerializeField]
        float shuangGuanShowTime = 0.5f;

        [SerializeField]
        float keepTime = 1.5f;

        [SerializeField]
        UIAnimationInOutPlaylist shareBtnAnim;

        public override IEnumerator Show(PlayerBalance balanceInfo, PlayerInfoModel playerInfo)
        {
            // The balance must be a WELBENOPlayerBalanceFirst; any other type casts to null.
            var playerBalance = balanceInfo as WELBENOPlayerBalanceFirst;
            yield return StartCoroutine(paiXingView.ShowPaiXing(playerInfo.seat, playerBalance.cards));

            var seq = DOTween.Sequence().SetId(this);
            //设置标签【上游，让游】
            youView.SetYouLevel(playerBalance.youLevel);
            // A negative level still sets the tag but adds no entrance animation for it.
            if (playerBalance.youLevel >= 0)
            {
                seq.Append(youView.Anim.PlayIn().tween);
            }

            if(playerBalance.isShuangGuan)
            {
                shuangGuanGameObject.SetActive(true);
                seq.AppendInterval(shuangGuanShowTime);                
            }
            else
            {
                teamScoreView.Show(playerBalance.teamScore);
                seq.Append(teamScoreView.Anim.PlayIn().tween);
            }
            seq.Append(shareBtnAnim.PlayIn().tween);
            // Waits for the sequence length plus keepTime. For example, a 0.4 s tag, a 0.5 s pause
            // and a 0.3 s button with keepTime 1.5 wait 2.7 s.
            yield return new WaitForSeconds(seq.Duration() + keepTime);
        }

        public override void Reset()
        {
            DOTween.Kill(this);
            paiXingView.Reset();
            teamScoreView.Anim.PlayOut();
            shuangGuanGameObject.SetActive(false);
            youView.Anim.PlayOut();
            shareBtnAnim.PlayOut();
        }
    }
}
