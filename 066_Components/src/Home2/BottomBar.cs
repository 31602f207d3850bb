/*
 * Shows a sound toggle whose two buttons mirror the BGM audio group's state. Start reads the
 * current state from App.audioPlayer, and each click flips that state and redraws both buttons
 * from the value the player returns.
 */
using System;
using Components;
using Components.Audio;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace Home2
{
    public class BottomBar :MonoBehaviour
    {
        [SerializeField]private Button m_BtnSoundTurnOn;
        [SerializeField]private Button m_BtnSoundTurnOff;

        [Serializable]
        public class UpdateMoneyEvent : UnityEvent<int> { }
        [SerializeField] private UpdateMoneyEvent m_updateMoneyEvent;

        private void Start()
        {
            UpdateAudioState(App.audioPlayer.IsAudioGroupOn(AudioGroupType.BGM));
        }
        
        public void OnAudioToggleClick()
        {
            var isOn = App.audioPlayer.ToggleAudioGroupOn(AudioGroupType.BGM);
            this.UpdateAudioState(isOn);
        }

        /// <summary>
        /// Exactly one button is active: the on button when isOn is true, otherwise the off button.
        /// </summary>
        private void UpdateAudioState(bool isOn)
        {
            this.m_BtnSoundTurnOff.gameObject.SetActive(!isOn);
            this.m_BtnSoundTurnOn.gameObject.SetActive(isOn);
        }

        /// <summary>
        /// Forwards a money change to the listeners wired to the serialized event; the null check
        /// covers an unassigned event.
        /// </summary>
        private void OnUpdateMoney(int changeMoney)
        {
            if (m_updateMoneyEvent != null)
            {
                m_updateMoneyEvent.Invoke(changeMoney);
            }
        }
    }
}
