/*
 * Base for out-card effect players, giving each a seat audio event and a haptic pattern parsed
 * from a serialized string in the inspector.
 */
using Cheers;
using MoreMountains.NiceVibrations;
using PDK;
using UnityEngine;

namespace PokerGames.PDK.Room.Scripts.ModelView.OutCardEffect.ActionPlayer
{
    [System.Serializable]
    public abstract class GameActionPlayer : MonoBehaviour, IActionPlayer<OutCardEffectModel>
    {
        [SerializeField] protected PlayAudioEvent audioEvent;

        private VibrationData _vibrationData;
        [SerializeField] private string vibrationStrData;

        public abstract void Play(OutCardEffectModel model);

        /// <summary>
        /// Parsed on first use and cached; a null result is not kept, so it is parsed again on the
        /// next access.
        /// </summary>
        protected VibrationData VibrationData => _vibrationData ?? (_vibrationData = VibrationDebugTool.Deserialization(vibrationStrData));

        public virtual void PlayVibration()
        {
            // Vibrates only if parsing gave data holding both patterns and haptic types.
            if (VibrationData != null
                && VibrationData.Patterns != null
                && VibrationData.HapticTypeses != null)
            {
                MMVibrationManager.HapticPattern(VibrationData.Patterns, VibrationData.HapticTypeses);
            }
        }

        [ClickMe]
        public void Deserialization()
        {
            // Inspector helper: the parsed result is discarded and the cache is not refreshed.
            VibrationDebugTool.Deserialization(vibrationStrData);
        }
    }
}
