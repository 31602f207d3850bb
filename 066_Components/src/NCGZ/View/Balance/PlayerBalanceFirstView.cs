/*
 * Plays one player's balance result in a fixed order. The card-type view runs to completion first.
 * The scores are then filled in, and a DOTween sequence plays the youView and share-button
 * in-animations. Show waits for that sequence plus keepTime, and Reset kills the sequence and
 * hides each part.
 */
using System.Collections;
using Components.Balance;
using Components.PlayerInfo;
using Components.UIAnimation;
using DG.Tweening;
using UnityEngine;

namespace NCGZ.View.Balance
{
    public class PlayerBalanceFirstView : Components.Balance.PlayerBalanceInfoView
    {
        [SerializeField]
        private PDK.View.PDKPaiXings3DView paiXingView;
        [SerializeField]
        private WELBENO.View.Balance.PlayerBalanceYouView youView;
        [SerializeField]
        private PlayerBalanceScoresView scoresView;
        [SerializeField]
        private UIAnimationInOutPlaylist shareBtnAnim;
        [SerializeField]
        private float keepTime = 1.5f;
        public override IEnumerator Show(PlayerBalance balanceInfo, PlayerInfoModel playerInfo)
        {
            // The caller must pass a PlayerBalanceFirst, since any other type gives null here and
            // fails on the next line.
            var playerBalance = balanceInfo as PlayerBalanceFirst;
            yield return StartCoroutine(paiXingView.ShowPaiXing(playerInfo.seat, playerBalance.cards));

            // The sequence is tagged with this component so that Reset can kill it through
            // DOTween.Kill(this).
            Sequence seq = DOTween.Sequence().SetId(this);
            scoresView.SetData(playerBalance.scores);

            youView.SetYouLevel(playerBalance.youLevel);
            // A negative youLevel skips the youView in-animation.
            if (playerBalance.youLevel >= 0)
                seq.Append(youView.Anim.PlayIn().tween);

            seq.Append(shareBtnAnim.PlayIn().tween);

            // For example, a 0.8 s sequence with keepTime 1.5 holds Show for 2.3 s.
            yield return new WaitForSeconds(seq.Duration(true) + keepTime);
        }

        public override void Reset()
        {
            DOTween.Kill(this);
            paiXingView.Reset();
            youView.Anim.PlayOut();
            shareBtnAnim.PlayOut();
            scoresView.Reset();
        }
    }
}
