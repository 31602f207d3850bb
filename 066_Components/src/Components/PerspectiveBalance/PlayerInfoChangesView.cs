/*
 * Animates one player's settlement changes. UpdateGrade runs a coroutine that, after
 * expChangeDelay, shows either an experience gain or a level-up animation. UpdateMoney and
 * UpdateScore each build a DOTween sequence that waits, counts a signed number from zero to the
 * change while updating the player panel, and stops a tick sound at the end. The grade and money
 * animations started by Show run side by side. updatePlayerPanelAfterAnim decides whether the
 * final money, score or level is written to the panel once its animation ends.
 */
using Components.PlayerInfo;
using Components.UI;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Components.PerspectiveBalance
{
    public class PlayerInfoChangesView : MonoBehaviour
    {
        /// <summary>
        /// Fixed waits in seconds: how long the upgrade object and the exp text stay visible before
        /// they are hidden.
        /// </summary>
        private const float upgradeAnimDuration = 1.867f;
        private const float addExpAnimDuration = 0.583f;
        /// <summary>
        /// Animator trigger fired on the exp text to start its animation.
        /// </summary>
        private const string addExpKey = "Play";

        [SerializeField]
        private float expChangeDelay = 1f;
        [SerializeField]
        private float moneyChangeDelay = 2.5f;
        [SerializeField]
        private float moneyChangeDuration = 0.5f;
        [SerializeField]
        private float scoreChangeDuration = 0.5f;

        [SerializeField] 
        private Text addExpValue;
        [SerializeField] 
        private GameObject upgradeAnimGameObject;

        [SerializeField] 
        private GameObject moneyChangeGO;
        [SerializeField]
        private Text moneyChangeText;
        [SerializeField]
        private GameObject scoreChangeGO;
        [SerializeField]
        private Text scoreChangeText;

        [SerializeField] 
        private PlayerPanelView playerInfo;
        
        [SerializeField]
        private BalanceNumTextColorSwitcher colorSwitcher;

        private Tween moneyChangeTween;

        private Sequence moneyChangeSequence;
        private Sequence scoreChangeSequence;

        public void Show(PlayerInfoChangesModel playerInfoChangesModel, bool updatePlayerPanelAfterAnim)
        {   
            UpdateGrade(playerInfoChangesModel.oldGrade, playerInfoChangesModel.newGrade, updatePlayerPanelAfterAnim);

            UpdateMoney(playerInfoChangesModel.oldMoney, playerInfoChangesModel.moneyChange, updatePlayerPanelAfterAnim);
        }

        public void HideMoney() {
            moneyChangeGO.SetActive(false);
        }
        
        public void UpdateGrade(GameBase.TGrade oldGrade, GameBase.TGrade updateGrade, bool updatePlayerPanelAfterAnim)
        {
            // Experience gain is checked first and returns, so the upgrade branch runs only when
            // IsGainExperience is false. When neither check holds, nothing plays.
            if (GameBase.TGrade.IsGainExperience(oldGrade, updateGrade))
            {
                // For example, curExp going from 100 to 120 passes 20, and the exp text later ends
                // with +20.
                StartCoroutine(PlayAddExpAnimation(updateGrade.curExp - oldGrade.curExp, updateGrade, updatePlayerPanelAfterAnim));

                return;
            }
            
            if (GameBase.TGrade.IsUpdateGrade(oldGrade, updateGrade))
            {
                StartCoroutine(PlayUpgradeAnimation(updateGrade, updatePlayerPanelAfterAnim));
            }
        }

        public void UpdateMoney(long oldMoney, long moneyChange, bool updatePlayerPanelAfterAnim) {
            moneyChangeGO.SetActive(true);
            
            // Each call makes a new sequence and stores it in moneyChangeSequence, replacing the
            // earlier reference.
            moneyChangeSequence = DOTween.Sequence();

            long animNum = 0;
            moneyChangeText.text = "0";
            // A zero change is passed as false, the same as a negative one.
            colorSwitcher.SwitchTextColor(moneyChangeText, moneyChange > 0);

            // Timeline: wait moneyChangeDelay (2.5 s by default), start the tick sound, then tween
            // animNum from 0 to moneyChange over moneyChangeDuration. With oldMoney 1000 and
            // moneyChange -200, the change text runs from 0 to "-200" while txtWuXing runs from
            // 1000 to 800.
            moneyChangeSequence
                .AppendInterval(moneyChangeDelay)
                .AppendCallback(() =>
                {
                    UIUtility.ToggleMoneyTickSfx(moneyChangeText, true);
                })
                .Append(DOTween.To(() => animNum, x =>
                {
                    animNum = x;
                    moneyChangeText.text = animNum.ToString("+#;-#;0");
                    // txtWuXing is updated on every step regardless of updatePlayerPanelAfterAnim;
                    // the flag controls only the final ShowMoney.
                    playerInfo.txtWuXing.text = $"{(oldMoney+animNum)}";
                }, moneyChange, moneyChangeDuration)
                .OnComplete(() =>
                {
                    var newMoney = oldMoney + moneyChange;
                    if (updatePlayerPanelAfterAnim)
                    {
                        playerInfo.ShowMoney(newMoney);    
                    }
                    
                    UIUtility.ToggleMoneyTickSfx(moneyChangeText, false);
                }));
        }
        
        // 和UpdateMoney类似
        public void UpdateScore(long oldScore, long scoreChange, bool updatePlayerPanelAfterAnim) {
            scoreChangeGO.SetActive(true);
            
            scoreChangeSequence = DOTween.Sequence();

            long animNum = 0;
            scoreChangeText.text = "0";
            colorSwitcher.SwitchTextColor(scoreChangeText, scoreChange > 0);

            // This shares moneyChangeDelay, so the score count starts at the same time as the
            // money count.
            scoreChangeSequence
                .AppendInterval(moneyChangeDelay)
                .AppendCallback(() =>
                {
                    UIUtility.ToggleMoneyTickSfx(scoreChangeText, true);
                })
                .Append(DOTween.To(() => animNum, x =>
                {
                    animNum = x;
                    scoreChangeText.text = animNum.ToString("+#;-#;0");
                    // ShowScore also runs on every step here, independent of
                    // updatePlayerPanelAfterAnim.
                    playerInfo.ShowScore(oldScore+animNum);
                }, scoreChange, scoreChangeDuration)
                .OnComplete(() =>
                {
                    var newScore = oldScore + scoreChange;
                    if (updatePlayerPanelAfterAnim)
                    {
                        playerInfo.ShowScore(newScore); 
                    }
                    
                    UIUtility.ToggleMoneyTickSfx(scoreChangeText, false);
                }));
        }

        public void HideScore() {
            scoreChangeGO.SetActive(false);
        }
        
        private System.Collections.IEnumerator PlayUpgradeAnimation(GameBase.TGrade updateGrade, bool updatePlayerPanelAfterAnim)
        {
            yield return new WaitForSeconds(expChangeDelay);
            
            AudioSourceMgr.instance().playUpgrade();

            upgradeAnimGameObject.SetActive(true);
            
            // The upgrade object stays on for upgradeAnimDuration, then turns off before the level
            // is written.
            yield return new WaitForSeconds(upgradeAnimDuration);
            
            upgradeAnimGameObject.SetActive(false);
            if (updatePlayerPanelAfterAnim)
            {
                playerInfo.ShowLevel(updateGrade);    
            }
        }

        private System.Collections.IEnumerator PlayAddExpAnimation(ulong addExp, GameBase.TGrade updateGrade, bool updatePlayerPanelAfterAnim)
        {
            yield return new WaitForSeconds(expChangeDelay);

            addExpValue.gameObject.SetActive(true);
            addExpValue.text = $"经验+{addExp}";

            // The Animator is expected on the same object as addExpValue.
            var animator = addExpValue.GetComponent<Animator>();
            
            AudioSourceMgr.instance().playAddExp();
            
            animator.SetTrigger(addExpKey);
            
            yield return new WaitForSeconds(addExpAnimDuration);
            
            addExpValue.gameObject.SetActive(false);
            if (updatePlayerPanelAfterAnim)
            {
                playerInfo.ShowLevel(updateGrade);    
            }
        }
        
        public void Reset()
        {
            addExpValue.text = string.Empty;
            addExpValue.gameObject.SetActive(false);
            upgradeAnimGameObject.SetActive(false);

            moneyChangeText.text = string.Empty;
            // Only the money text and its tick sound are reset here; the score display is left as
            // it is.
            UIUtility.ToggleMoneyTickSfx(moneyChangeText, false);
            
            if (moneyChangeTween != null)
            {
                DOTween.Kill(moneyChangeTween);
            }
        }
    }
}
