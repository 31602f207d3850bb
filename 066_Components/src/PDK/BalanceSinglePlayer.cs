/*
 * Fills in one player's row of the per-hand result from the room character given to
 * UpdatePlayerInfo, which stores it for the property getters. The card-count and money texts use
 * colour set 0 for non-negative values and set 1 for negative ones. Zero or negative money changes
 * show at once, while gains count up in a coroutine; both paths end by showing the stored chip
 * total plus the change. Experience gains or level-ups play a delayed animation and then refresh
 * the grade.
 */
using System.Collections;
using System.Collections.Generic;
using Components.UI;
using GameBase;
using UnityEngine;
using UnityEngine.UI;

namespace PDK
{
    /// <summary>
    /// 每局结算中单个玩家的信息
    /// </summary>
    public class BalanceSinglePlayer : MonoBehaviour
    {
        public Text AddExpValue;
        public GameObject UpgradeAnimator;
        public Common.RoomPlayerInfoSprite PlayerInfo;
        public Text WinFanNum;
        public TextNumColor[] WinFanNumColor;

        public Text ChangeMoneyNum;
        public TextNumColor[] ChangeMoneyNumColor;
        public GameObject BalanceInfo;

        /// <summary>
        /// Interval between count-up updates in PlayChangeMoneyAnimator; with MoneyChaningSec at
        /// 0.5 the loop runs about 50 times.
        /// </summary>
        private const float csStepSec = 0.01f;
        public float MoneyChaningSec = 0.5f;

        #region 获取玩家信息

        private TPDKRoomCharacter m_RoomCharacter;
        public TPDKRoomCharacter Chr { get { return m_RoomCharacter; } }

        public int wonCardCount { get { return Chr.m_WinFanInfo.sumCardCount;} }
        private int wonMutiple { get { return Chr.m_WinFanInfo.betNum; } }  //倍数
        /// <summary>
        /// Counts as this case when the multiplier from the win info is exactly 2.
        /// </summary>
        public bool isGuanPai { get { return wonMutiple == 2; } }
        public bool isBaoPai { get { return Chr.m_WinFanInfo.isBaoPai; } }

        #endregion

        #region 张数及瓜子变化

        public GameObject BattleFanRoot;
        public Text BattleFanWinTxt;
        public Text BattleFanLoseTxt;

        void ResetTextNumColor(Text text, TextNumColor color)
        {
            text.color = color.MainColor;

            var grad = text.GetComponent<TextVerticalGradientColor>();
            if (grad != null)
            {
                grad.colorTop = color.TopColor;
                grad.colorBottom = color.BottomColor;
            }
        }

        private void UpdateWinFanInfo(int winFan)
        {
            if (WinFanNum != null)
            {
                // Index 0 picks the colour for zero or gains and 1 for losses, so WinFanNumColor
                // needs at least two entries.
                var idx = winFan >= 0 ? 0 : 1;

                ResetTextNumColor(WinFanNum, WinFanNumColor[idx]);
                // Only positive values get an explicit plus sign; negatives already carry a minus,
                // and zero shows as "0".
                WinFanNum.text = winFan > 0 ? "+" + winFan.ToString() : winFan.ToString();
            }
        }

        private void UpdateChangeMoney(int changeMoney)
        {
            if (ChangeMoneyNum != null)
            {
                var idx = changeMoney >= 0 ? 0 : 1;
                ResetTextNumColor(ChangeMoneyNum, ChangeMoneyNumColor[idx]);
                // Zero or negative changes skip the count-up and set both the text and the money
                // display immediately.
                if (changeMoney <= 0)
                {
                    ChangeMoneyNum.text = changeMoney.ToString();
                    PlayerInfo.UpdateMoney(m_RoomCharacter.m_Chip + changeMoney);
                }
                else
                {
                    StartCoroutine(PlayChangeMoneyAnimator(changeMoney));
                }
            }
        }

        IEnumerator PlayChangeMoneyAnimator(int changeMoney)
        {
            PDKAudioSourceMgr.instance().playMoneyChanged();
            
            var elapsedSec = 0f;
            // Multiplying elapsed time by the inverse duration gives the Lerp fraction; with 0.5
            // s, after 0.25 s the fraction is 0.5, so a gain of 100 shows "+50".
            var factor = 1 / MoneyChaningSec;
            while (elapsedSec < MoneyChaningSec)
            {
                elapsedSec += csStepSec;
                yield return new WaitForSeconds(csStepSec);
                float value = Mathf.Lerp(0, changeMoney, elapsedSec * factor);
                ChangeMoneyNum.text = "+" + Mathf.FloorToInt(value).ToString();

            }
            // Flooring and float steps can leave the last loop value short of the full amount, so
            // the exact amount is written once the loop ends.
            ChangeMoneyNum.text = "+" + changeMoney.ToString();
            PlayerInfo.UpdateMoney(m_RoomCharacter.m_Chip + changeMoney);
        }

        #endregion

        #region 玩家经验

        private void UpdatePlayerExperience(TGrade oldGrade, TGrade updateGrade)
        {
             // The experience check takes precedence; the upgrade animation plays only when the
             // experience check fails.
             if (TGrade.IsGainExperience(oldGrade, updateGrade))
             {
                 StartCoroutine(PlayAddExpAnimation(updateGrade.curExp - oldGrade.curExp, updateGrade));
             }
             else if (TGrade.IsUpdateGrade(oldGrade, updateGrade))
             {
                 StartCoroutine(PlayUpgradeAnimation(updateGrade));
             }
        }

        IEnumerator PlayUpgradeAnimation(TGrade updateGrade)
        {
            // Waits one second before the upgrade effect, then shows it for 1.867 s before
            // refreshing the grade.
            yield return new WaitForSeconds(1f);
            AudioSourceMgr.instance().playUpgrade();
            UpgradeAnimator.SetActive(true);
            //等待动画时间
            yield return new WaitForSeconds(1.867f);
            UpgradeAnimator.SetActive(false);
            PlayerInfo.UpdateGrade(updateGrade);
        }

        IEnumerator PlayAddExpAnimation(ulong addExp, TGrade updateGrade)
        {
            yield return new WaitForSeconds(1f);
            AddExpValue.gameObject.SetActive(true);
            AddExpValue.text = string.Format("经验+{0}", addExp);
            var animator = AddExpValue.GetComponent<Animator>();
            AudioSourceMgr.instance().playAddExp();
            animator.SetTrigger("Play");
            // The label is hidden after this wait, and only then is the new grade shown.
            yield return new WaitForSeconds(0.583f);
            AddExpValue.gameObject.SetActive(false);
            PlayerInfo.UpdateGrade(updateGrade);
        }

        #endregion

        /// <summary>
        /// The character is stored first because the wonCardCount getter and the money display read
        /// it. Upgrade info is applied only when it reports itself valid.
        /// </summary>
        public void UpdatePlayerInfo(TPDKRoomCharacter chr, bool isWon)
        {
            m_RoomCharacter = chr;
            if (PlayerInfo != null)
            {
                PlayerInfo.UpdateInfo(chr);
            }

            UpdateWinFanInfo(wonCardCount);
            UpdateChangeMoney((int)chr.m_WonChip);

            if (chr.m_UpgradeInfo.IsValid())
            {
                UpdatePlayerExperience(chr.m_Grade, chr.m_UpgradeInfo);
            }
        }

    
    }
}
