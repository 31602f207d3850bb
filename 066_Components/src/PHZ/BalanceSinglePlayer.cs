/*
 * Fills one player's panel on the round settlement screen. UpdatePlayerInfo stores the character
 * and shows the player info. It derives the win state and a signed number from cardCount, shows
 * the chip change, and starts the experience or upgrade animation when the upgrade info is valid.
 * A positive chip change counts up in a coroutine before the player's money is updated; zero or a
 * loss is set at once. ResetView clears texts and hides effects so the panel can be reused.
 */
using System.Collections;
using Common;
using Components.UI;
using UnityEngine;
using UnityEngine.UI;
using AppIntegrated;

namespace PHZ {
    public class BalanceSinglePlayer : MonoBehaviour {

        public Text                     AddExpValue;
        public GameObject               UpgradeAnimator;
        public RoomPlayerInfoSprite     PlayerInfo;
        public Text                     WinFanNum;
        public TextNumColor[]           WinFanNumColor;
        public Text                     ChangeMoneyNum;
        public TextNumColor[]           ChangeMoneyNumColor;
        public GameObject               BalanceInfo;

        public float                    MoneyChaningSec = 0.5f;

        private const float csStepSec = 0.01f;
        private GameBase.TGameRoomCharacter m_RoomCharacter;

        // 大局胜负情况（大局结算）
        public GameObject BattleFanRoot;
        public Text BattleFanWinTxt;
        public Text BattleFanLoseTxt;

        public FlagView BigWinFlag;

        public GameObject WinBG;
        public GameObject LoseBG;  
        public GameObject winFX;
        
        /// <summary>
        /// Applies the main colour and, when a TextVerticalGradientColor component is present, its
        /// top and bottom colours.
        /// </summary>
        private void ResetTextNumColor(Text text, TextNumColor color)
        {
            text.color = color.MainColor;

            TextVerticalGradientColor gradientColor =
                text.GetComponent<TextVerticalGradientColor>();
            if (gradientColor != null)
            {
                gradientColor.colorTop = color.TopColor;
                gradientColor.colorBottom = color.BottomColor;
            }
        }

        private void UpdateWinFanInfo(int winFan)
        {
            if (WinFanNum != null)
            {
                // Index 0 is for zero or positive values and index 1 for negative ones, so the
                // colour array needs at least two entries. Only values above 0 get a "+", so 0
                // shows as "0".
                int idx = winFan >= 0 ? 0 : 1;
                ResetTextNumColor(WinFanNum, WinFanNumColor[idx]);
                WinFanNum.text = winFan > 0 ? "+" + winFan.ToString() : winFan.ToString();
            }
        }


