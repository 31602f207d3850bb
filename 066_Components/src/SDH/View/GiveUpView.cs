/*
 * Shows the give-up button while the player may surrender, and plays the surrender effect once
 * someone has given up. A model without isGivenUp shows or hides the button and wires it to the
 * model's onGiveUp. A model with isGivenUp hides the button, plays that seat's voice and the
 * give-up music, and reports the effect's length as timeTaken. ToggleGiveUpButton clears the
 * listeners on every call, so the button never keeps handlers from an earlier model.
 */
using System;
using Components;
using Components.Effects;
using DG.Tweening;
using GameBase;
using UnityEngine;
using UnityEngine.UI;

namespace SDH.View
{
    public class GiveUpView : ModelingViewInTime<GiveUpView.Model>
    {
        [Serializable, EventQueueMessage("", "game.sdh.view")]
        public class Model
        {
            public TSeatType seat;
            public bool canGiveUp;
            public bool isGivenUp;
            public PlayerVoiceInfo voice;
            public Action onGiveUp;
        }
        
        [SerializeField] private Button _btnGiveUp;
        [SerializeField] private FadeInOutEffect _giveUpFx;
        [SerializeField] private float _fxShowDuration;

        [TestModel]
        public Model testModel;

        private void Awake()
        {
            // The button starts hidden until a model allows giving up.
            ToggleGiveUpButton(false);
        }

        protected override void UpdateModel(Model model, ref float timeTaken)
        {
            timeTaken = 0f;
            if (model.isGivenUp)
            {
                ToggleGiveUpButton(false);
                var sdhAudio = SDHAudioSourceMgr.Instance;
                sdhAudio?.PlayGiveUp(model.seat, model.voice);
                sdhAudio?.PlayGiveUpBgm();
                
                // timeTaken was reset to 0 above and now becomes the fade-in-out length reported
                // by the effect, so the caller waits for it.
                timeTaken += PlayGiveUpAnim();
            }
            else
            {
                ToggleGiveUpButton(model.canGiveUp);
                if (model.canGiveUp)
                {
                    _btnGiveUp.onClick.AddListener(() =>
                    {
                        model.onGiveUp?.Invoke();
                    });
                }
            }
        }

        private void ToggleGiveUpButton(bool canGiveUp)
        {
            // Removing all listeners before a new one is added stops repeated models from stacking
            // handlers, which would invoke onGiveUp several times per click.
            _btnGiveUp.onClick.RemoveAllListeners();
            _btnGiveUp.gameObject.SetActive(canGiveUp);
        }

        private float PlayGiveUpAnim()
        {
            _giveUpFx.FadeInOut(_fxShowDuration, out var feed);
            return feed;
        }
    }
}
