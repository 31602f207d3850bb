/*
 * Animates a player's grade change on the result screen. An experience gain shows a text with the
 * gained amount, and a level-up plays an upgrade effect; either one then hands the new grade to
 * the VersusInfo panel. Experience gain is checked first. When neither test holds, nothing is
 * animated and the panel is not updated.
 */
using System.Collections;
using Components.UI.VersusScreen;
using GameBase;
using UnityEngine;
using UnityEngine.UI;

namespace Components.Balance
{
    public class GradeUpdater: MonoBehaviour
    {
        [SerializeField]
        Text addExpValue;
        [SerializeField]
        GameObject upgradeAnimGameObject;
        [SerializeField]
        VersusInfo playerInfo;

        public void UpdateGrade(TGrade oldGrade, TGrade updateGrade)
        {
            if (TGrade.IsGainExperience(oldGrade, updateGrade))
            {
                // Example: an old curExp of 120 and a new curExp of 150 show a gain of 30.
                StartCoroutine(PlayAddExpAnimation(updateGrade.curExp - oldGrade.curExp, updateGrade));
            }
            else if (TGrade.IsUpdateGrade(oldGrade, updateGrade))
            {
                StartCoroutine(PlayUpgradeAnimation(updateGrade));
            }
        }

        IEnumerator PlayUpgradeAnimation(TGrade updateGrade)
        {
            yield return new WaitForSeconds(1);
            global::AudioSourceMgr.instance().playUpgrade();
            upgradeAnimGameObject.SetActive(true);
            // The upgrade effect stays on for a fixed 1.867 s before the panel receives the new
            // grade.
            yield return new WaitForSeconds(1.867f);
            upgradeAnimGameObject.SetActive(false);
            playerInfo.UpdateGrade(updateGrade);
        }

        IEnumerator PlayAddExpAnimation(ulong addExp, TGrade updateGrade)
        {
            yield return new WaitForSeconds(1);
            addExpValue.gameObject.SetActive(true);
            addExpValue.text = string.Format("经验+{0}", addExp);
            Animator animator = addExpValue.GetComponent<Animator>();
            global::AudioSourceMgr.instance().playAddExp();
            animator.SetTrigger("Play");
            // The gain text stays visible for 0.583 s after its animation is triggered, then it is
            // hidden and the panel updated.
            yield return new WaitForSeconds(0.583f);
            addExpValue.gameObject.SetActive(false);
            playerInfo.UpdateGrade(updateGrade);
        }

        public void Reset()
        {
            addExpValue.text = string.Empty;
            addExpValue.gameObject.SetActive(false);
            upgradeAnimGameObject.SetActive(false);
        }
    }
}