        private void UpdateChangeMoney(int changeMoney)
        {
            if (ChangeMoneyNum != null)
            {
                int idx = changeMoney >= 0 ? 0 : 1;
                ResetTextNumColor(ChangeMoneyNum, ChangeMoneyNumColor[idx]);
                // The final money is m_Chip plus the change; for example, 1000 and -200 give 800.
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

        private IEnumerator PlayChangeMoneyAnimator(int changeMoney)
        {
            PHZAudioSourceMgr.instance().playMoneyChanged();
            float elapsedSec = 0f;
            // factor maps elapsed time to 0..1 for the Lerp. elapsedSec counts steps of csStepSec
            // rather than measured time, and each wait lasts at least one frame. With 0.5 s and a
            // change of 300, the text shows "+60" after ten steps. The exact value and the money
            // update follow the loop.
            float factor = 1f/MoneyChaningSec;
            while (elapsedSec < MoneyChaningSec)
            {
                elapsedSec += csStepSec;
                yield return new WaitForSeconds(csStepSec);
                float money = Mathf.Lerp(0, changeMoney, elapsedSec*factor);
                ChangeMoneyNum.text = "+" + Mathf.FloorToInt(money).ToString();
            }
            ChangeMoneyNum.text = "+" + changeMoney.ToString();
            PlayerInfo.UpdateMoney(m_RoomCharacter.m_Chip + changeMoney);
        }

        private void UpdatePlayerExperience(GameBase.TGrade oldGrade, GameBase.TGrade updateGrade)
        {
            // Gaining experience takes precedence: the upgrade branch is checked only when
            // IsGainExperience is false.
            if (GameBase.TGrade.IsGainExperience(oldGrade, updateGrade))
            {
                StartCoroutine(PlayAddExpAnimation(updateGrade.curExp - oldGrade.curExp, updateGrade));
            }
            else if (GameBase.TGrade.IsUpdateGrade(oldGrade, updateGrade))
            {
                StartCoroutine(PlayUpgradeAnimation(updateGrade));
            }
        }

        private IEnumerator PlayUpgradeAnimation(GameBase.TGrade updateGrade)
        {
            // Waits, plays the upgrade sound and effect, hides it after the fixed delay, then
            // shows the new grade.
            yield return new WaitForSeconds(1f);
            AudioSourceMgr.instance().playUpgrade();
            UpgradeAnimator.SetActive(true);
            yield return new WaitForSeconds(1.867f);
            UpgradeAnimator.SetActive(false);
            PlayerInfo.UpdateGrade(updateGrade);
        }

        private IEnumerator PlayAddExpAnimation(ulong addExp, GameBase.TGrade updateGrade)
        {
            // Same pattern for experience: a delay, the "经验+" text with its Animator trigger, then
            // the grade update after the clip delay.
            yield return new WaitForSeconds(1f);
            AddExpValue.gameObject.SetActive(true);
            AddExpValue.text = string.Format("经验+{0}", addExp);
            Animator anim = AddExpValue.GetComponent<Animator>();
            
            AudioSourceMgr.instance().playAddExp();
            anim.SetTrigger("Play");
            yield return new WaitForSeconds(0.583f);
            AddExpValue.gameObject.SetActive(false);
            PlayerInfo.UpdateGrade(updateGrade);
        }

        private void UpdateWinState(bool isWin) {
            if (WinBG != null) {
                WinBG.SetActive(isWin);
            }
            if (LoseBG != null) {
                LoseBG.SetActive(!isWin);
            }

            // winFX is used without the null check the two backgrounds get.
            winFX.SetActive(isWin);
        }

        private void UpdateBigWin(bool isBigWin) {
            if (this.BigWinFlag != null) {
                this.BigWinFlag.Show(isBigWin, -1f);
            }
        }
        
		public void UpdatePlayerInfo(GameBase.TGameRoomCharacter chr, int cardCount, bool isBigWin = false) {
            m_RoomCharacter = chr;

            if (PlayerInfo != null) {
                PlayerInfo.UpdateInfo(chr);
            }
            BalanceInfo.SetActive(true);
            BattleFanRoot.SetActive(false);

            // cardCount serves both as the win test (above 0) and as the number shown by
            // UpdateWinFanInfo.
            this.wonCardCount = cardCount;
            this.UpdateWinState((wonCardCount > 0));
            this.UpdateBigWin(isBigWin);
            this.UpdateWinFanInfo(wonCardCount);
            // m_WonChip is cast to int before display and before it is added to the money.
            this.UpdateChangeMoney((int)chr.m_WonChip);

            if (chr.m_UpgradeInfo.IsValid())
            {
                UpdatePlayerExperience(chr.m_Grade, chr.m_UpgradeInfo);
            }
        }

        /// <summary>
        /// Clears this panel for reuse: texts empty, upgrade effect hidden, player out of battle,
        /// battle fan view off, and win state and big-win flag cleared.
        /// </summary>
        public void ResetView()
        {
            AddExpValue.text = string.Empty;
            UpgradeAnimator.SetActive(false);
            PlayerInfo.PlayerOut();
            PlayerInfo.SetIsBattle(false);
            WinFanNum.text = string.Empty;

            ChangeMoneyNum.text = string.Empty;
            BalanceInfo.gameObject.SetActive(true);
            BattleFanRoot.gameObject.SetActive(false);
            BattleFanWinTxt.gameObject.SetActive(true);
            BattleFanLoseTxt.gameObject.SetActive(false);

            this.UpdateWinState(false);
            this.UpdateBigWin(false);
        }

        public GameBase.TGameRoomCharacter Chr {
            get {
                return m_RoomCharacter;
            }
        }
        public int wonCardCount {get; private set;}
    }
}
