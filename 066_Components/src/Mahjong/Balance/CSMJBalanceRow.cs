/*
 * Fills one player's row on the CSMJ balance screen from a CSMJPlayerBalance passed as the
 * context. SetInfo shows one bird icon per nonzero bird value and then runs the two score
 * animations. Each animation's container is shown only when its flags are set. PlayChanges adds no
 * tween of its own.
 */
using System;
using Components;
using Components.Balance;
using Components.PlayerInfo;
using DG.Tweening;
using Nornerio.ClojureTool;
using UnityEngine;
using UnityEngine.UI;
using static CSMJ.Logic.CSMJPlayerBalance;

namespace Mahjong.Balance
{
    /// <summary>
    /// 长沙麻将单个玩家结算界面
    /// </summary>
    public class CSMJBalanceRow : MonoBehaviour, BalanceRow.IExtension, IComponent
    {
        [SerializeField]
        private Image[] imgBirds;
        [SerializeField]
        private DigitSprite _qishouhuScore;
        [SerializeField]
        private Color2 _qishouhuColor;
        [SerializeField]
        private Image _piaoIcon;
        [SerializeField]
        private DigitSprite _piaoBalance;

        [Header("图片绑定")]
        [SerializeField]
        private Sprite _iconBirdValid;
        [SerializeField]
        private Sprite _iconBirdInvalid;
        [SerializeField]
        private Sprite _iconPiaoWin;
        [SerializeField]
        private Sprite _iconPiaoLose;


        public void SetInfo(PlayerInfoViewModel playerInfo, object context)
        {
            // Any other context type leaves the row as it was, and so does null, since `is` is
            // false for null.
            if (!(context is CSMJ.Logic.CSMJPlayerBalance))
            {
                return;
            }
            var chr = (CSMJ.Logic.CSMJPlayerBalance)context;
            var idx = 0;
            // All bird images are hidden first, so slots filled by an earlier call don't stay
            // visible when fewer birds arrive.
            Array.ForEach(imgBirds, img => img.gameObject.SetActive(false));
            foreach (var v in chr.birds)
            {
                // Zero entries are skipped without using up a slot. Nonzero entries past the last
                // image are dropped. Example: birds {3, 0, -1} with three images shows a valid
                // icon in slot 0, an invalid icon in slot 1, and leaves slot 2 hidden.
                if (v == 0) continue;
                if (idx >= imgBirds.Length) break;

                var icon = v > 0 ? _iconBirdValid : _iconBirdInvalid;
                var imgBird = imgBirds[idx++];
                imgBird.gameObject.SetActive(true);
                imgBird.sprite = icon;
            }

            PlayQiShouHuScore(chr);
            PlayPiaoBalance(chr);
        }
        private void PlayQiShouHuScore(CSMJ.Logic.CSMJPlayerBalance chr)
        {
            // The parent is toggled, not the digits, so whatever sits beside the number hides with
            // it.
            _qishouhuScore.transform.parent.gameObject.SetActive(chr.HasQiShouHu);

            if (chr.HasQiShouHu)
            {
                UIUtility.PlayNumberAnimationByTicks(_qishouhuScore, chr.qishouhuScore, _qishouhuColor, null, minFrames: 0.01f, maxFrames: 2f);
            }
        }

        private void PlayPiaoBalance(CSMJ.Logic.CSMJPlayerBalance chr)
        {
            var isEnabled = chr.isPiao && chr.showPiaoBalance;
            _piaoBalance.transform.parent.gameObject.SetActive(isEnabled);

            if (isEnabled)
            {
                // Only a strictly positive balance uses PositiveColor.
                UIUtility.PlayNumberAnimationByTicks(_piaoBalance, chr.piaoBalance, chr.piaoBalance > 0 ? UIUtility.PositiveColor : UIUtility.NegativeColor, null, minFrames: 0.01f, maxFrames: 2f);

                // A balance of exactly 0 gets the win icon.
                _piaoIcon.sprite = chr.piaoBalance >= 0 ? _iconPiaoWin : _iconPiaoLose;
            }
        }

        public Tween PlayChanges(PlayerInfoChangesModel changes, bool isWinner, object context)
        {
            // Returning null means this extension contributes no change animation.
            return null;
        }
    }
}
