/*
 * Turns a suit-button press into a delayed callback that carries the chosen host type, and can
 * also play a click sound. Each button handler passes one fixed TCardHostType to Callback.
 * Callback runs the delegate stored by SetCallback after pressDelayInvokeSec. If no delegate has
 * been set, a press only plays audio.
 */
using System;
using ChinesePokerAI.SDH;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace SDH.View
{
    public class ChooseHostWindow : MonoBehaviour
    {
        [SerializeField] private float pressDelayInvokeSec;
        [SerializeField] private bool playClickAudio;
        [Header("顺序为：无主、方片、梅花、红桃、黑桃")]
        [SerializeField] private AudioSource[] audioSources;
        
        private Action<TCardHostType> m_Callback;

        public void OnBtnHeartClick()
        {
            Callback(TCardHostType.chtHeart);
        }

        public void OnBtnSpadeClick()
        {
            Callback(TCardHostType.chtSpade);
        }

        public void OnBtnDiamondClick()
        {
            Callback(TCardHostType.chtDiamond);
        }

        public void OnBtnClubClick()
        {
            Callback(TCardHostType.chtClub);
        }

        public void OnBtnNoneClick()
        {
            Callback(TCardHostType.chtHost);
        }

        /// <summary>
        /// The delegate is run from a coroutine, so it fires pressDelayInvokeSec after the press.
        /// With no callback stored, nothing is scheduled.
        /// </summary>
        private void Callback(TCardHostType host)
        {
            if (m_Callback != null)
            {
                StartCoroutine(CoroutineAnimCreator.DelayAction(pressDelayInvokeSec, () =>
                {
                    m_Callback(host);
                }));
            }

            if (playClickAudio)
            {
                // audioSources is indexed by the enum's integer value, so the array order must
                // match TCardHostType. A null entry is skipped, but an index past the array end
                // throws.
                audioSources[(int) host]?.Play();
            }
        }

        public void SetCallback(Action<TCardHostType> callback)
        {
            m_Callback = callback;
        }
    }
}
