/*
 * Marks which seats made an invalid play by toggling one indicator per slot. In 3D mode each
 * indicator is a plain GameObject; otherwise it is a fade effect. UpdateModel walks every slot,
 * reads that slot's error flag, and maps the slot through the optional indexMapper to pick the
 * indicator to drive. It plays the error sound once if any flag is set and reports the model's
 * delaySec as timeTaken.
 */
using System;
using Components;
using Components.Effects;
using DG.Tweening;
using GameBase;
using MoreMountains.NiceVibrations;
using UnityEngine;
using HapticTypes = MoreMountains.NiceVibrations.HapticTypes;
using Attributes = Components.Attributes;

namespace SDH.View
{
    public class OutErrorView : ModelingViewInTime<OutErrorView.Model>
    {
        [Serializable, EventQueueMessage("", "game.sdh.view")]
        public class Model
        {
            public bool[] errors;
            public float delaySec;
        }
        
        [SerializeField] private FadeInOutEffect[] _effects;
        [SerializeField] private bool is3D;
        [SerializeField] private GameObject[] errorViews;

        [SerializeField, Attributes.AllowNone] private PokerGames.SDH.Room.View.AngleIndexMapper indexMapper;

        [TestModel]
        public Model testModel;
        protected override void UpdateModel(Model model, ref float timeTaken)
        {
            var hasError = false;
            // The loop length comes from whichever indicator array is in use. If errors has fewer
            // entries, the remaining slots read as false and are hidden.
            var length = is3D ? errorViews.Length : _effects.Length;
            for (var i = 0; i < length; i++)
            {
                // Without a mapper, the slot index is used directly. If the mapper returns 2 for
                // slot 0, errors[0] drives indicator 2.
                var index = indexMapper?[i] ?? i;
                // The flag is read at the unmapped index i, so errors must be in slot order. A
                // null or short array counts as no error.
                var status = model.errors != null && i < model.errors.Length && i > -1 ? model.errors[i] : false;
                if (status) hasError = true;
                // Mapped indices that are negative, out of range or point to a null entry are
                // skipped.
                if (isValid(index)) Toggle(status, index);
            }
            
            //播放甩错牌的音效
            if (hasError)
            {
                SDHAudioSourceMgr.Instance?.PlayShuaiError();
            }
            
            timeTaken = model.delaySec;
        }

        private bool isValid(int index)
        {
            if (index < 0) return false;
            if (is3D)
            {
                return index < errorViews.Length && errorViews[index] != null;
            }
            else
            {
                return index < _effects.Length && _effects[index] != null;
            }
        }
        
        void Toggle(bool show, int index)
        {
            if (is3D)
            {
                errorViews[index].SetActive(show);
                if (show)
                {
                    // Every 3D indicator that is shown triggers its own heavy haptic pattern, so
                    // several errors vibrate several times.
                    MMVibrationManager.HapticPattern(new int[]{100, 100}, new HapticTypes[]{HapticTypes.HeavyImpact, HapticTypes.HeavyImpact});
                }
            }
            else
            {
                var fade = _effects[index];
                var isActive = fade.gameObject.activeSelf;
                // A fade runs only when the state changes, so an indicator already shown is not
                // faded in again. The active flag of the effect's GameObject is taken as its shown
                // state.
                if (isActive != show)
                {
                    if (show)
                    {
                        fade.FadeIn();
                    }
                    else
                    {
                        fade.FadeOut();
                    }
                }
            }
        }
    }
}
